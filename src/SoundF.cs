using UnityEngine;
using System;
using UnityScript.Lang;

[Serializable]
public class SoundF : MonoBehaviour {
	/// <summary>
	/// The game's sound, kept in statics across scenes. A clip plays on one of the channels, an
	/// AudioSource each: channel 0 carries the button click, the start call and the race's
	/// distance-dependent running loop, channel 1 the general running loop and the replay's music.
	/// </summary>
	public static int gStopSound;
	public static bool gSoundOpen;
	public static bool gGateOpenSound;
	public static bool gSpeaking;
	public static int gSpeakNo;
	public static AudioClip AudBETSelect;
	public static AudioClip AudRacingStart;
	public static AudioClip AudHorseRun;
	public static AudioClip AudHorseRun2;
	public static AudioClip AudHorseRun200;
	public static AudioClip AudHorseRun400;
	public static AudioClip AudRunningBG;
	public static AudioSource[] gAudioChannel = new AudioSource[2];

	/// <summary>
	/// A scene load drops the old scene's objects and with them the channels, so each scene that
	/// plays sound calls this once it starts.
	/// </summary>
	public static void Prepare_AudioChannel()  {
		GameObject lObj = new GameObject("SoundF");
		for (int i = 0; i < gAudioChannel.Length; i++) {
			gAudioChannel[i] = lObj.AddComponent<AudioSource>();
		}
	}

	/// <summary>
	/// The button click and the running loops.
	/// </summary>
	public static void Prepare_PubSound()  {
		AudBETSelect = (AudioClip)Resources.Load("BETSelect", typeof(AudioClip));
		AudHorseRun = (AudioClip)Resources.Load("HorseRun", typeof(AudioClip));
		AudHorseRun2 = (AudioClip)Resources.Load("HorseRun2", typeof(AudioClip));
		AudHorseRun200 = (AudioClip)Resources.Load("HorseRun200", typeof(AudioClip));
		AudHorseRun400 = (AudioClip)Resources.Load("HorseRun400", typeof(AudioClip));
	}

	/// <summary>
	/// The announcer's start call.
	/// </summary>
	public static void Prepare_Speaker()  {
		AudRacingStart = (AudioClip)Resources.Load("RacingStart", typeof(AudioClip));
	}

	/// <summary>
	/// Plays lClip on lChannel, unless the sound is off or the clip was not loaded. The race calls
	/// this on every step, so a looping clip that the channel is already playing keeps playing and
	/// only takes the new volume; anything else restarts the channel with the clip.
	/// </summary>
	public static void SoundPlay(int lChannel, AudioClip lClip, float lVolume, bool lLoop)  {
		AudioSource lSource;
		if (gStopSound == 1 || lClip == null) {
			return;
		}
		lSource = gAudioChannel[lChannel];
		if (lLoop && lSource.loop && lSource.clip == lClip && lSource.isPlaying) {
			lSource.volume = lVolume;
			return;
		}
		lSource.Stop();
		lSource.clip = lClip;
		lSource.volume = lVolume;
		lSource.loop = lLoop;
		lSource.Play();
	}

	public static void StopAllSound()  {
		for (int i = 0; i < gAudioChannel.Length; i++) {
			gAudioChannel[i].Stop();
		}
	}

	public virtual void Main()  {
	}
}
