/*
 * On device 1, each frame hides this object's renderer while it lies over 250 units from
 * RunV.gMainCamPos.
 */
using UnityEngine;
using System;
using UnityScript.Lang;

[Serializable]
public class ObjShowF : MonoBehaviour {

	public virtual void Update()  {
		if (PubF.gDevice == 1) {
			if (Vector3.Distance(transform.position, RunV.gMainCamPos) > 250) {
				GetComponent<Renderer>().enabled = false;
			} else {
				GetComponent<Renderer>().enabled = true;
			}
		}
	}

	public virtual void Main()  {
	}
}
