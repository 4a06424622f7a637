/*
 * Declares a serializable MonoBehaviour whose only member, Main, does nothing.
 */
using UnityEngine;
using System;
using UnityScript.Lang;

[Serializable]
public class NewPubF : MonoBehaviour {

	public virtual void Main()  {
	}
}
