/*
 * Central controller for the pose mode. On first Start it finds the pause screen and player, then
 * builds a cutscene module, a menu helper and a two-line subtitle canvas. If a file named after
 * the loaded level exists, it plays that cutscene. Other components read its shared fields, such
 * as EditObjectRef, EditAddedCurrent, ShowGUI, Selected and Menu, and call its helpers for
 * cosmetics, bone lookup, scene save and load, sound and portraits. A non-parallel cutscene switch
 * is queued and started on the next Update, so the running module can stop first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// While the pose menu is open on the pause screen, up and down taps move Selected. It skips 7, and
/// in menus 1 and 2 it also skips 2; UpdateHighlight then wraps the value into 1 to 8. For example,
/// Up from 8 goes 7, then 6; Down from 8 goes 9, which wraps to 1.
/// </summary>
public class kg_HighLightBugScript : MonoBehaviour
{
	public kg_PoseMod PoseMode;

	void Update()
	{
		if( !PoseMode ) return;
		if( !PoseMode.PauseScreen ) return;
		// This is cleared every frame the pause screen exists, whatever the menu state.
		PoseMode.PauseScreen.Yandere.Egg = false;
		if( PoseMode.PauseScreen.Show && PoseMode.PoseMode )
		{
			if( PoseMode.PauseScreen.InputManager.TappedUp )
			{
				PoseMode.Selected = PoseMode.Selected - 1;
				if( PoseMode.Selected == 7 ){ PoseMode.Selected = 6; }
				if( PoseMode.Menu == 1 || PoseMode.Menu == 2 ){ if( PoseMode.Selected == 2 ){ PoseMode.Selected = 1; } }
				PoseMode.UpdateHighlight();
			}
			if( PoseMode.PauseScreen.InputManager.TappedDown )
			{
				PoseMode.Selected++;
				if( PoseMode.Selected == 7 ){ PoseMode.Selected = 8; }
				if( PoseMode.Menu == 1 || PoseMode.Menu == 2 ){ if( PoseMode.Selected == 2 ){ PoseMode.Selected = 3; } }
				PoseMode.UpdateHighlight();
			}
			// The pause screen's own Selected is reset to 0 each frame the pose menu handles
			// input.
			PoseMode.PauseScreen.Selected = 0;
		}
	}
}

public class kg_PoseMod : MonoBehaviour
{
	public PauseScreenScript PauseScreen;
	public YandereScript Yan;
	public GameObject YandereChan;
	public bool PoseMode;
	public int Menu;
	public int Selected;
	public bool PoseMenuEnabled = true;
	public bool ShowGUI = true;
	/// <summary>
	/// Start creates this with one slot, and kg_OldEditScript reads only index 0.
	/// </summary>
	public GameObject[] EditObjectRef;
	/// <summary>
	/// Name of the object whose kg_OldEditScript takes keys; an empty string means none.
	/// </summary>
	public string EditAddedCurrent = "";
	public StudentScript EditCharacter;
	public int Accessory;
	public bool FreeCam;
	public bool LevelRestarted;
	public string ErrorMessage = "";
	public bool YanVisible = true;
	public bool YanVisibleCheck;
	public GameObject CompareObject;
	public Text Subtitle;
	public Text Subtitle2;
	public bool GUITransform = true;
	private kg_CutsceneModule Cutscene;
	/// <summary>
	/// Cutscene name queued by StartCutscene; null means nothing is pending.
	/// </summary>
	private string NextCutscene;
	private Rect Highlight;

	public void Start()
	{
		PauseScreen = UnityEngine.Object.FindObjectOfType<PauseScreenScript>();
		Yan = UnityEngine.Object.FindObjectOfType<YandereScript>();
		if( Yan ){ YandereChan = Yan.gameObject; }
		// Guarded by !Cutscene, so the module, helper, one-slot EditObjectRef and canvas are built
		// only once; a repeated Start only finds the scene objects again.
		if( !Cutscene )
		{
			Cutscene = gameObject.AddComponent<kg_CutsceneModule>();
			Cutscene.mPoseMode = this;
			gameObject.AddComponent<kg_HighLightBugScript>().PoseMode = this;
			EditObjectRef = new GameObject[1];
			GameObject canvas = new GameObject("PoseMod_Canvas");
			canvas.transform.SetParent(transform, false);
			canvas.AddComponent<Canvas>().renderMode = RenderMode.ScreenSpaceOverlay;
			Subtitle = AddSubtitle(canvas, "Subtitle", -300f);
			Subtitle2 = AddSubtitle(canvas, "Subtitle2", -340f);
		}
		if( File.Exists(CutscenePath(Application.loadedLevelName)) ){ StartCutscene(Application.loadedLevelName, false); }
	}

	Text AddSubtitle( GameObject canvas, string name, float y )
	{
		GameObject subtitle = new GameObject(name);
		subtitle.transform.SetParent(canvas.transform, false);
		subtitle.transform.localPosition = new Vector3(0f, y, 0f);
		Text text = subtitle.AddComponent<Text>();
		text.text = "";
		text.color = Color.white;
		return text;
	}

	string CutscenePath( string name ){ return Application.streamingAssetsPath + "/PoseMode/Cutscenes/" + name + ".txt"; }

	/// <summary>
	/// A parallel run adds a fresh module that starts at once beside the main one, while a
	/// non-parallel run stops the main module and queues the file.
	/// </summary>
	public void StartCutscene( string name, bool parallel )
	{
		if( parallel )
		{
			kg_CutsceneModule cutscene = gameObject.AddComponent<kg_CutsceneModule>();
			cutscene.mPoseMode = this;
			cutscene.PlayCutscene(CutscenePath(name));
			return;
		}
		// a missing file fails here, so the running cutscene skips the line and goes on
		if( !File.Exists(CutscenePath(name)) ){ throw new FileNotFoundException("Could not find file '" + CutscenePath(name) + "'."); }
		// the own module may be running this very line: stop it, and start the new file on the next frame from its first line
		Cutscene.OneFrame = false;
		Cutscene.CutsceneStarted = false;
		NextCutscene = name;
	}

	void Update()
	{
		// Clearing before PlayCutscene means a StartCutscene made during that call queues a new
		// name rather than having it wiped.
		if( NextCutscene != null )
		{
			string name = NextCutscene;
			NextCutscene = null;
			Cutscene.PlayCutscene(CutscenePath(name));
		}
		if( YanVisibleCheck && Yan ){ Yan.MyRenderer.enabled = YanVisible; }
		if( CompareObject != null && Camera.main != null )
		{
			// Only Subtitle scales, by the inverse of the camera's distance to CompareObject,
			// capped at 1: 4 units gives 0.25, and 0.5 units gives 1.
			float scale = 1f / Math.Max(1f, Vector3.Distance(Camera.main.transform.position, CompareObject.transform.position));
			Subtitle.transform.localScale = new Vector3(scale, scale, scale);
		}
	}

	void OnGUI()
	{
		if( PoseMode && PauseScreen && PauseScreen.Show ){ GUI.Label(Highlight, ">"); }
		if( !string.IsNullOrEmpty(ErrorMessage) )
		{
			// Color is set back to white so GUI drawn afterwards is not tinted red.
			GUI.color = Color.red;
			GUI.Label(new Rect(0f, 0f, Screen.width, 200f), ErrorMessage);
			GUI.color = Color.white;
		}
	}

	public void OpenMenu()
	{
		// Opening resets to menu 0 with entry 1 selected, unless PoseMenuEnabled is off.
		if( !PoseMenuEnabled ) return;
		PoseMode = true;
		Menu = 0;
		Selected = 1;
		UpdateHighlight();
	}

	public void CloseMenu(){ PoseMode = false; }

	public void UpdateHighlight()
	{
		// Wraps Selected into 1 to 8; for example, Selected 3 puts the marker at y = 100 + 3 × 40
		// = 220.
		if( Selected < 1 ){ Selected = 8; }
		if( Selected > 8 ){ Selected = 1; }
		Highlight = new Rect(100f, 100f + Selected * 40f, 400f, 40f);
	}

	public void StudentHair( StudentScript student, int hair )
	{
		GameObject[] hairs = student.Male ? student.Cosmetic.MaleHair : student.Cosmetic.FemaleHair;
		// Only the entry at index hair is activated, and null entries are skipped; that entry must
		// be non-null, since its renderer is read below.
		for( int i = 0; i < hairs.Length; i++ ){ if( hairs[i] ){ hairs[i].SetActive(i == hair); } }
		student.Cosmetic.Hairstyle = hair;
		student.Cosmetic.HairRenderer = hairs[hair].GetComponent<Renderer>();
	}

	public void SetUniform( StudentScript student, int n )
	{
		CosmeticScript cosmetic = student.Cosmetic;
		if( student.Male )
		{
			// n indexes the texture arrays for the student's sex, and the Set*Uniform call then
			// applies them.
			cosmetic.UniformTexture = cosmetic.MaleUniformTextures[n];
			cosmetic.CasualTexture = cosmetic.MaleCasualTextures[n];
			cosmetic.SocksTexture = cosmetic.MaleSocksTextures[n];
			cosmetic.SetMaleUniform();
		}
		else
		{
			cosmetic.UniformTexture = cosmetic.FemaleUniformTextures[n];
			cosmetic.CasualTexture = cosmetic.FemaleCasualTextures[n];
			cosmetic.SocksTexture = cosmetic.FemaleSocksTextures[n];
			cosmetic.SetFemaleUniform();
		}
	}

	public void SetClothing( StudentScript student, int n )
	{
		student.Schoolwear = n;
		student.ChangeSchoolwear();
	}

	public void SetAccessory( bool show )
	{
		// EditCharacter and Accessory must both be set before this call.
		GameObject[] accessories = EditCharacter.Male ? EditCharacter.Cosmetic.MaleAccessories : EditCharacter.Cosmetic.FemaleAccessories;
		accessories[Accessory].SetActive(show);
	}

	public Transform FindBone( GameObject obj, string name )
	{
		// Returns the first transform with exactly this name, searching obj itself and inactive
		// children, or null if none matches.
		foreach( Transform bone in obj.GetComponentsInChildren<Transform>(true) ){ if( bone.name == name ){ return bone; } }
		return null;
	}

	public void LoadTransform( string line, Transform t, bool local )
	{
		// Field 0 is the object name and is ignored here; fields 1 to 3 are position and 4 to 7
		// are quaternion x, y, z and w, so "Box/1/2/3/0/0/0/1" gives (1, 2, 3) with identity
		// rotation. Fewer than 8 fields throws.
		string[] v = line.Split('/');
		Vector3 position = new Vector3(ReadFloat(v[1]), ReadFloat(v[2]), ReadFloat(v[3]));
		Quaternion rotation = new Quaternion(ReadFloat(v[4]), ReadFloat(v[5]), ReadFloat(v[6]), ReadFloat(v[7]));
		if( local )
		{
			t.localPosition = position;
			t.localRotation = rotation;
		}
		else
		{
			t.position = position;
			t.rotation = rotation;
		}
	}

	/// <summary>
	/// Invariant culture keeps the decimal point as '.' regardless of system locale, matching
	/// WriteFloats.
	/// </summary>
	float ReadFloat( string f ){ return float.Parse(f, CultureInfo.InvariantCulture); }

	string WriteFloats( params float[] values )
	{
		string line = "";
		// The "R" format round-trips each float, and every value gets a leading '/', so
		// WriteFloats(1, 0.5f) gives "/1/0.5", ready to follow a name.
		foreach( float value in values ){ line += "/" + value.ToString("R", CultureInfo.InvariantCulture); }
		return line;
	}

	string ScenePath( string name ){ return Application.streamingAssetsPath + "/PoseMode/Scenes/" + name + ".txt"; }

	public void SaveScene( string name )
	{
		List<Transform> saved = new List<Transform>();
		// Saves the player first and then every StudentScript, in world space, overwriting any
		// earlier file.
		saved.Add(YandereChan.transform);
		foreach( StudentScript student in UnityEngine.Object.FindObjectsOfType<StudentScript>() ){ saved.Add(student.transform); }
		List<string> lines = new List<string>();
		foreach( Transform t in saved )
		{
			lines.Add(t.name + WriteFloats(t.position.x, t.position.y, t.position.z, t.rotation.x, t.rotation.y, t.rotation.z, t.rotation.w));
		}
		Directory.CreateDirectory(Path.GetDirectoryName(ScenePath(name)));
		File.WriteAllLines(ScenePath(name), lines);
	}

	public void LoadScene( string name )
	{
		foreach( string line in File.ReadAllLines(ScenePath(name)) )
		{
			// GameObject.Find matches active objects only, and lines whose name finds nothing are
			// skipped.
			GameObject obj = GameObject.Find(line.Split('/')[0]);
			if( obj ){ LoadTransform(line, obj.transform, false); }
		}
	}

	AudioClip OpenClip( string file, bool threeD, bool stream )
	{
		WWW www = new WWW("file://" + Application.streamingAssetsPath + "/" + file);
		while( !www.isDone ){}
		AudioClip clip = www.GetAudioClip(threeD, stream);
		www.Dispose();
		return clip;
	}

	public void PlaySound( string file, Vector3 position )
	{
		// Creates a new object at the position and plays the file there once, without looping and
		// at full volume.
		GameObject sound = new GameObject("PoseMod_Sound");
		sound.transform.position = position;
		PlaySound(file, false, sound, 1f);
	}

	public void PlaySound( string file, bool loop, GameObject obj, float volume ){ PlaySound(file, loop, obj, volume, 1f); }

	public void PlaySound( string file, bool loop, GameObject obj, float volume, float pitch )
	{
		// Each call adds another AudioSource, and kg_SoundMonitor disables it once it stops
		// playing.
		AudioSource source = obj.AddComponent<AudioSource>();
		source.clip = OpenClip(file, false, false);
		source.loop = loop;
		source.volume = volume;
		source.pitch = pitch;
		source.Play();
		obj.AddComponent<kg_SoundMonitor>().MonitorSound(source);
	}

	public void PlayClip( string file, Vector3 position, bool threeD, bool stream ){ AudioSource.PlayClipAtPoint(OpenClip(file, threeD, stream), position); }

	public void SpawnSpecial( string name )
	{
		// Clones the manager's StudentChan at the player's pose, renames it and activates it.
		GameObject special = UnityEngine.Object.Instantiate(PauseScreen.StudentManager.StudentChan, YandereChan.transform.position, YandereChan.transform.rotation);
		special.name = name;
		special.SetActive(true);
	}

	public void PlayAsYandereKun()
	{
		// Copies the mesh and materials of StudentKun's first SkinnedMeshRenderer, searching
		// inactive children too, onto the player's renderer.
		SkinnedMeshRenderer kun = PauseScreen.StudentManager.StudentKun.GetComponentInChildren<SkinnedMeshRenderer>(true);
		Yan.MyRenderer.sharedMesh = kun.sharedMesh;
		Yan.MyRenderer.materials = kun.materials;
	}

	public void CreatePortrait( StudentScript student, string file )
	{
		// Places the main camera 0.5 units in front of the head, facing it, before the capture
		// writes the screenshot into streaming assets.
		Camera.main.transform.position = student.Head.position + student.Head.forward * 0.5f;
		Camera.main.transform.LookAt(student.Head);
		ScreenCapture.CaptureScreenshot(Application.streamingAssetsPath + "/" + file);
	}
}
