/*
 * Empty MonoBehaviour whose only member, Main, has an empty body.
 */
using UnityEngine;

[System.Serializable]
public class BetF : MonoBehaviour {
	public void Main () {}
}
