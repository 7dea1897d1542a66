/*
 * Checks how the level's cutscene script runs: Wait holds a line, OneFrame runs lines together up
 * to Skip, and jumps reach labels. It also checks that if and switch skip lines, that ? draws from
 * stored ranges, that cutscenes start by command, key or clock hour, and that a line naming a
 * missing object lets the script go on.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FlowTests
{
	[Fact]
	public void WaitHoldsTheLineThenTheScriptGoesOnUntilEnd()
	{
		Game.Start("Wait:0.25", "err:done", "end", "err:after end");
		// Frames last 0.1 s, so a 0.25 s Wait still holds after three frames and the next line
		// runs in the fourth.
		Game.Frames(3);
		Assert.Equal("", Game.Mod.ErrorMessage);
		Game.Frames(1);
		Assert.Equal("done", Game.Mod.ErrorMessage);
		Assert.Contains("Label 0 0: done", Engine.Drawn);
		Game.Frames(3);
		Assert.Equal("done", Game.Mod.ErrorMessage);
	}

	[Fact]
	public void OneFrameRunsLinesTogetherUntilSkip()
	{
		Game.Start("PlayerPrefInt:a:1", "PlayerPrefInt:b:1", "OneFrame:true", "PlayerPrefInt:c:1", "Skip", "PlayerPrefInt:d:1");
		// One frame leaves b unset, so lines before OneFrame:true take a frame each. Three frames
		// reach c, but Skip holds d back until the fourth.
		Game.Frames(1);
		Assert.Equal(0, PlayerPrefs.GetInt("b"));
		Game.Frames(2);
		Assert.Equal(1, PlayerPrefs.GetInt("c"));
		Assert.Equal(0, PlayerPrefs.GetInt("d"));
		Game.Frames(1);
		Assert.Equal(1, PlayerPrefs.GetInt("d"));
	}

	[Fact]
	public void JmpGoesToItsLabel()
	{
		Game.Run("jmp:on", "err:jmp fell through", "label:on", "PlayerPrefInt:a:1", "jmp:next", "lbl:next", "PlayerPrefInt:b:1");
		Game.Frames(2);
		Assert.Equal("", Game.Mod.ErrorMessage);
		Assert.Equal(1, PlayerPrefs.GetInt("a"));
		Assert.Equal(1, PlayerPrefs.GetInt("b"));
	}

	[Fact]
	public void IfSkipsTheNextLineOnlyWhenItsConditionHolds()
	{
		Game.Run("Sanity:60", "if:Sanity:50", "PlayerPrefInt:a:1", "if:Sanity:70", "PlayerPrefInt:b:1",
			"PlayerPrefString:k:v", "if:ppString:k:v", "PlayerPrefInt:c:1", "if:pString:k:v", "PlayerPrefInt:d:1",
			"if:Exists:Nobody", "PlayerPrefInt:e:1", "if:Exists:Kokona", "PlayerPrefInt:f:1",
			"EditObject:Door", "if:YanNearEditObject:1", "PlayerPrefInt:g:1", "if:YanNearEditObject:10", "PlayerPrefInt:h:1",
			"ModifySkills:Biology:3", "if:Skills:BiologyLevel:3", "PlayerPrefInt:i:1", "if:Skills:BiologyLevel:5", "PlayerPrefInt:j:1");
		// Traced: Sanity 60 meets 50 but not 70, so a is skipped and b set. The Door is within 10
		// but not 1, so h is skipped. Biology 3 meets level 3 but not 5. Exists:Nobody skips e,
		// while Exists:Kokona lets f run.
		Assert.Equal(new[] { 0, 1, 0, 1, 0, 1, 1, 0, 0, 1, 3 }, new[] { "a", "b", "c", "d", "e", "f", "g", "h", "i", "j", "BiologyGrade" }.Select(PlayerPrefs.GetInt));
	}

	[Fact]
	public void SwitchSkipsByThePrefCappedAtItsLimit()
	{
		// switch skips as many lines as the pref's value, capped at its limit. Choice 1 skips only
		// zero, and choice 5 is capped at 2, so it skips zero and one.
		Game.Run("PlayerPrefInt:choice:1", "switch:choice:2", "PlayerPrefInt:zero:1", "PlayerPrefInt:one:1", "PlayerPrefInt:two:1");
		Assert.Equal(new[] { 0, 1, 1 }, new[] { "zero", "one", "two" }.Select(PlayerPrefs.GetInt));
		Game.Run("PlayerPrefInt:choice:5", "switch:choice:2", "PlayerPrefInt:zero:1", "PlayerPrefInt:one:1", "PlayerPrefInt:two:1");
		Assert.Equal(new[] { 0, 0, 1 }, new[] { "zero", "one", "two" }.Select(PlayerPrefs.GetInt));
	}

	[Fact]
	public void QuestionMarkReadsWithinTheRanges()
	{
		Game.Run("IntRange:3:6", "FloatRange:0.5:0.75", "PlayerPrefInt:i:?", "PlayerPrefFloat:f:?", "Sanity:?");
		Assert.InRange(PlayerPrefs.GetInt("i"), 3, 5);
		Assert.InRange(PlayerPrefs.GetFloat("f"), 0.5f, 0.75f);
		Assert.InRange(Game.Mod.Yan.Sanity, 0.5f, 0.75f);
	}

	[Fact]
	public void StartCutsceneReplacesTheScriptOrRunsBesideIt()
	{
		// With false the new cutscene replaces the script, so level stays 0. A missing file leaves
		// the script running, and with true both scripts run.
		Game.Start("StartCutscene:Other:false", "PlayerPrefInt:level:1");
		Game.Write("PoseMode/Cutscenes/Other.txt", "PlayerPrefInt:other:1", "PlayerPrefInt:other2:1");
		Game.Frames(4);
		Assert.Equal(new[] { 0, 1, 1 }, new[] { "level", "other", "other2" }.Select(PlayerPrefs.GetInt));
		Game.Start("StartCutscene:Missing:false", "PlayerPrefInt:level:1");
		Game.Frames(3);
		Assert.Equal(1, PlayerPrefs.GetInt("level"));
		Game.Start("StartCutscene:Other:true", "PlayerPrefInt:level:1");
		Game.Write("PoseMode/Cutscenes/Other.txt", "PlayerPrefInt:other:1");
		Game.Frames(4);
		Assert.Equal(new[] { 1, 1 }, new[] { "level", "other" }.Select(PlayerPrefs.GetInt));
	}

	[Fact]
	public void KeyStartsItsCutsceneOnceOrEveryTime()
	{
		// Key A has Once set, so it fires on only the first of two pressed frames: 100 minus 10 is
		// 90. Key B fires on both frames: 90 minus 20 is 70.
		Game.Run("Key:A:Hurt:true", "Key:B:Hurt:false");
		Game.Write("PoseMode/Cutscenes/Hurt.txt", "DecSanity:10");
		Game.Frames(2, "a");
		Assert.Equal(90f, Game.Mod.Yan.Sanity);
		Game.Frames(2, "b");
		Game.Frames(1);
		Assert.Equal(70f, Game.Mod.Yan.Sanity);
	}

	[Fact]
	public void AtTimeStartEventWaitsForTheHour()
	{
		Game.Run("SetTime:500", "AtTimeStartEvent:9:Late");
		Game.Write("PoseMode/Cutscenes/Late.txt", "err:late");
		Game.Frames(5);
		Assert.Equal("", Game.Mod.ErrorMessage);
		// ClockScript sets HourTime to PresentTime over 60, so 540 gives exactly 9, the event's
		// hour.
		Object.FindObjectOfType<ClockScript>().PresentTime = 540f;
		Game.Frames(3);
		Assert.Equal("late", Game.Mod.ErrorMessage);
	}

	[Fact]
	public void ALineNamingAMissingObjectLeavesTheScriptOnItsNextLine()
	{
		// The missing object does not stop the script, so err runs in the same frame.
		Game.Run("SetClothing:Nobody:1", "err:next");
		Assert.Equal("next", Game.Mod.ErrorMessage);
	}
}
