using UnityEngine;

/// <summary>
/// Writes a result handed to a completion handler to the log.
/// </summary>
public class New_ResultLogger {
	public static void logObject(object lResult) {
		Debug.Log(lResult);
	}
}
