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
	public readonly StringWriter Output = new StringWriter();
	public readonly string PrefsFile = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");
	readonly TextWriter lOldOut = Console.Out;

	public Play()
	{
		Player.Reset(PrefsFile);
		Player.Paced = false;
		StartupF.gStartupFirstLoad = true;
		Example.DeclareScenes();
		Console.SetOut(Output);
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
