using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game in the player as the start does, unpaced, with a fresh PlayerPrefs file, and keeps
/// what it printed.
/// </summary>
public sealed class Play : IDisposable
{
	readonly StringWriter lOutput = new StringWriter();
	readonly TextWriter lSynced;
	public readonly string PrefsFile = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");
	readonly TextWriter lOldOut = Console.Out;
	static System.Collections.Generic.Dictionary<System.Reflection.FieldInfo, object> gFirstValues;

	public Play()
	{
		ResetGameStatics();
		Player.Reset(PrefsFile);
		Player.Paced = false;
		Example.DeclareScenes();
		lSynced = TextWriter.Synchronized(lOutput);
		Console.SetOut(lSynced);
	}

	/// <summary>What the run printed so far (the network threads print too).</summary>
	public string Output { get { lock (lSynced) return lOutput.ToString(); } }

	/// <summary>A new start of the program, with the PlayerPrefs that the last one saved.</summary>
	public void Restart()
	{
		PlayerPrefs.Save();
		ResetGameStatics();
		Player.Reset(PrefsFile);
	}

	/// <summary>Gives the game's statics the values they had before the first run, as a new process would.</summary>
	static void ResetGameStatics()
	{
		bool lFirst = gFirstValues == null;
		if (lFirst) gFirstValues = new System.Collections.Generic.Dictionary<System.Reflection.FieldInfo, object>();
		foreach (Type lType in typeof(StartupF).Assembly.GetTypes()) {
			if (lType.ContainsGenericParameters) continue;
			foreach (System.Reflection.FieldInfo lField in lType.GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly)) {
				if (lField.IsLiteral || lField.IsInitOnly) continue;
				if (lFirst) gFirstValues[lField] = Copy(lField.GetValue(null));
				else lField.SetValue(null, Copy(gFirstValues[lField]));
			}
		}
	}

	static object Copy(object lValue)
	{
		if (lValue is Array) return ((Array)lValue).Clone();
		if (lValue is UnityScript.Lang.Array) return new UnityScript.Lang.Array();
		return lValue;
	}

	/// <summary>
	/// Runs from the logo until the startup page has stayed idle on screen 1 or a message for two
	/// seconds; paced by default, since the download runs in real time and NetF counts its
	/// timeouts in frame time.
	/// </summary>
	public void StartGame(bool lPaced = true, float lSeconds = 40)
	{
		Player.Paced = lPaced;
		Player.LoadScene("LogoScr");
		Assert.True(RunUntilScene("StartUp", 5));
		UntilStartupSettles(lSeconds);
	}

	/// <summary>Runs until the startup page has stayed idle on screen 1 or a message for two seconds.</summary>
	public void UntilStartupSettles(float lSeconds)
	{
		float lIdleSince = Player.SceneTime;
		Assert.True(RunUntil(() => {
			if (!((StartupF.gStartupScreen == 1 || StartupF.gStartupScreen == 4) && NetF.gNetStatus == 0 && !StartupF.gDataArrived))
				lIdleSince = Player.SceneTime;
			return Player.SceneTime - lIdleSince >= 2;
		}, lSeconds));
	}

	/// <summary>A click in the current scene, then lWait seconds for it to take effect and for the screen's hold to pass.</summary>
	public static void Click(float x, float y, float lWait)
	{
		Player.Click(Player.LoadedScene, Player.SceneTime + 0.05f, x, y);
		Player.RunFor(lWait);
	}

	public bool RunUntil(Func<bool> lCond, float lSeconds) { return Player.RunUntil(lCond, lSeconds); }

	public bool RunUntilScene(string lScene, float lSeconds)
	{
		return Player.RunUntil(() => string.Equals(Player.LoadedScene, lScene, StringComparison.OrdinalIgnoreCase), lSeconds);
	}

	public void Dispose()
	{
		Console.SetOut(lOldOut);
		File.Delete(PrefsFile);
	}
}

/// <summary>
/// The server's stand-in, run as its own program on the data file beside it, or on a copy changed by
/// the test, and stopped at the end.
/// </summary>
public sealed class Server : IDisposable
{
	public static readonly string Root = FindRoot();
	readonly System.Diagnostics.Process lProcess;
	readonly string lDataCopy;

	public Server(string lDataFile = "meeting.json", Action<System.Text.Json.Nodes.JsonNode> lChange = null)
	{
		string lData = Path.Combine(Root, "stubs", "Server", lDataFile);
		if (lChange != null) {
			System.Text.Json.Nodes.JsonNode lNode = System.Text.Json.Nodes.JsonNode.Parse(File.ReadAllText(lData));
			lChange(lNode);
			lDataCopy = lData = Path.Combine(Path.GetTempPath(), "data-" + Guid.NewGuid().ToString("N") + ".json");
			File.WriteAllText(lData, lNode.ToJsonString());
		}
		System.Diagnostics.ProcessStartInfo lInfo = new System.Diagnostics.ProcessStartInfo("dotnet") { RedirectStandardOutput = true, UseShellExecute = false };
		lInfo.ArgumentList.Add(Path.Combine(Root, "stubs", "Server", "bin", "Debug", "net10.0", "Server.dll"));
		lInfo.ArgumentList.Add(lData);
		lProcess = System.Diagnostics.Process.Start(lInfo);
		string lLine = lProcess.StandardOutput.ReadLine();
		Assert.StartsWith("Serving", lLine);
		System.Threading.Tasks.Task.Run(() => lProcess.StandardOutput.ReadToEnd());
	}

	static string FindRoot()
	{
		string lDir = AppContext.BaseDirectory;
		while (!File.Exists(Path.Combine(lDir, "RaceSim.slnx")))
			lDir = Path.GetDirectoryName(lDir);
		return lDir;
	}

	public void Dispose()
	{
		lProcess.Kill();
		lProcess.WaitForExit();
		if (lDataCopy != null) File.Delete(lDataCopy);
	}
}
