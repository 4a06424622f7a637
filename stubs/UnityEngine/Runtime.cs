// Stand-in for Unity's scripting runtime: the Boo.Lang and UnityScript.Lang helpers that converted
// UnityScript code calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Boo.Lang
{
    public abstract class GenericGenerator<T> : IEnumerable<T>
    {
        public abstract IEnumerator<T> GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public abstract class GenericGeneratorEnumerator<T> : IEnumerator<T>
    {
        protected int _state;
        protected T _current;

        public T Current { get { return _current; } }

        object IEnumerator.Current { get { return _current; } }

        public abstract bool MoveNext();

        public virtual void Reset() { throw new NotSupportedException(); }

        public virtual void Dispose() { }

        protected bool YieldDefault(int state)
        {
            _state = state;
            _current = default(T);
            return true;
        }
    }
}

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static bool EqualityOperator(object lhs, object rhs)
        {
            if (lhs == rhs)
                return true;
            if (lhs == null || rhs == null)
                return false;
            if (IsNumber(lhs) && IsNumber(rhs))
                return Convert.ToDouble(lhs, CultureInfo.InvariantCulture) == Convert.ToDouble(rhs, CultureInfo.InvariantCulture);
            return lhs.Equals(rhs);
        }

        public static string op_Addition(string lhs, string rhs) { return lhs + rhs; }

        public static double UnboxDouble(object value) { return Convert.ToDouble(value, CultureInfo.InvariantCulture); }

        public static int UnboxInt32(object value) { return Convert.ToInt32(value, CultureInfo.InvariantCulture); }

        public static float UnboxSingle(object value) { return Convert.ToSingle(value, CultureInfo.InvariantCulture); }

        static bool IsNumber(object o)
        {
            return o is bool || o is byte || o is sbyte || o is short || o is ushort || o is int || o is uint
                || o is long || o is ulong || o is float || o is double || o is decimal || o is char;
        }
    }
}

namespace UnityScript.Lang
{
    public class Array : List<object>
    {
        public int length { get { return Count; } }

        public void push(object value) { Add(value); }

        public void clear() { Clear(); }
    }

    public static class Extensions
    {
        public static int get_length(System.Array a) { return a.Length; }
    }
}
