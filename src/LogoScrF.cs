/*
 * Shows a full-screen logo briefly, then loads the StartUp scene; Start first sets shared screen
 * and texture state.
 */
using UnityEngine;

[System.Serializable]
public class LogoScrF : MonoBehaviour {
	public Texture TexLogo2;
    public float lLogoInterval;


	public void Start() {
	    PubF.gScreenRect = new Rect(0,0,Screen.width, Screen.height);
	    PubF.PlatformSetup ();
	    Debug.Log(PubF.gStrToUTF8("測試文字"));
	    Debug.Log(PubF.gUTF8ToStr("11 230184172232169166230150135229173151{["));
	    lLogoInterval = 100;
	    // Load texture
        TexLogo2 = (Texture)Resources.Load("Logo2");
        PubF.LoadPublicTexture ();
	}

    public void OnGUI() {
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), TexLogo2, ScaleMode.StretchToFill, false);

		// Starting at 100 and dropping by elapsed milliseconds, the logo shows about a tenth of a
		// second.
		lLogoInterval -= Time.deltaTime * 1000;
		if (lLogoInterval <= 0)
            Application.LoadLevel("StartUp");

    }

	public void Main () {}

}
