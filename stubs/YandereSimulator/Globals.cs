// Stand-in of Yandere Simulator's own scripts (Assembly-CSharp): the static Globals classes and enums the Pose Mod uses, keeping their values in memory. Not the game's code.
using System;
using System.Collections.Generic;

public static class StudentGlobals
{
	static readonly Dictionary<int, bool> dying = new Dictionary<int, bool>();
	static readonly Dictionary<int, bool> dead = new Dictionary<int, bool>();

	public static int MaleUniform { get; set; } = 1;
	public static int FemaleUniform { get; set; } = 1;

	public static bool GetStudentDying(int studentID)
	{
		return dying.TryGetValue(studentID, out bool value) && value;
	}

	public static void SetStudentDying(int studentID, bool value)
	{
		dying[studentID] = value;
	}

	public static bool GetStudentDead(int studentID)
	{
		return dead.TryGetValue(studentID, out bool value) && value;
	}

	public static void SetStudentDead(int studentID, bool value)
	{
		dead[studentID] = value;
	}
}

public static class DateGlobals
{
	public static DayOfWeek Weekday { get; set; } = DayOfWeek.Monday;
}

public enum ClubType
{
	None,
	Coach,
	MartialArts,
	Nurse,
	Teacher
}

public enum PersonaType
{
	Generic,
	Coward,
	Dangerous,
	Dumb_1,
	Dumb_2,
	Evil,
	Flashy,
	Heroic,
	Lewd,
	Naive,
	Sadistic,
	Social,
	Spineless,
	Spiteful,
	Tough,
	Violent
}

public enum NotificationType
{
	Score
}

public enum StudentWitnessType
{
	None,
	Body
}

public enum SubtitleType
{
	Panic
}
