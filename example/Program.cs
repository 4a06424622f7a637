// The start: a short program doing the engine's part. It declares each scene that the game loads,
// with the scripts and the named objects that the code looks up, and runs the player from "LogoScr".
//   Example [--clicks "SCENE@SECONDS:X,Y ..."] [--time-limit SECONDS] [--prefs FILE]
using System;
using UnityEngine;

public static class Example
{
	public static void DeclareScenes()
	{
		Player.DeclareScene("LogoScr", () => new GameObject("Main").AddComponent<LogoScrF>());
		Player.DeclareScene("StartUp", () => {
			GameObject lMain = new GameObject("Main");
			lMain.AddComponent<StartupF>();
			lMain.AddComponent<NetF>();
		});
		Player.DeclareScene("RaceCard", () => {
			GameObject lMain = new GameObject("Main");
			lMain.AddComponent<RaceCard>();
			lMain.AddComponent<NetF>();
		});
		Player.DeclareScene("PlayGround_HK_SaiTin", DeclareRaceScene);
		Player.DeclareScene("PlayGroun_HK_HappyValley", DeclareRaceScene);
	}

	/// <summary>The race scene: camera, course objects, and a horse and jockey for each of 14 stalls.</summary>
	static void DeclareRaceScene()
	{
		new GameObject("Main Camera").AddComponent<Camera>();
		GameObject lMain = new GameObject("Main");
		lMain.AddComponent<MainF>();
		lMain.AddComponent<NetF>();
		for (int i = 1; i <= 14; i++) {
			new GameObject("RaceHorse" + i).AddComponent<Animator>();
			new GameObject("Ridder" + i).AddComponent<Animator>();
			new GameObject("Horse_Model" + i).AddComponent<Renderer>().sharedMaterials = new Material[] { new Material(), new Material() };
			new GameObject("Ridder_Model" + i).AddComponent<Renderer>();
			new GameObject("RunningParticle/Grass_Particle" + i);
			new GameObject("RunningParticle/Muddy_Particle" + i);
			new GameObject("Grass_PS1" + i);
		}
		new GameObject("Hr_Pointer_obj");
		new GameObject("PlayGround_HK_StartPointGate").AddComponent<Animation>();
		new GameObject("StartPointGate_model").AddComponent<Renderer>().sharedMaterials = new Material[] { new Material(), new Material(), new Material() };
		new GameObject("StartPointGateLight").AddComponent<Renderer>();
		new GameObject("Lugger_W_Race1000").AddComponent<Renderer>();
		new GameObject("Lugger_W_Race1800").AddComponent<Renderer>();
		new GameObject("FootPrint");
		new GameObject("Stand").AddComponent<Renderer>().gameObject.AddComponent<ObjShowF>();
	}

	public static void Main(string[] args)
	{
		float lTimeLimit = 0;
		for (int i = 0; i + 1 < args.Length; i += 2) {
			if (args[i] == "--clicks") Player.Clicks(args[i + 1]);
			else if (args[i] == "--time-limit") lTimeLimit = float.Parse(args[i + 1], System.Globalization.CultureInfo.InvariantCulture);
			else if (args[i] == "--prefs") Player.PrefsFile = args[i + 1];
		}
		DeclareScenes();
		Player.Run("LogoScr", lTimeLimit);
	}
}
