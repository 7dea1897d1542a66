using System;
using System.IO;
using UnityEngine;
using UnityEngine.Video;
using Xunit;

public class SoundTests
{
	// A 44-byte WAV header: 1000 bytes a second, and 300 bytes of data, so the clip lasts 0.3 s (three frames).
	static void Wav( string path )
	{
		byte[] wav = new byte[44];
		System.Text.Encoding.ASCII.GetBytes("RIFF\0\0\0\0WAVEfmt ").CopyTo(wav, 0);
		BitConverter.GetBytes(16).CopyTo(wav, 16);
		// Byte rate at offset 28; with the 300-byte data size at offset 40 this gives 300 / 1000 =
		// 0.3 s.
		BitConverter.GetBytes(1000).CopyTo(wav, 28);
		System.Text.Encoding.ASCII.GetBytes("data").CopyTo(wav, 36);
		BitConverter.GetBytes(300).CopyTo(wav, 40);
		File.WriteAllBytes(Game.File(path), wav);
	}

	[Fact]
	public void PlaySoundAudioSourceMonitorMusicAndVideoPlayUntilTheClipEnds()
	{
		Game.Start("OneFrame:true", "PlaySound2:beep.wav:1:2:3", "PlaySound3:beep.wav:true:Door:0.5", "PlaySound5:beep.wav:Kokona:1:true:false",
			"OpenWWW:beep.wav", "WaitForWWW.MMM", "AddToThing.AudioSource:Taro", "AudioSource.clip.ToWWW", "AudioSource.pitch:2", "AudioSource.Play", "Memory.Monitor:AudioSource",
			"MusicVolume:0", "PlayVideo:intro.mp4", "Wait:0", "StopVideo");
		Wav("beep.wav");
		Game.Frames(1);
		AudioSource sound = Game.Get<AudioSource>("PoseMod_Sound"), door = Game.Get<AudioSource>("Door"), taro = Game.Get<AudioSource>("Taro");
		Assert.True(sound.isPlaying && sound.transform.position == new Vector3(1f, 2f, 3f) && taro.isPlaying && taro.pitch == 2f);
		Assert.True(GameObject.Find("One shot audio").transform.position == new Vector3(1.5f, 1f, 3f));
		Assert.Equal(0f, UnityEngine.Object.FindObjectOfType<JukeboxScript>().Volume);
		VideoPlayer video = Camera.main.GetComponent<VideoPlayer>();
		Assert.True(video.isPlaying && video.url.EndsWith("PoseMode/Videos/intro.mp4"));
		// 1 + 4 = 5 frames is past the three-frame clip, so the one-shot and Taro's sound have
		// ended.
		Game.Frames(4);
		Assert.True(sound.clip == null && taro.clip == null && !taro.enabled);
		// Door loops, so it is still playing after the clip length.
		Assert.True(door.isPlaying && door.loop && door.volume == 0.5f);
		Assert.Null(Camera.main.GetComponent<VideoPlayer>());
		// Subtitle scale is the inverse of the camera-to-Kokona distance: 2 units away gives 0.5.
		Assert.Equal(1f / Vector3.Distance(Camera.main.transform.position, GameObject.Find("Kokona").transform.position), Game.Mod.Subtitle.transform.localScale.x, 4);
	}
}
