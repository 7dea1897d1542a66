// The game's part: builds the level, loads the mod as Yandere Simulator does, then runs one frame
// per line of standard input (the line's words are the keys pressed; "dump" prints the scene).
using System;
using System.IO;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static int Main( string[] args )
	{
		// With no folder argument, the program prints the usage and exits with 2; otherwise it
		// ends with 0 once input runs out.
		if( args.Length < 1 )
		{
			Console.Error.WriteLine("usage: dotnet run --project example -- <StreamingAssets folder>");
			return 2;
		}
		Level.Start(Path.GetFullPath(args[0]));
		string drawn = "";
		string line;
		while( (line = Console.ReadLine()) != null )
		{
			if( line.Trim() == "dump" ){ Dump(); continue; }
			// A blank line still runs a frame with no keys, since RemoveEmptyEntries leaves an
			// empty array.
			Engine.Frame(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
			foreach( string logged in Engine.Log ){ Console.WriteLine("log: " + logged); }
			Engine.Log.Clear();
			string now = string.Join("\n", Engine.Drawn);
			// The drawn list is printed only when it differs from the last one printed, either as
			// indented lines or as " nothing".
			if( now != drawn )
			{
				drawn = now;
				Console.WriteLine("drawn:" + (now == "" ? " nothing" : "\n  " + now.Replace("\n", "\n  ")));
			}
		}
		Dump();
		return 0;
	}

	static void Dump()
	{
		Console.WriteLine("scene " + Application.loadedLevelName + ":");
		foreach( GameObject obj in Engine.Objects )
		{
			Transform t = obj.transform;
			Console.WriteLine("  " + PathOf(t) + (obj.activeSelf ? "" : " (inactive)") + " at " + t.position + " euler " + t.eulerAngles + " scale " + t.localScale);
			foreach( Component component in obj.GetComponents<Component>() )
			{
				// Transform is skipped because its position, rotation and scale are already on the
				// object's line.
				if( component is Transform ) continue;
				string fields = "";
				foreach( FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance) )
				{
					Type type = field.FieldType;
					// Only public fields of primitive, enum or string type are shown; properties
					// and object references are not.
					if( type.IsPrimitive || type.IsEnum || type == typeof(string) ){ fields += " " + field.Name + "=" + field.GetValue(component); }
				}
				Console.WriteLine("    " + component.GetType().Name + fields);
			}
		}
	}

	static string PathOf( Transform t ){ return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name; }
}
