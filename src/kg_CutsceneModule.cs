/*
 * Runs a line-based cutscene script from Update, one command at a time, and turns each
 * colon-separated line into a change to the running game: characters, animations, textures,
 * objects, cameras, audio, UI, saved preferences and the script's own flow. PlayCutscene reads the
 * script file and enables the component. Update then reads the line at CurrentCommand, splits it
 * on ':', dispatches on the first field and advances. Timed commands such as Wait or
 * SmoothPosition return without advancing, so they resume on the next frame, while jmp, switch, if
 * and Skip move CurrentCommand directly. Many commands depend on state left by earlier lines, such
 * as the loaded textures, asset bundle, audio source, edit object and random ranges.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The component stays disabled between cutscenes. PlayCutscene enables it and the end of a script
/// disables it, so Update only runs while a script is active.
/// </summary>
public class kg_CutsceneModule : MonoBehaviour
{
	/// <summary>
	/// Supplies most of the game references the commands use, such as the paused Yandere, the
	/// student manager, the subtitles and the edit object slots. It also provides the helper
	/// methods for sounds, hair, clothing, poses and scenes. Many commands dereference it, so it
	/// has to be assigned before a script runs.
	/// </summary>
	public kg_PoseMod mPoseMode;

	/// <summary>
	/// Primary texture, loaded by OpenTexture from StreamingAssets. Texture commands such as
	/// YanFaceTex, StudTex, Texture and SubTextures apply whatever is stored here, so OpenTexture
	/// has to come earlier in the script.
	/// </summary>
	public Texture2D _tex;

	/// <summary>
	/// Second texture, loaded by OpenTexture2. It is only used as the second input to MergeTextures
	/// in MergeTex, StudsTex, StudTex and StudTex3.
	/// </summary>
	public Texture2D _tex2;

	/// <summary>
	/// True from PlayCutscene until the script stops. It stops on an end line, on running past the
	/// last line, or on a jmp whose label is not found. Update returns at once while this is false.
	/// </summary>
	public bool CutsceneStarted;

	/// <summary>
	/// When true, Update keeps executing lines in the same frame after each command instead of
	/// stopping after one. Wait, RefMoveVector3 and RefMoveSomething clear it, and the OneFrame
	/// command sets it from the script.
	/// </summary>
	public bool OneFrame;

	/// <summary>
	/// Fields of the line being executed, split on ':'. Field 0 is the command name and the rest
	/// are its arguments, so no argument can itself contain a colon.
	/// </summary>
	private string[] Commands;

	/// <summary>
	/// Every line of the loaded script. jmp searches it for labels, and InvokeMethodEx passes the
	/// raw current line to plugins.
	/// </summary>
	private string[] FileLines;

	/// <summary>
	/// Index into FileLines of the line to run next. The shared step at the end of Update moves it
	/// forward, as do if, switch and Skip, and jmp resets it. Once it reaches FileLines.Length the
	/// cutscene stops.
	/// </summary>
	private uint CurrentCommand;

	/// <summary>
	/// Number of pose lines applied by the last RefLoadPose. PlayCutscene and RefLoadPose both
	/// reset it to zero.
	/// </summary>
	private uint PoseLinesLoaded;

	/// <summary>
	/// Object set by the EditObject or DoStudHair3 command. EditObjectLocalPosition and the
	/// EditObject distance tests in if use it. Until one of those commands has run, lines that use
	/// it throw, and the exception is discarded.
	/// </summary>
	private GameObject EditObject;

	/// <summary>
	/// Class seat teleport spot cached by SaveClassSeat. ClassSeatPosition moves it, so
	/// SaveClassSeat has to run first.
	/// </summary>
	private Transform Portal;

	/// <summary>
	/// Asset bundle opened by AssetBundle.CreateFromFile or CharacterAddAnimations.
	/// AssetBundle.LoadAsync and AssetBundle.Unload act on whichever bundle was opened last.
	/// </summary>
	private AssetBundle bundle;

	/// <summary>
	/// Prefab taken from the bundle by AssetBundle.LoadAsync. NewAsset and NewAsset2 instantiate
	/// it, SkinMeshChange copies its mesh, and YanAddNew and CharacterAddNew read its clips.
	/// </summary>
	private GameObject NewAsset;

	/// <summary>
	/// Most recent instance created by NewAsset or NewAsset2. YanAddNew and CharacterAddNew copy
	/// its animation clips.
	/// </summary>
	private GameObject AssetsObj;

	/// <summary>
	/// Request opened by OpenWWW for a StreamingAssets file. WaitForWWW.MMM waits on it,
	/// AudioSource.clip.ToWWW reads it and DisposeWWW releases it.
	/// </summary>
	private WWW www;

	/// <summary>
	/// AudioSource added by AddToThing.AudioSource. Every AudioSource command and Memory.Monitor
	/// act on this one, so the add command has to come first.
	/// </summary>
	private AudioSource audioSource;

	/// <summary>
	/// Student looked up by ChangeShoes or ChangeShoes2. The field keeps that reference after the
	/// command finishes.
	/// </summary>
	private StudentScript Stud;

	/// <summary>
	/// Lower bound for the random value ReadInt returns for '?', set by IntRange. The bound is
	/// inclusive.
	/// </summary>
	private int IntRangeMin;

	/// <summary>
	/// Upper bound for the '?' value in ReadInt. Random.Range(int, int) excludes it, so after
	/// IntRange:1:5 the results run from 1 to 4.
	/// </summary>
	private int IntRangeMax;

	/// <summary>
	/// Lower bound for the random value ReadFloat returns for '?', set by FloatRange. The float
	/// overload of Random.Range includes both ends.
	/// </summary>
	private float FloatRangeMin;

	/// <summary>
	/// Upper bound of the float range. With both bounds left at zero, a '?' float always reads as
	/// 0.
	/// </summary>
	private float FloatRangeMax;

	/// <summary>
	/// Rectangle stored by SetImageSize and reused by every later DisplayImageFromSize.
	/// </summary>
	private Rect ImageRect;

	/// <summary>
	/// Seconds accumulated by the current Wait, RefMoveVector3 or RefMoveSomething line. It goes
	/// back to zero when that line completes, so the next timed line starts counting from zero.
	/// </summary>
	private float Timer;

	/// <summary>
	/// Loads the script from the given path and restarts execution at its first line.
	/// File.ReadAllLines throws for a missing file before any field changes, so a failed call
	/// leaves the previous cutscene state as it was. OneFrame and Timer are cleared so settings
	/// from an earlier script do not carry over. Enabling the component last makes Update start
	/// processing on the next frame.
	/// </summary>
	public void PlayCutscene(string CutsceneToload)
	{
		FileLines = File.ReadAllLines(CutsceneToload);
		CutsceneStarted = true;
		// Chained assignment: both the line index and the pose line counter go back to zero.
		CurrentCommand = (PoseLinesLoaded = 0u);
		Timer = 0f;
		OneFrame = false;
		base.enabled = true;
	}

	/// <summary>
	/// Parses an integer argument, or returns a random integer in [IntRangeMin, IntRangeMax) when
	/// the argument starts with '?'; any text after the '?' is ignored. An empty string throws
	/// IndexOutOfRangeException on i[0], and non-numeric text throws FormatException. Inside Update
	/// either exception is caught and the line is skipped. Example: after IntRange:0:3,
	/// ReadInt("?") returns 0, 1 or 2.
	/// </summary>
	public int ReadInt(string i)
	{
		if (i[0] == '?')
		{
			return UnityEngine.Random.Range(IntRangeMin, IntRangeMax);
		}
		// Convert.ToInt32 rejects decimals, so an argument of 2.5 throws here rather than being
		// rounded.
		return Convert.ToInt32(i);
	}

	/// <summary>
	/// Parses a float argument, or returns Random.Range(FloatRangeMin, FloatRangeMax) when the
	/// argument starts with '?'. An empty string throws on f[0]. Convert.ToSingle uses the current
	/// culture. ObjPosition, LockDoorAt and OpenDoorAt format positions in the same culture, so
	/// their comparisons stay consistent with the script's numbers.
	/// </summary>
	public float ReadFloat(string f)
	{
		if (f[0] == '?')
		{
			return UnityEngine.Random.Range(FloatRangeMin, FloatRangeMax);
		}
		return Convert.ToSingle(f);
	}

	/// <summary>
	/// Executes script lines until one asks to wait or, when OneFrame is false, after a single
	/// line. All commands share one try block. Any exception, such as a missing object from
	/// GameObject.Find or too few arguments, is discarded and the line still counts as done.
	/// Commands that return inside the switch skip the shared advance at the bottom; waiting,
	/// jumping and ending all work this way.
	/// </summary>
	private void Update()
	{
		if (!CutsceneStarted)
		{
			return;
		}
		// Catches an empty script, or an index already past the end, for example after a jmp whose
		// label was not found.
		if (CurrentCommand >= FileLines.Length)
		{
			CutsceneStarted = false;
			base.enabled = false;
			return;
		}
		// Each pass runs one line. The loop exits through a return inside a command, through the
		// end-of-script check, or through the break when OneFrame is false.
		while (true)
		{
			// Split keeps empty fields, so a line of just 'Wait:' gives an empty Commands[1], and
			// ReadFloat throws on it.
			Commands = FileLines[CurrentCommand].Split(':');
			try
			{
				// Names that match no case, including the label: and lbl: lines used as jump
				// targets, do nothing and simply advance.
				switch (Commands[0])
				{
				// Holds the script for the given number of seconds. Each frame adds deltaTime and
				// returns without advancing until Timer exceeds the argument. Example: Wait:0.5 at
				// 60 frames per second returns for about 30 frames, then resets Timer and falls
				// through to the advance. OneFrame is cleared, so the lines after the wait run one
				// per frame until it is set again.
				case "Wait":
					OneFrame = false;
					Timer += Time.deltaTime;
					// ReadFloat is evaluated again each frame, so a '?' duration is redrawn on
					// every frame of the wait.
					if (!(Timer > ReadFloat(Commands[1])))
					{
						return;
					}
					Timer = 0f;
					break;
				case "Atmosphere":
					// The value is stored under the SchoolAtmosphere preference, the same key that
					// DecAtmosphere and if:Atmosphere read. SetAtmosphere is called after the
					// write.
					PlayerPrefs.SetFloat("SchoolAtmosphere", ReadFloat(Commands[1]));
					mPoseMode.PauseScreen.Yandere.StudentManager.SetAtmosphere();
					break;
				case "DecAtmosphere":
					// Subtracts the argument from the stored value, so a negative argument raises
					// it. No clamping is applied here.
					PlayerPrefs.SetFloat("SchoolAtmosphere", PlayerPrefs.GetFloat("SchoolAtmosphere") - ReadFloat(Commands[1]));
					mPoseMode.PauseScreen.Yandere.StudentManager.SetAtmosphere();
					break;
				case "Sanity":
					mPoseMode.PauseScreen.Yandere.Sanity = ReadFloat(Commands[1]);
					break;
				case "DecSanity":
					// Subtracts from the current sanity; this code applies no lower or upper
					// limit.
					mPoseMode.PauseScreen.Yandere.Sanity -= ReadFloat(Commands[1]);
					break;
				case "YanVisible":
					// Convert.ToBoolean accepts only 'true' or 'false', in any letter case. Any
					// other text throws and the line is skipped. YanVisibleCheck is set to true
					// each time the flag is written.
					mPoseMode.YanVisible = Convert.ToBoolean(Commands[1]);
					mPoseMode.YanVisibleCheck = true;
					break;
				// HUD, HUD2 and HUD3 all switch the heart camera from the argument and then mirror
				// that state onto a HUD. HUD uses the demon portal's HUD object, HUD2 the Yandere
				// HUD's game object, and HUD3 that HUD's alpha: 1 when on, 0 when off, without
				// deactivating it.
				case "HUD":
					mPoseMode.PauseScreen.Yandere.HeartCamera.enabled = Convert.ToBoolean(Commands[1]);
					UnityEngine.Object.FindObjectOfType<DemonPortalScript>().HUD.SetActive(mPoseMode.PauseScreen.Yandere.HeartCamera.enabled);
					break;
				case "HUD2":
					mPoseMode.PauseScreen.Yandere.HeartCamera.enabled = Convert.ToBoolean(Commands[1]);
					UnityEngine.Object.FindObjectOfType<YandereScript>().HUD.gameObject.SetActive(mPoseMode.PauseScreen.Yandere.HeartCamera.enabled);
					break;
				case "HUD3":
				{
					mPoseMode.PauseScreen.Yandere.HeartCamera.enabled = Convert.ToBoolean(Commands[1]);
					UIPanel hud = UnityEngine.Object.FindObjectOfType<YandereScript>().HUD;
					hud.alpha = ((!mPoseMode.PauseScreen.Yandere.HeartCamera.enabled) ? 0 : 1);
					break;
				}
				case "TimePaused":
					mPoseMode.PauseScreen.Yandere.Police.Clock.StopTime = Convert.ToBoolean(Commands[1]);
					break;
				case "TimeText":
					mPoseMode.PauseScreen.Yandere.Police.Clock.TimeText = Commands[1];
					break;
				case "SetTime":
					mPoseMode.PauseScreen.Yandere.Police.Clock.PresentTime = ReadFloat(Commands[1]);
					break;
				// Writes the names of the Yandere's animation states to 'Yana nims.txt' in
				// StreamingAssets. The array has 1000 slots, and unused slots are null and come
				// out as empty lines. If there are more than 1000 states, the index error is
				// caught and the first 1000 are still written.
				case "YanListAnims":
				{
					string[] names = new string[1000];
					int count = 0;
					try
					{
						foreach (AnimationState animationState in mPoseMode.PauseScreen.Yandere.CharacterAnimation)
						{
							names[count] = animationState.name;
							count++;
						}
					}
					catch
					{
					}
					File.WriteAllLines(Application.streamingAssetsPath + "/Yana nims.txt", names);
					break;
				}
				// Copies animation clips from other characters into the Yandere's Animation, so
				// their state names can be used with YanPlayExistingAnimation and the other
				// Yandere animation commands. Each source has its own try block. A source that is
				// absent in the current scene, such as the pickpocket minigame or an AssetsObj not
				// yet created, is skipped without stopping the rest.
				case "YanAddNew":
				{
					try
					{
						DelinquentScript[] delinquents = UnityEngine.Object.FindObjectsOfType<DelinquentScript>();
						foreach (DelinquentScript delinquent in delinquents)
						{
							foreach (AnimationState state in delinquent.Character.GetComponent<Animation>())
							{
								mPoseMode.PauseScreen.Yandere.CharacterAnimation.AddClip(state.clip, state.name);
							}
						}
					}
					catch
					{
					}
					try
					{
						// Students[7] here and Students[1] further down are fixed slots of the
						// student manager's array. An empty slot throws, and that source is
						// skipped.
						foreach (AnimationState state in mPoseMode.PauseScreen.StudentManager.Students[7].Character.GetComponent<Animation>())
						{
							mPoseMode.PauseScreen.Yandere.CharacterAnimation.AddClip(state.clip, state.name);
						}
					}
					catch
					{
					}
					try
					{
						StudentScript[] teachers = mPoseMode.PauseScreen.StudentManager.Teachers;
						foreach (StudentScript teacher in teachers)
						{
							// The inner try lets one teacher without a Character or Animation fail
							// without skipping the remaining teachers.
							try
							{
								foreach (AnimationState state in teacher.Character.GetComponent<Animation>())
								{
									mPoseMode.PauseScreen.Yandere.CharacterAnimation.AddClip(state.clip, state.name);
								}
							}
							catch
							{
							}
						}
					}
					catch
					{
					}
					try
					{
						foreach (AnimationState state in UnityEngine.Object.FindObjectOfType<PickpocketMinigameScript>().GetComponent<Animation>())
						{
							mPoseMode.PauseScreen.Yandere.CharacterAnimation.AddClip(state.clip, state.name);
						}
					}
					catch
					{
					}
					try
					{
						foreach (AnimationState state in AssetsObj.GetComponent<Animation>())
						{
							mPoseMode.PauseScreen.Yandere.CharacterAnimation.AddClip(state.clip, state.name);
						}
					}
					catch
					{
					}
					try
					{
						foreach (AnimationState state in NewAsset.GetComponent<Animation>())
						{
							mPoseMode.PauseScreen.Yandere.CharacterAnimation.AddClip(state.clip, state.name);
						}
					}
					catch
					{
					}
					try
					{
						foreach (AnimationState state in UnityEngine.Object.FindObjectOfType<CounselorScript>().GetComponent<Animation>())
						{
							mPoseMode.PauseScreen.Yandere.CharacterAnimation.AddClip(state.clip, state.name);
						}
					}
					catch
					{
					}
					try
					{
						foreach (AnimationState state in UnityEngine.Object.FindObjectOfType<HeadmasterScript>().MyAnimation)
						{
							mPoseMode.PauseScreen.Yandere.CharacterAnimation.AddClip(state.clip, state.name);
						}
					}
					catch
					{
					}
					try
					{
						foreach (AnimationState state in mPoseMode.PauseScreen.StudentManager.Students[1].Character.GetComponent<Animation>())
						{
							mPoseMode.PauseScreen.Yandere.CharacterAnimation.AddClip(state.clip, state.name);
						}
					}
					catch
					{
					}
					break;
				}
				// Rebinds the clip name in Commands[1] to the clip currently stored under
				// Commands[2], so playing the first name shows the second animation. The removal
				// happens first, so the two names must differ. With equal names, the lookup of
				// Commands[2] finds nothing and the line fails silently.
				case "YanReplaceAnim":
					mPoseMode.PauseScreen.Yandere.CharacterAnimation.RemoveClip(Commands[1]);
					mPoseMode.PauseScreen.Yandere.CharacterAnimation.AddClip(mPoseMode.PauseScreen.Yandere.CharacterAnimation[Commands[2]].clip, Commands[1]);
					break;
				case "Walk_YanReplaceAnim":
					// Same rebinding for whatever name the Yandere's WalkAnim holds, so the walk
					// cycle shows the clip named in Commands[1].
					mPoseMode.PauseScreen.Yandere.CharacterAnimation.RemoveClip(mPoseMode.PauseScreen.Yandere.WalkAnim);
					mPoseMode.PauseScreen.Yandere.CharacterAnimation.AddClip(mPoseMode.PauseScreen.Yandere.CharacterAnimation[Commands[1]].clip, mPoseMode.PauseScreen.Yandere.WalkAnim);
					break;
				case "Walk_YanExistingAnimationSpeed":
					mPoseMode.PauseScreen.Yandere.CharacterAnimation[mPoseMode.PauseScreen.Yandere.WalkAnim].speed = ReadFloat(Commands[1]);
					break;
				case "Walk_YanExistingAnimationSpeed2":
					// Fixed walk speed of 1.5; this variant ignores any argument.
					mPoseMode.PauseScreen.Yandere.CharacterAnimation[mPoseMode.PauseScreen.Yandere.WalkAnim].speed = 1.5f;
					break;
				case "SanityBasedKills":
					mPoseMode.PauseScreen.Yandere.SanityBased = Convert.ToBoolean(Commands[1]);
					break;
				case "YanSetAnimWeight":
					// The state must already exist on the Yandere's Animation. Otherwise the
					// indexer returns null and the line is skipped.
					mPoseMode.PauseScreen.Yandere.CharacterAnimation[Commands[1]].weight = ReadFloat(Commands[2]);
					break;
				case "YanCanMove":
					mPoseMode.PauseScreen.Yandere.CanMove = Convert.ToBoolean(Commands[1]);
					break;
				case "YanPlayExistingAnimation":
					mPoseMode.PauseScreen.Yandere.CharacterAnimation.Play(Commands[1]);
					break;
				case "YanCrossFadeExistingAnimation":
					mPoseMode.PauseScreen.Yandere.CharacterAnimation.CrossFade(Commands[1]);
					break;
				case "YanStopExistingAnimation":
					// Stop with no argument stops every playing state on the Yandere's Animation.
					mPoseMode.PauseScreen.Yandere.CharacterAnimation.Stop();
					break;
				case "YanExistingAnimationSpeed":
					mPoseMode.PauseScreen.Yandere.CharacterAnimation[Commands[1]].speed = ReadFloat(Commands[2]);
					break;
				case "YanHair":
					// Hairstyle uses Convert.ToInt32, not ReadInt, so '?' is not accepted here.
					// UpdateHair is called afterwards with the new index in place.
					mPoseMode.PauseScreen.Yandere.Hairstyle = Convert.ToInt32(Commands[1]);
					mPoseMode.PauseScreen.Yandere.UpdateHair();
					break;
				// Moves every active object whose position, rounded to three decimals, equals the
				// given point. Each coordinate is formatted with '0.000' and parsed back, so
				// differences below a thousandth do not prevent a match. Example: an object at x
				// 12.34567 formats as '12.346' and matches an x argument of 12.346. Every matching
				// object is moved to Commands[4] to Commands[6].
				case "ObjPosition":
				{
					GameObject[] objects = UnityEngine.Object.FindObjectsOfType<GameObject>();
					for (int i = 0; i < objects.Length; i++)
					{
						GameObject obj = objects[i];
						// The condition negates 'any axis differs', so it holds only when all
						// three axes are equal.
						if (!(ReadFloat(obj.transform.position.x.ToString("0.000")) != ReadFloat(Commands[1]) || ReadFloat(obj.transform.position.y.ToString("0.000")) != ReadFloat(Commands[2]) || ReadFloat(obj.transform.position.z.ToString("0.000")) != ReadFloat(Commands[3])))
						{
							obj.transform.position = new Vector3(ReadFloat(Commands[4]), ReadFloat(Commands[5]), ReadFloat(Commands[6]));
						}
					}
					break;
				}
				case "RefPositionRef":
					// GameObject.Find only returns active objects and reads '/' as a path
					// separator. A missing object throws NullReferenceException and the line is
					// skipped, which holds for every lookup by name in this switch.
					GameObject.Find(Commands[1]).transform.position = GameObject.Find(Commands[2]).transform.position;
					break;
				case "RefPosition":
					GameObject.Find(Commands[1]).transform.position = new Vector3(ReadFloat(Commands[2]), ReadFloat(Commands[3]), ReadFloat(Commands[4]));
					break;
				case "RefRotation":
					// Takes raw quaternion components x, y, z, w, not angles, and assigns them as
					// given. RefRotation3 is the variant that takes Euler degrees.
					GameObject.Find(Commands[1]).transform.rotation = new Quaternion(ReadFloat(Commands[2]), ReadFloat(Commands[3]), ReadFloat(Commands[4]), ReadFloat(Commands[5]));
					break;
				case "RefScale":
					GameObject.Find(Commands[1]).transform.localScale = new Vector3(ReadFloat(Commands[2]), ReadFloat(Commands[3]), ReadFloat(Commands[4]));
					break;
				case "MusicVolume":
					// Saves the current jukebox volume as LastVolume, then sets the new target
					// volume with a FadeSpeed of 10.
					UnityEngine.Object.FindObjectOfType<JukeboxScript>().LastVolume = UnityEngine.Object.FindObjectOfType<JukeboxScript>().Volume;
					UnityEngine.Object.FindObjectOfType<JukeboxScript>().FadeSpeed = 10f;
					UnityEngine.Object.FindObjectOfType<JukeboxScript>().Volume = ReadFloat(Commands[1]);
					break;
				case "ClassSeatPosition":
					// Portal comes from SaveClassSeat. Before that line has run, this throws and
					// the line is skipped.
					Portal.position = new Vector3(ReadFloat(Commands[1]), ReadFloat(Commands[2]), ReadFloat(Commands[3]));
					break;
				case "SaveClassSeat":
					// Caches teleport spot 2 of the debug menu. SetEditObjectToClassSeat reads the
					// same slot directly.
					Portal = UnityEngine.Object.FindObjectOfType<DebugMenuScript>().TeleportSpot[2];
					break;
				case "RefLocalPosition":
					GameObject.Find(Commands[1]).transform.localPosition = new Vector3(ReadFloat(Commands[2]), ReadFloat(Commands[3]), ReadFloat(Commands[4]));
					break;
				case "EditObjectLocalPosition":
					EditObject.transform.localPosition = new Vector3(ReadFloat(Commands[1]), ReadFloat(Commands[2]), ReadFloat(Commands[3]));
					break;
				case "RefPosition2":
					// RefPosition2 and RefRotation2 act on slot 0 of the pose mod's EditObjectRef.
					// SetEditObject, FindTransform, RefTexture, RefLoadPose and HairToYan2 fill
					// that slot.
					mPoseMode.EditObjectRef[0].transform.position = new Vector3(ReadFloat(Commands[1]), ReadFloat(Commands[2]), ReadFloat(Commands[3]));
					break;
				case "RefRotation2":
					mPoseMode.EditObjectRef[0].transform.rotation = new Quaternion(ReadFloat(Commands[1]), ReadFloat(Commands[2]), ReadFloat(Commands[3]), ReadFloat(Commands[4]));
					break;
				case "RefRotation3":
				{
					Quaternion rotation = default(Quaternion);
					// Setting eulerAngles lets the script give degrees and replaces all four
					// components of the default quaternion.
					rotation.eulerAngles = new Vector3(ReadFloat(Commands[2]), ReadFloat(Commands[3]), ReadFloat(Commands[4]));
					GameObject.Find(Commands[1]).transform.rotation = rotation;
					break;
				}
				case "RefLocalRotation3":
				{
					Quaternion rotation = default(Quaternion);
					rotation.eulerAngles = new Vector3(ReadFloat(Commands[2]), ReadFloat(Commands[3]), ReadFloat(Commands[4]));
					GameObject.Find(Commands[1]).transform.localRotation = rotation;
					break;
				}
				// Compares the name of every active transform with the argument, so no path
				// parsing is involved, unlike SetEditObject. The loop does not stop at a match, so
				// with duplicate names the last match in the returned order becomes the edit
				// object.
				case "FindTransform":
				{
					Transform[] transforms = UnityEngine.Object.FindObjectsOfType<Transform>();
					for (int i = 0; i < transforms.Length; i++)
					{
						Transform found = transforms[i];
						try
						{
							if (found.name == Commands[1])
							{
								mPoseMode.EditObjectRef[0] = found.gameObject;
							}
						}
						catch
						{
						}
					}
					break;
				}
				case "SetEditObject":
					mPoseMode.EditObjectRef[0] = GameObject.Find(Commands[1]);
					break;
				case "SetEditObjectToEditCharacter":
					mPoseMode.EditObjectRef[0] = mPoseMode.EditCharacter.gameObject;
					break;
				case "SetEditObjectToClassSeat":
					mPoseMode.EditObjectRef[0] = UnityEngine.Object.FindObjectOfType<DebugMenuScript>().TeleportSpot[2].gameObject;
					break;
				// Gives every student whose Name equals the argument a random hairstyle and a
				// random hair color, and copies that color to both eyes. Random.Range(1, Length)
				// never picks index 0: with 10 hairstyles it picks an index from 1 to 9.
				case "RandStuds":
				{
					StudentScript[] students = UnityEngine.Object.FindObjectsOfType<StudentScript>();
					for (int i = 0; i < students.Length; i++)
					{
						StudentScript student = students[i];
						if (student.Name != Commands[1])
						{
							continue;
						}
						int hair;
						if (student.Male)
						{
							hair = UnityEngine.Random.Range(1, student.Cosmetic.MaleHair.Length);
						}
						else
						{
							hair = UnityEngine.Random.Range(1, student.Cosmetic.FemaleHair.Length);
						}
						mPoseMode.StudentHair(student, hair);
						// Each channel is drawn separately from 0 to 1. The three-argument Color
						// constructor leaves alpha at 1.
						student.Cosmetic.HairRenderer.material.color = new Color(UnityEngine.Random.Range(0f, 1f), UnityEngine.Random.Range(0f, 1f), UnityEngine.Random.Range(0f, 1f));
						student.Cosmetic.RightEyeRenderer.material.color = student.Cosmetic.HairRenderer.material.color;
						student.Cosmetic.LeftEyeRenderer.material.color = student.Cosmetic.HairRenderer.material.color;
					}
					break;
				}
				case "YanHairTex":
					// Puts _tex on material slot Commands[2] of Yandere hairstyle Commands[1].
					// Renderer.materials hands out per-renderer material copies, so only that
					// hairstyle changes.
					UnityEngine.Object.FindObjectOfType<YandereScript>().Hairstyles[ReadInt(Commands[1])].GetComponent<Renderer>().materials[ReadInt(Commands[2])].mainTexture = _tex;
					break;
				case "YanFaceTex":
					// YanFaceTex, YanCasualTex and YanUniformTex only store _tex in the Yandere's
					// texture fields. YanSetUniform is the command here that calls SetUniform
					// afterwards.
					UnityEngine.Object.FindObjectOfType<YandereScript>().FaceTexture = _tex;
					break;
				case "YanCasualTex":
					UnityEngine.Object.FindObjectOfType<YandereScript>().CasualTextures[ReadInt(Commands[1])] = _tex;
					break;
				case "YanUniformTex":
					UnityEngine.Object.FindObjectOfType<YandereScript>().UniformTextures[ReadInt(Commands[1])] = _tex;
					break;
				// The uniform index is optional. With only 'YanSetUniform' on the line, the
				// current Schoolwear is kept and SetUniform reapplies it.
				case "YanSetUniform":
				{
					YandereScript yandere = UnityEngine.Object.FindObjectOfType<YandereScript>();
					if (Commands.Length > 1)
					{
						yandere.Schoolwear = ReadInt(Commands[1]);
					}
					yandere.SetUniform();
					break;
				}
				case "YanSetIdleAnim":
					UnityEngine.Object.FindObjectOfType<YandereScript>().IdleAnim = Commands[1];
					break;
				case "YanSetWalkAnim":
					UnityEngine.Object.FindObjectOfType<YandereScript>().WalkAnim = Commands[1];
					break;
				case "YanSetRunAnim":
					UnityEngine.Object.FindObjectOfType<YandereScript>().RunAnim = Commands[1];
					break;
				case "YanSetAnimLoop":
				{
					AnimationState animationState = UnityEngine.Object.FindObjectOfType<YandereScript>().CharacterAnimation[Commands[1]];
					// 0 gives Once, 1 gives Loop, and any other integer gives PingPong. ReadInt
					// runs up to twice, so a '?' argument is drawn again for the second
					// comparison. Example: a first draw of 2 fails the 0 test, and a second draw
					// of 1 then gives Loop.
					animationState.wrapMode = ((ReadInt(Commands[2]) == 0) ? WrapMode.Once : ((ReadInt(Commands[2]) == 1) ? WrapMode.Loop : WrapMode.PingPong));
					break;
				}
				case "AssetBundle.CreateFromFile":
					// Opens a bundle file from StreamingAssets into the shared bundle field,
					// replacing the previous reference without unloading it.
					bundle = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/" + Commands[1]);
					break;
				case "AssetBundle.LoadAsync":
					// Reads the request's asset in the same frame. The 'as' cast yields null if
					// the named asset is not a GameObject.
					NewAsset = bundle.LoadAssetAsync(Commands[1], typeof(GameObject)).asset as GameObject;
					break;
				case "AssetBundle.Unload":
					// With unloadAllLoadedObjects set to false, the bundle is released while
					// NewAsset and its instances stay usable.
					bundle.Unload(unloadAllLoadedObjects: false);
					break;
				case "NewAsset":
					// Instantiates the loaded prefab at the origin with no rotation and gives the
					// copy the script's name, so later lines can reach it with GameObject.Find.
					AssetsObj = UnityEngine.Object.Instantiate(NewAsset, Vector3.zero, Quaternion.identity);
					AssetsObj.name = Commands[1];
					break;
				case "NewAsset2":
				{
					Quaternion rotation = default(Quaternion);
					// Arguments are the name, then x, y and z position, then Euler x, y and z
					// rotation in degrees.
					rotation.eulerAngles = new Vector3(ReadFloat(Commands[5]), ReadFloat(Commands[6]), ReadFloat(Commands[7]));
					AssetsObj = UnityEngine.Object.Instantiate(NewAsset, new Vector3(ReadFloat(Commands[2]), ReadFloat(Commands[3]), ReadFloat(Commands[4])), rotation);
					AssetsObj.name = Commands[1];
					break;
				}
				// Swaps the Yandere's mesh for NoTorsoMesh and reassigns material slots 0 to 2:
				// the face texture on 0 and the NudePanties texture on 1 and 2. The debug menu's
				// UpdateCensor is then called.
				case "YanEmptyTorso":
				{
					YandereScript yandere = UnityEngine.Object.FindObjectOfType<YandereScript>();
					yandere.MyRenderer.sharedMesh = yandere.NoTorsoMesh;
					yandere.MyRenderer.materials[0].mainTexture = yandere.FaceTexture;
					yandere.MyRenderer.materials[1].mainTexture = yandere.NudePanties;
					yandere.MyRenderer.materials[2].mainTexture = yandere.NudePanties;
					yandere.TheDebugMenuScript.UpdateCensor();
					break;
				}
				case "StudEmptyTorso":
				{
					// Gives the student the Yandere's NoTorsoMesh and only resets material 0 to
					// the student's face texture.
					StudentScript student = GameObject.Find(Commands[1]).GetComponent<StudentScript>();
					student.MyRenderer.sharedMesh = UnityEngine.Object.FindObjectOfType<YandereScript>().NoTorsoMesh;
					student.MyRenderer.materials[0].mainTexture = student.Cosmetic.FaceTexture;
					break;
				}
				case "SkinMeshChange":
					// Copies only the sharedMesh of the first SkinnedMeshRenderer under NewAsset.
					// The Yandere's renderer keeps its own materials and bones.
					UnityEngine.Object.FindObjectOfType<YandereScript>().MyRenderer.sharedMesh = NewAsset.GetComponentInChildren<SkinnedMeshRenderer>().sharedMesh;
					break;
				case "SkinMeshChange2":
					UnityEngine.Object.FindObjectOfType<YandereScript>().MyRenderer.sharedMesh = GameObject.Find(Commands[1]).GetComponentInChildren<SkinnedMeshRenderer>().sharedMesh;
					break;
				// Retextures every student whose Male and Teacher flags match Commands[2] and
				// Commands[3]. Casual and socks textures become _tex, and the uniform becomes _tex
				// merged with _tex2. Material slot Commands[1] then shows the merged uniform
				// indoors and plain _tex outdoors. OpenTexture and OpenTexture2 need to have run
				// first.
				case "StudsTex":
				{
					StudentScript[] students = UnityEngine.Object.FindObjectsOfType<StudentScript>();
					for (int i = 0; i < students.Length; i++)
					{
						StudentScript student = students[i];
						if (student.Male == Convert.ToBoolean(Commands[2]) && student.Teacher == Convert.ToBoolean(Commands[3]))
						{
							student.Cosmetic.CasualTexture = _tex;
							student.Cosmetic.SocksTexture = _tex;
							student.Cosmetic.UniformTexture = student.Cosmetic.TextureManager.MergeTextures(_tex, _tex2);
							if (student.Indoors)
							{
								student.MyRenderer.materials[ReadInt(Commands[1])].mainTexture = student.Cosmetic.UniformTexture;
							}
							else
							{
								student.MyRenderer.materials[ReadInt(Commands[1])].mainTexture = _tex;
							}
						}
					}
					break;
				}
				// Single-student form of StudsTex. The slot index goes through Convert.ToInt32, so
				// it cannot be '?'.
				case "StudTex":
				{
					StudentScript student = GameObject.Find(Commands[1]).GetComponent<StudentScript>();
					student.Cosmetic.CasualTexture = _tex;
					student.Cosmetic.SocksTexture = _tex;
					student.Cosmetic.UniformTexture = student.Cosmetic.TextureManager.MergeTextures(_tex, _tex2);
					if (student.Indoors)
					{
						student.MyRenderer.materials[Convert.ToInt32(Commands[2])].mainTexture = student.Cosmetic.UniformTexture;
					}
					else
					{
						student.MyRenderer.materials[Convert.ToInt32(Commands[2])].mainTexture = _tex;
					}
					break;
				}
				// Uses _tex for all three textures without merging, then calls SetMaleUniform or
				// SetFemaleUniform instead of writing a material slot directly.
				case "StudTex2":
				{
					StudentScript student = GameObject.Find(Commands[1]).GetComponent<StudentScript>();
					student.Cosmetic.CasualTexture = _tex;
					student.Cosmetic.SocksTexture = _tex;
					student.Cosmetic.UniformTexture = _tex;
					if (student.Male)
					{
						student.Cosmetic.SetMaleUniform();
					}
					else
					{
						student.Cosmetic.SetFemaleUniform();
					}
					break;
				}
				// Like StudTex2, but with the merged _tex and _tex2 as the uniform.
				case "StudTex3":
				{
					StudentScript student = GameObject.Find(Commands[1]).GetComponent<StudentScript>();
					student.Cosmetic.CasualTexture = _tex;
					student.Cosmetic.SocksTexture = _tex;
					student.Cosmetic.UniformTexture = student.Cosmetic.TextureManager.MergeTextures(_tex, _tex2);
					if (student.Male)
					{
						student.Cosmetic.SetMaleUniform();
					}
					else
					{
						student.Cosmetic.SetFemaleUniform();
					}
					break;
				}
				case "OpenTexture":
					// A 0 by 0 texture is created, and LoadImage resizes it to fit the image data
					// read from StreamingAssets. Each call makes a new Texture2D, so objects that
					// already received the previous _tex keep it.
					_tex = new Texture2D(0, 0);
					ImageConversion.LoadImage(_tex, File.ReadAllBytes(Application.streamingAssetsPath + "/" + Commands[1]));
					break;
				case "OpenTexture2":
					_tex2 = new Texture2D(0, 0);
					ImageConversion.LoadImage(_tex2, File.ReadAllBytes(Application.streamingAssetsPath + "/" + Commands[1]));
					break;
				case "Texture":
					// Texture, Texture2 and Texture3 differ only in the renderer type searched
					// under the object: skinned, plain mesh, or any Renderer. The material index
					// comes first and the object name second. With includeInactive set to false,
					// inactive children are skipped.
					GameObject.Find(Commands[2]).GetComponentInChildren<SkinnedMeshRenderer>(includeInactive: false).materials[ReadInt(Commands[1])].mainTexture = _tex;
					break;
				case "Texture2":
					GameObject.Find(Commands[2]).GetComponentInChildren<MeshRenderer>(includeInactive: false).materials[ReadInt(Commands[1])].mainTexture = _tex;
					break;
				case "Texture3":
					GameObject.Find(Commands[2]).GetComponentInChildren<Renderer>(false).materials[ReadInt(Commands[1])].mainTexture = _tex;
					break;
				// Scans every active object instead of using GameObject.Find, so every object
				// sharing the name is retextured, not just the first. The per-object try skips
				// objects without a matching renderer or slot.
				case "SubTextures":
				{
					GameObject[] objects = UnityEngine.Object.FindObjectsOfType<GameObject>();
					for (int i = 0; i < objects.Length; i++)
					{
						GameObject obj = objects[i];
						try
						{
							if (obj.name == Commands[2])
							{
								obj.GetComponentInChildren<SkinnedMeshRenderer>().materials[ReadInt(Commands[1])].mainTexture = _tex;
							}
						}
						catch
						{
						}
					}
					break;
				}
				case "SubTextures2":
				{
					GameObject[] objects = UnityEngine.Object.FindObjectsOfType<GameObject>();
					for (int i = 0; i < objects.Length; i++)
					{
						GameObject obj = objects[i];
						try
						{
							if (obj.name == Commands[2])
							{
								obj.GetComponentInChildren<MeshRenderer>().materials[ReadInt(Commands[1])].mainTexture = _tex;
							}
						}
						catch
						{
						}
					}
					break;
				}
				// Clears a material's texture through the MyRenderer of the StudentScript found
				// under the object. NullTexture2 goes through the first SkinnedMeshRenderer
				// instead.
				case "NullTexture":
					GameObject.Find(Commands[2]).GetComponentInChildren<StudentScript>().MyRenderer.materials[ReadInt(Commands[1])].mainTexture = null;
					break;
				case "NullTexture2":
					GameObject.Find(Commands[2]).GetComponentInChildren<SkinnedMeshRenderer>().materials[ReadInt(Commands[1])].mainTexture = null;
					break;
				// Makes Commands[2] the edit object, loads image file Commands[3] into the Tex0 of
				// a kg_TextureModule under it, and shows that texture on slot Commands[1] of its
				// first skinned renderer. If no kg_TextureModule exists, the lookup returns null
				// and throws, and the catch adds one to the object itself before loading.
				case "RefTexture":
					mPoseMode.EditObjectRef[0] = GameObject.Find(Commands[2]);
					try
					{
						ImageConversion.LoadImage(mPoseMode.EditObjectRef[0].GetComponentInChildren<kg_TextureModule>().Tex0, File.ReadAllBytes(Application.streamingAssetsPath + "/" + Commands[3]));
					}
					catch
					{
						ImageConversion.LoadImage(mPoseMode.EditObjectRef[0].AddComponent<kg_TextureModule>().Tex0, File.ReadAllBytes(Application.streamingAssetsPath + "/" + Commands[3]));
					}
					// The module is looked up again here, which finds the one reused or just added
					// above.
					mPoseMode.EditObjectRef[0].GetComponentInChildren<SkinnedMeshRenderer>().materials[ReadInt(Commands[1])].mainTexture = mPoseMode.EditObjectRef[0].GetComponentInChildren<kg_TextureModule>().Tex0;
					break;
				case "MergeTex":
					// Replaces _tex with the merge of _tex and _tex2, so later texture commands
					// apply the merged result. _tex2 is left as it was.
					_tex = UnityEngine.Object.FindObjectOfType<TextureManagerScript>().MergeTextures(_tex, _tex2);
					break;
				// File.Create(...).Close() creates or truncates the file, so the appends below
				// start from an empty file. Every active Unity object is written by its ToString,
				// one per line with CRLF endings.
				case "SaveObjs":
				{
					File.Create(Application.streamingAssetsPath + "/" + Commands[1]).Close();
					UnityEngine.Object[] objects = UnityEngine.Object.FindObjectsOfType<UnityEngine.Object>();
					for (int i = 0; i < objects.Length; i++)
					{
						UnityEngine.Object obj = objects[i];
						File.AppendAllText(Application.streamingAssetsPath + "/" + Commands[1], obj.ToString() + "\r\n");
					}
					break;
				}
				// GetComponentsInChildren includes the named object itself, so its own name comes
				// first, followed by its active descendants.
				case "SaveChilds":
				{
					File.Create(Application.streamingAssetsPath + "/" + Commands[1]).Close();
					Transform[] children = GameObject.Find(Commands[2]).GetComponentsInChildren<Transform>();
					for (int i = 0; i < children.Length; i++)
					{
						Transform child = children[i];
						File.AppendAllText(Application.streamingAssetsPath + "/" + Commands[1], child.name + "\r\n");
					}
					break;
				}
				case "SaveParents":
				{
					File.Create(Application.streamingAssetsPath + "/" + Commands[1]).Close();
					// Lists the object itself followed by its ancestors up to the scene root.
					Transform[] parents = GameObject.Find(Commands[2]).GetComponentsInParent<Transform>();
					for (int i = 0; i < parents.Length; i++)
					{
						Transform parent = parents[i];
						File.AppendAllText(Application.streamingAssetsPath + "/" + Commands[1], parent.name + "\r\n");
					}
					break;
				}
				// Makes the student the pose mod's EditCharacter and uses one flag to freeze or
				// release it. True sets Stop and ClubActivity and turns off pathfinding movement
				// and search; false does the reverse.
				case "CharacterToEdit":
					mPoseMode.EditCharacter = GameObject.Find(Commands[1]).GetComponent<StudentScript>();
					mPoseMode.EditCharacter.Stop = Convert.ToBoolean(Commands[2]);
					mPoseMode.EditCharacter.ClubActivity = Convert.ToBoolean(Commands[2]);
					mPoseMode.EditCharacter.Pathfinding.canMove = !Convert.ToBoolean(Commands[2]);
					mPoseMode.EditCharacter.Pathfinding.canSearch = !Convert.ToBoolean(Commands[2]);
					break;
				// A firmer freeze: when the flag is true, the pathfinding component and the
				// StudentScript itself are disabled.
				case "CharacterToEdit2":
					mPoseMode.EditCharacter = GameObject.Find(Commands[1]).GetComponent<StudentScript>();
					mPoseMode.EditCharacter.Stop = Convert.ToBoolean(Commands[2]);
					mPoseMode.EditCharacter.Pathfinding.enabled = !Convert.ToBoolean(Commands[2]);
					mPoseMode.EditCharacter.enabled = !Convert.ToBoolean(Commands[2]);
					break;
				case "Prompt.Enabled":
					// Only the exact spellings 'false' and 'False' trigger Hide, while
					// Convert.ToBoolean on the next line accepts any casing. 'FALSE' therefore
					// disables the prompt without hiding it.
					if (Commands[2] == "false" || Commands[2] == "False")
					{
						GameObject.Find(Commands[1]).GetComponent<PromptScript>().Hide();
					}
					GameObject.Find(Commands[1]).GetComponent<PromptScript>().enabled = Convert.ToBoolean(Commands[2]);
					break;
				case "RefPrompts":
				{
					// Applies one flag to HideButton slots 0, 1 and 2. RefPrompts3 sets a single
					// slot chosen by index.
					bool hidden = Convert.ToBoolean(Commands[2]);
					GameObject.Find(Commands[1]).GetComponent<PromptScript>().HideButton[2] = hidden;
					GameObject.Find(Commands[1]).GetComponent<PromptScript>().HideButton[1] = hidden;
					GameObject.Find(Commands[1]).GetComponent<PromptScript>().HideButton[0] = hidden;
					break;
				}
				case "RefPrompts3":
					GameObject.Find(Commands[1]).GetComponent<PromptScript>().HideButton[ReadInt(Commands[2])] = Convert.ToBoolean(Commands[3]);
					break;
				case "RefEnablePrompt":
					GameObject.Find(Commands[1]).GetComponent<PromptScript>().enabled = Convert.ToBoolean(Commands[2]);
					break;
				// Activates the rooftop fence and railing; Fence.Set takes their state from the
				// argument instead.
				case "Fence":
					UnityEngine.Object.FindObjectOfType<RooftopScript>().Fence.SetActive(true);
					UnityEngine.Object.FindObjectOfType<RooftopScript>().Railing.SetActive(true);
					break;
				case "Fence.Set":
					UnityEngine.Object.FindObjectOfType<RooftopScript>().Fence.SetActive(Convert.ToBoolean(Commands[1]));
					UnityEngine.Object.FindObjectOfType<RooftopScript>().Railing.SetActive(Convert.ToBoolean(Commands[1]));
					break;
				// Sends the student toward the other object's current position and also sets that
				// transform as both CurrentDestination and the pathfinding target.
				case "RefPathfinding":
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().Pathfinding.destination = GameObject.Find(Commands[2]).transform.position;
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().CurrentDestination = GameObject.Find(Commands[2]).transform;
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().Pathfinding.target = GameObject.Find(Commands[2]).transform;
					break;
				case "RefPathfindingSpeed":
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().Pathfinding.maxSpeed = ReadFloat(Commands[2]);
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().Pathfinding.speed = ReadFloat(Commands[2]);
					break;
				// Moves an object with a CharacterController every frame for Commands[2] seconds.
				// The direction is (Commands[4], Commands[5], Commands[6]) and the speed is
				// Commands[3]. Per-frame motion is vector times speed times deltaTime. Example:
				// vector 0:0:1 at speed 2 for 1.5 seconds travels about 3 units along z,
				// collisions permitting. The line holds the script like Wait and shares its Timer.
				case "RefMoveVector3":
					OneFrame = false;
					Timer += Time.deltaTime;
					GameObject.Find(Commands[1]).GetComponent<CharacterController>().Move(new Vector3(ReadFloat(Commands[4]), ReadFloat(Commands[5]), ReadFloat(Commands[6])) * ReadFloat(Commands[3]) * Time.deltaTime);
					if (!(Timer > ReadFloat(Commands[2])))
					{
						return;
					}
					Timer = 0f;
					break;
				// Same timed movement, but the direction vector is the other object's world
				// position itself, scaled by Commands[4], not the direction from the mover to that
				// object. Commands[3] is the duration.
				case "RefMoveSomething":
					OneFrame = false;
					Timer += Time.deltaTime;
					GameObject.Find(Commands[1]).GetComponent<CharacterController>().Move(GameObject.Find(Commands[2]).transform.position * ReadFloat(Commands[4]) * Time.deltaTime);
					if (!(Timer > ReadFloat(Commands[3])))
					{
						return;
					}
					Timer = 0f;
					break;
				// Moves every child of the Yandere with the given name, inactive ones included,
				// onto the student's Head while keeping its local offsets. Each one is put on the
				// Yandere character's layer and gets an OutlineScript. The child is moved, not
				// copied, so the Yandere loses it.
				case "DoStudHair":
				{
					Transform[] children = mPoseMode.PauseScreen.Yandere.GetComponentsInChildren<Transform>(true);
					for (int i = 0; i < children.Length; i++)
					{
						Transform child = children[i];
						if (child.name == Commands[2])
						{
							child.gameObject.SetActive(true);
							child.transform.SetParent(GameObject.Find(Commands[1]).GetComponent<StudentScript>().Head, worldPositionStays: false);
							child.gameObject.layer = mPoseMode.PauseScreen.Yandere.Character.layer;
							child.gameObject.AddComponent<OutlineScript>();
						}
					}
					break;
				}
				// Searches only the Yandere's Hairstyles array and stops at the first match; no
				// outline is added.
				case "DoStudHair2":
				{
					GameObject[] hairstyles = mPoseMode.PauseScreen.Yandere.Hairstyles;
					for (int i = 0; i < hairstyles.Length; i++)
					{
						GameObject hairstyle = hairstyles[i];
						try
						{
							if (hairstyle.name == Commands[2])
							{
								hairstyle.SetActive(true);
								hairstyle.transform.SetParent(GameObject.Find(Commands[1]).GetComponent<StudentScript>().Head, worldPositionStays: false);
								hairstyle.gameObject.layer = mPoseMode.PauseScreen.Yandere.Character.layer;
								break;
							}
						}
						catch
						{
						}
					}
					break;
				}
				// Reparents any active object onto a student's head and also makes it the
				// EditObject, so EditObjectLocalPosition can adjust its offset next.
				case "DoStudHair3":
					EditObject = GameObject.Find(Commands[1]);
					EditObject.transform.SetParent(GameObject.Find(Commands[2]).GetComponent<StudentScript>().Head, worldPositionStays: false);
					EditObject.gameObject.layer = mPoseMode.PauseScreen.Yandere.Character.layer;
					break;
				// Activates the delinquent group, destroys the manager's panel and the manager
				// component, and moves the group 50 units below the origin. Object.Destroy takes
				// effect after the current frame's update, so the last line can still find the
				// manager.
				case "PrepDels":
					UnityEngine.Object.FindObjectOfType<DelinquentManagerScript>().Delinquents.active = true;
					UnityEngine.Object.Destroy(UnityEngine.Object.FindObjectOfType<DelinquentManagerScript>().Panel);
					UnityEngine.Object.Destroy(UnityEngine.Object.FindObjectOfType<DelinquentManagerScript>());
					UnityEngine.Object.FindObjectOfType<DelinquentManagerScript>().Delinquents.transform.position = new Vector3(0f, -50f, 0f);
					break;
				case "DeliYanHair":
					// Moves a named object onto the Yandere's Head, keeping its local offsets, and
					// gives it the character's layer.
					GameObject.Find(Commands[1]).transform.SetParent(mPoseMode.PauseScreen.Yandere.Head, worldPositionStays: false);
					GameObject.Find(Commands[1]).layer = mPoseMode.PauseScreen.Yandere.Character.layer;
					break;
				case "DeliStudHair":
					GameObject.Find(Commands[1]).transform.SetParent(GameObject.Find(Commands[2]).GetComponent<StudentScript>().Head, worldPositionStays: false);
					break;
				case "DeliYanHairTex":
					// .material gives this renderer its own material copy, so only this object
					// changes.
					GameObject.Find(Commands[1]).GetComponent<MeshRenderer>().material.mainTexture = _tex;
					break;
				case "DeliYanHairTex2":
					GameObject.Find(Commands[1]).GetComponent<SkinnedMeshRenderer>().material.mainTexture = _tex;
					break;
				case "DoStudAccessory":
					// Commands[2] picks one of the Yandere's ClubAccessories. Commands[3]
					// activates or deactivates it, and it is moved onto the student's head.
					mPoseMode.PauseScreen.Yandere.ClubAccessories[Convert.ToInt32(Commands[2])].active = Convert.ToBoolean(Commands[3]);
					mPoseMode.PauseScreen.Yandere.ClubAccessories[Convert.ToInt32(Commands[2])].transform.SetParent(GameObject.Find(Commands[1]).GetComponent<StudentScript>().Head, worldPositionStays: false);
					mPoseMode.PauseScreen.Yandere.ClubAccessories[Convert.ToInt32(Commands[2])].gameObject.layer = mPoseMode.PauseScreen.Yandere.Character.layer;
					break;
				case "FlyCamera":
					// Moves the cinematic camera to the RPG camera's position before toggling it,
					// so the free camera starts from the current view.
					mPoseMode.PauseScreen.Yandere.CinematicCamera.transform.position = mPoseMode.PauseScreen.Yandere.RPGCamera.transform.position;
					mPoseMode.PauseScreen.Yandere.CinematicCamera.active = Convert.ToBoolean(Commands[1]);
					mPoseMode.FreeCam = Convert.ToBoolean(Commands[1]);
					break;
				// Probes PoseMode_0.png, PoseMode_1.png and so on under Photographs and writes to
				// the first free name. With files 0 to 2 present, the capture goes to
				// PoseMode_3.png. ScreenCapture saves the image at the end of the frame.
				case "ScreenShot":
				{
					int number = 0;
					while (File.Exists(Application.streamingAssetsPath + "/Photographs/PoseMode_" + number + ".png"))
					{
						number++;
					}
					ScreenCapture.CaptureScreenshot(Application.streamingAssetsPath + "/Photographs/PoseMode_" + number + ".png");
					break;
				}
				case "SpawnSpecial":
					mPoseMode.SpawnSpecial(Commands[1]);
					break;
				case "KillCharacter":
					// Marks the student as dying and dead in StudentGlobals by ID, then calls
					// BecomeRagdoll. if:Dead reads the same two flags.
					StudentGlobals.SetStudentDying(GameObject.Find(Commands[1]).GetComponent<StudentScript>().ID, value: true);
					StudentGlobals.SetStudentDead(GameObject.Find(Commands[1]).GetComponent<StudentScript>().ID, value: true);
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().BecomeRagdoll();
					break;
				case "SetLayer":
					// Takes a raw layer index. LayerToYan copies the layer of the Yandere's
					// TornadoHair instead.
					GameObject.Find(Commands[1]).layer = ReadInt(Commands[2]);
					break;
				case "LayerToYan":
					GameObject.Find(Commands[1]).layer = UnityEngine.Object.FindObjectOfType<YandereScript>().TornadoHair.layer;
					break;
				// For each descendant of Commands[1] named Commands[2], finds the same-named
				// transform under Commands[3]. The descendant is parented to it with zero local
				// position and rotation, so it follows that bone. All descendants, including
				// inactive ones, are collected before any reparenting, so moving one does not
				// change the list being walked.
				case "AttachSkinnedMeshTo":
				{
					Transform[] children = GameObject.Find(Commands[1]).GetComponentsInChildren<Transform>(true);
					for (int i = 0; i < children.Length; i++)
					{
						Transform bone = children[i];
						try
						{
							if (bone.name != Commands[2])
							{
								continue;
							}
							Transform[] targets = GameObject.Find(Commands[3]).GetComponentsInChildren<Transform>(true);
							for (int j = 0; j < targets.Length; j++)
							{
								Transform parent = targets[j];
								try
								{
									if (bone.name == parent.name)
									{
										bone.SetParent(parent, worldPositionStays: false);
										bone.localEulerAngles = Vector3.zero;
										bone.localPosition = Vector3.zero;
									}
								}
								catch
								{
								}
							}
						}
						catch
						{
						}
					}
					break;
				}
				// Same bone matching, with the Yandere's hierarchy as the target.
				case "AttachSkinnedMesh":
				{
					Transform[] children = GameObject.Find(Commands[1]).GetComponentsInChildren<Transform>(true);
					for (int i = 0; i < children.Length; i++)
					{
						Transform bone = children[i];
						try
						{
							if (bone.name != Commands[2])
							{
								continue;
							}
							Transform[] targets = UnityEngine.Object.FindObjectOfType<YandereScript>().GetComponentsInChildren<Transform>(true);
							for (int j = 0; j < targets.Length; j++)
							{
								Transform parent = targets[j];
								try
								{
									if (bone.name == parent.name)
									{
										bone.SetParent(parent, worldPositionStays: false);
										bone.localEulerAngles = Vector3.zero;
										bone.localPosition = Vector3.zero;
									}
								}
								catch
								{
								}
							}
						}
						catch
						{
						}
					}
					break;
				}
				// After attaching, the bone is renamed to Commands[2] plus its current name, and
				// its current name is Commands[2] itself. Example: a bone named 'Hips' becomes
				// 'HipsHips'. The rename also stops later targets in the inner loop from matching
				// the same bone again.
				case "AttachSkinnedMeshWithPrefix":
				{
					Transform[] children = GameObject.Find(Commands[1]).GetComponentsInChildren<Transform>(true);
					for (int i = 0; i < children.Length; i++)
					{
						Transform bone = children[i];
						try
						{
							if (bone.name != Commands[2])
							{
								continue;
							}
							Transform[] targets = UnityEngine.Object.FindObjectOfType<YandereScript>().GetComponentsInChildren<Transform>(true);
							for (int j = 0; j < targets.Length; j++)
							{
								Transform target = targets[j];
								try
								{
									if (bone.name == target.name)
									{
										bone.SetParent(target, worldPositionStays: false);
										bone.name = Commands[2] + bone.name;
										bone.localEulerAngles = Vector3.zero;
										bone.localPosition = Vector3.zero;
									}
								}
								catch
								{
								}
							}
						}
						catch
						{
						}
					}
					break;
				}
				// Copies animation clips into the named student's Animation. The sources are
				// delinquents, teachers, the Yandere, the pickpocket minigame, the loaded assets,
				// the counselor, the headmaster, student slot 0, rival pose characters, eye test
				// objects and gardening club members. Each source has its own try, so a missing
				// one is skipped. The student is looked up again with GameObject.Find for every
				// clip.
				case "CharacterAddNew":
				{
					try
					{
						DelinquentScript[] delinquents = UnityEngine.Object.FindObjectsOfType<DelinquentScript>();
						foreach (DelinquentScript delinquent in delinquents)
						{
							foreach (AnimationState state in delinquent.Character.GetComponent<Animation>())
							{
								GameObject.Find(Commands[1]).GetComponent<StudentScript>().CharacterAnimation.AddClip(state.clip, state.name);
							}
						}
					}
					catch
					{
					}
					try
					{
						StudentScript[] teachers = mPoseMode.PauseScreen.StudentManager.Teachers;
						foreach (StudentScript teacher in teachers)
						{
							try
							{
								foreach (AnimationState state in teacher.Character.GetComponent<Animation>())
								{
									GameObject.Find(Commands[1]).GetComponent<StudentScript>().CharacterAnimation.AddClip(state.clip, state.name);
								}
							}
							catch
							{
							}
						}
					}
					catch
					{
					}
					try
					{
						foreach (AnimationState state in mPoseMode.PauseScreen.Yandere.CharacterAnimation)
						{
							GameObject.Find(Commands[1]).GetComponent<StudentScript>().CharacterAnimation.AddClip(state.clip, state.name);
						}
					}
					catch
					{
					}
					try
					{
						foreach (AnimationState state in UnityEngine.Object.FindObjectOfType<PickpocketMinigameScript>().GetComponent<Animation>())
						{
							GameObject.Find(Commands[1]).GetComponent<StudentScript>().CharacterAnimation.AddClip(state.clip, state.name);
						}
					}
					catch
					{
					}
					try
					{
						foreach (AnimationState state in AssetsObj.GetComponent<Animation>())
						{
							GameObject.Find(Commands[1]).GetComponent<StudentScript>().CharacterAnimation.AddClip(state.clip, state.name);
						}
					}
					catch
					{
					}
					try
					{
						foreach (AnimationState state in NewAsset.GetComponent<Animation>())
						{
							GameObject.Find(Commands[1]).GetComponent<StudentScript>().CharacterAnimation.AddClip(state.clip, state.name);
						}
					}
					catch
					{
					}
					try
					{
						foreach (AnimationState state in UnityEngine.Object.FindObjectOfType<CounselorScript>().GetComponent<Animation>())
						{
							GameObject.Find(Commands[1]).GetComponent<StudentScript>().CharacterAnimation.AddClip(state.clip, state.name);
						}
					}
					catch
					{
					}
					try
					{
						foreach (AnimationState state in UnityEngine.Object.FindObjectOfType<HeadmasterScript>().MyAnimation)
						{
							GameObject.Find(Commands[1]).GetComponent<StudentScript>().CharacterAnimation.AddClip(state.clip, state.name);
						}
					}
					catch
					{
					}
					try
					{
						foreach (AnimationState state in mPoseMode.PauseScreen.StudentManager.Students[0].Character.GetComponent<Animation>())
						{
							GameObject.Find(Commands[1]).GetComponent<StudentScript>().CharacterAnimation.AddClip(state.clip, state.name);
						}
					}
					catch
					{
					}
					try
					{
						RivalPoseScript[] rivalPoses = UnityEngine.Object.FindObjectsOfType<RivalPoseScript>();
						for (int i = 0; i < rivalPoses.Length; i++)
						{
							foreach (AnimationState state in rivalPoses[i].Character.GetComponent<Animation>())
							{
								GameObject.Find(Commands[1]).GetComponent<StudentScript>().CharacterAnimation.AddClip(state.clip, state.name);
							}
						}
					}
					catch
					{
					}
					try
					{
						EyeTestScript[] eyeTests = UnityEngine.Object.FindObjectsOfType<EyeTestScript>();
						for (int i = 0; i < eyeTests.Length; i++)
						{
							foreach (AnimationState state in eyeTests[i].MyAnimation.GetComponent<Animation>())
							{
								GameObject.Find(Commands[1]).GetComponent<StudentScript>().CharacterAnimation.AddClip(state.clip, state.name);
							}
						}
					}
					catch
					{
					}
					try
					{
						GardeningClubMemberScript[] gardeners = UnityEngine.Object.FindObjectsOfType<GardeningClubMemberScript>();
						for (int i = 0; i < gardeners.Length; i++)
						{
							foreach (AnimationState state in gardeners[i].GetComponent<Animation>())
							{
								GameObject.Find(Commands[1]).GetComponent<StudentScript>().CharacterAnimation.AddClip(state.clip, state.name);
							}
						}
					}
					catch
					{
					}
					break;
				}
				case "CharacterReplaceAnim":
					// Student form of YanReplaceAnim: the name in Commands[2] is rebound to the
					// clip under Commands[3], and the removal happens first.
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().CharacterAnimation.RemoveClip(Commands[2]);
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().CharacterAnimation.AddClip(GameObject.Find(Commands[1]).GetComponent<StudentScript>().CharacterAnimation[Commands[3]].clip, Commands[2]);
					break;
				case "CharacterAnimationPlay":
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().CharacterAnimation.Play(Commands[2]);
					break;
				case "CharacterAnimationStop":
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().CharacterAnimation.Stop();
					break;
				case "CharacterAnimationCrossfade":
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().CharacterAnimation.CrossFade(Commands[2]);
					break;
				case "CharacterSetIdleAnim":
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().IdleAnim = Commands[2];
					break;
				case "CharacterSetWalkAnim":
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().WalkAnim = Commands[2];
					break;
				case "CharacterSetRunAnim":
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().RunAnim = Commands[2];
					break;
				case "CharacterSetAnimLoop":
				{
					AnimationState animationState = GameObject.Find(Commands[1]).GetComponent<StudentScript>().CharacterAnimation[Commands[2]];
					// Same mapping as YanSetAnimLoop: 0 gives Once, 1 gives Loop and any other
					// value gives PingPong, with ReadInt evaluated up to twice.
					animationState.wrapMode = ((ReadInt(Commands[3]) == 0) ? WrapMode.Once : ((ReadInt(Commands[3]) == 1) ? WrapMode.Loop : WrapMode.PingPong));
					break;
				}
				case "ChangeCurrentDestinationLocation":
					// Moves the Transform the student is heading to in its current Phase. This
					// moves the spot object itself, not a copy.
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().Destinations[GameObject.Find(Commands[1]).GetComponent<StudentScript>().Phase].position = new Vector3(ReadFloat(Commands[2]), ReadFloat(Commands[3]), ReadFloat(Commands[4]));
					break;
				case "ChangeCurrentDestinationRotation":
				{
					// The all-zero quaternion is only a starting value; assigning eulerAngles
					// replaces all four components.
					Quaternion rotation = new Quaternion(0f, 0f, 0f, 0f);
					rotation.eulerAngles = new Vector3(ReadFloat(Commands[2]), ReadFloat(Commands[3]), ReadFloat(Commands[4]));
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().Destinations[GameObject.Find(Commands[1]).GetComponent<StudentScript>().Phase].rotation = rotation;
					break;
				}
				case "ChangeDestinationLocation":
					// Same as the current-destination form, but with an explicit destination index
					// in Commands[2].
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().Destinations[ReadInt(Commands[2])].position = new Vector3(ReadFloat(Commands[3]), ReadFloat(Commands[4]), ReadFloat(Commands[5]));
					break;
				case "ChangeDestinationRotation":
				{
					Quaternion rotation = new Quaternion(0f, 0f, 0f, 0f);
					rotation.eulerAngles = new Vector3(ReadFloat(Commands[3]), ReadFloat(Commands[4]), ReadFloat(Commands[5]));
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().Destinations[ReadInt(Commands[2])].rotation = rotation;
					break;
				}
				case "CharacterGetDestinations":
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().GetDestinations();
					break;
				case "RefExistingAnimationStop":
				{
					// Stops the first Animation component, then every Animation on the object. The
					// first try lets the command continue when the object has none. A failed
					// GameObject.Find on the next lookup still throws and skips the line.
					try
					{
						GameObject.Find(Commands[1]).GetComponent<Animation>().Stop();
					}
					catch
					{
					}
					Animation[] animations = GameObject.Find(Commands[1]).GetComponents<Animation>();
					foreach (Animation objectAnimation in animations)
					{
						try
						{
							objectAnimation.Stop();
						}
						catch
						{
						}
					}
					break;
				}
				case "RefExistingAnimationPlay":
					GameObject.Find(Commands[1]).GetComponent<Animation>().Play(Commands[2]);
					break;
				case "RefExistingAnimationCrossfade":
					GameObject.Find(Commands[1]).GetComponent<Animation>().CrossFade(Commands[2]);
					break;
				// Reads PoseMode/Poses/<name>.txt and applies each line to a bone under
				// EditObjectRef[0]. The bone name is the text before the line's first '/'.
				// PoseLinesLoaded ends as the number of lines applied. If a line throws, the count
				// stops at the lines done so far and the rest are skipped.
				case "RefLoadPose":
				{
					mPoseMode.EditObjectRef[0] = GameObject.Find(Commands[1]);
					PoseLinesLoaded = 0u;
					foreach (string line in File.ReadAllLines(Application.streamingAssetsPath + "/PoseMode/Poses/" + Commands[2] + ".txt"))
					{
						mPoseMode.LoadTransform(line, mPoseMode.FindBone(mPoseMode.EditObjectRef[0], line.Split('/')[0]), mPoseMode.GUITransform);
						PoseLinesLoaded++;
					}
					break;
				}
				case "RefOldEditSystem":
					// Adds a kg_OldEditScript bound to the pose mod and records the object's name
					// as EditAddedCurrent. RefStatic later sets that script's Static flag.
					GameObject.Find(Commands[1]).AddComponent<kg_OldEditScript>().PoseMode = mPoseMode;
					mPoseMode.EditAddedCurrent = GameObject.Find(Commands[1]).name;
					break;
				case "RefStatic":
					GameObject.Find(Commands[1]).GetComponent<kg_OldEditScript>().Static = Convert.ToBoolean(Commands[2]);
					break;
				case "UILabelText":
					GameObject.Find(Commands[1]).GetComponent<UILabel>().text = Commands[2];
					break;
				case "SetClothing":
					mPoseMode.SetClothing(GameObject.Find(Commands[1]).GetComponent<StudentScript>(), ReadInt(Commands[2]));
					break;
				case "SetUniform":
					mPoseMode.SetUniform(GameObject.Find(Commands[1]).GetComponent<StudentScript>(), ReadInt(Commands[2]));
					break;
				case "HairColor":
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().Cosmetic.HairRenderer.material.color = new Color(ReadFloat(Commands[2]), ReadFloat(Commands[3]), ReadFloat(Commands[4]));
					break;
				case "HairStyle":
					mPoseMode.EditCharacter = GameObject.Find(Commands[1]).GetComponent<StudentScript>();
					// Makes the student the pose mod's EditCharacter, then hands it to StudentHair
					// with a hairstyle index that must be a plain integer.
					mPoseMode.StudentHair(mPoseMode.EditCharacter, Convert.ToInt32(Commands[2]));
					break;
				case "SetAccessory":
					// SetAccessory acts on the pose mod's EditCharacter and Accessory index, so
					// both are set before the call.
					mPoseMode.EditCharacter = GameObject.Find(Commands[1]).GetComponent<StudentScript>();
					mPoseMode.Accessory = ReadInt(Commands[2]);
					mPoseMode.SetAccessory(Convert.ToBoolean(Commands[3]));
					break;
				case "RightEyeColor":
					// Eye colors use Convert.ToSingle directly, so '?' random values are not
					// accepted here, unlike HairColor.
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().Cosmetic.RightEyeRenderer.material.color = new Color(Convert.ToSingle(Commands[2]), Convert.ToSingle(Commands[3]), Convert.ToSingle(Commands[4]));
					break;
				case "LeftEyeColor":
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().Cosmetic.LeftEyeRenderer.material.color = new Color(Convert.ToSingle(Commands[2]), Convert.ToSingle(Commands[3]), Convert.ToSingle(Commands[4]));
					break;
				case "Teacher":
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().Teacher = Convert.ToBoolean(Commands[2]);
					break;
				case "InEvent":
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().InEvent = Convert.ToBoolean(Commands[2]);
					break;
				// For a student still before Phase 2, calls ShoeRemoval.Start and PutOnShoes. It
				// then forces Phase to 2 and points both CurrentDestination and the pathfinding
				// target at Destinations[2]. A student already at Phase 2 or later is left alone.
				case "ChangeShoes":
				{
					Stud = GameObject.Find(Commands[1]).GetComponent<StudentScript>();
					if (Stud.Phase < 2)
					{
						Stud.ShoeRemoval.Start();
						Stud.ShoeRemoval.PutOnShoes();
						Stud.Phase = 2;
						Stud.CurrentDestination = Stud.Destinations[2];
						Stud.Pathfinding.target = Stud.Destinations[2];
					}
					break;
				}
				// Runs the same two ShoeRemoval calls, but only for a student not marked Indoors,
				// and leaves its schedule unchanged.
				case "ChangeShoes2":
				{
					Stud = GameObject.Find(Commands[1]).GetComponent<StudentScript>();
					if (!Stud.Indoors)
					{
						Stud.ShoeRemoval.Start();
						Stud.ShoeRemoval.PutOnShoes();
					}
					break;
				}
				case "RendererColor":
					GameObject.Find(Commands[1]).GetComponent<Renderer>().material.color = new Color(ReadFloat(Commands[2]), ReadFloat(Commands[3]), ReadFloat(Commands[4]));
					break;
				case "MeshColor":
					GameObject.Find(Commands[1]).GetComponent<MeshRenderer>().material.color = new Color(ReadFloat(Commands[2]), ReadFloat(Commands[3]), ReadFloat(Commands[4]));
					break;
				case "SkinnedMeshColor":
					GameObject.Find(Commands[1]).GetComponent<SkinnedMeshRenderer>().material.color = new Color(ReadFloat(Commands[2]), ReadFloat(Commands[3]), ReadFloat(Commands[4]));
					break;
				// Recolors every material of every MeshRenderer on each descendant named
				// Commands[2], inactive ones included. ChildSkinnedMeshColor stops after the first
				// matching descendant.
				case "ChildMeshColor":
				{
					Transform[] children = GameObject.Find(Commands[1]).GetComponentsInChildren<Transform>(true);
					foreach (Transform child in children)
					{
						try
						{
							if (child.gameObject.name != Commands[2])
							{
								continue;
							}
							MeshRenderer[] renderers = child.gameObject.GetComponents<MeshRenderer>();
							foreach (MeshRenderer meshRenderer in renderers)
							{
								Material[] materials = meshRenderer.materials;
								foreach (Material material in materials)
								{
									try
									{
										material.color = new Color(ReadFloat(Commands[3]), ReadFloat(Commands[4]), ReadFloat(Commands[5]));
									}
									catch
									{
									}
								}
							}
						}
						catch
						{
						}
					}
					break;
				}
				case "ChildSkinnedMeshColor":
				{
					Transform[] children = GameObject.Find(Commands[1]).GetComponentsInChildren<Transform>(true);
					foreach (Transform child in children)
					{
						try
						{
							if (child.gameObject.name == Commands[2])
							{
								child.gameObject.GetComponent<SkinnedMeshRenderer>().material.color = new Color(ReadFloat(Commands[3]), ReadFloat(Commands[4]), ReadFloat(Commands[5]));
								break;
							}
						}
						catch
						{
						}
					}
					break;
				}
				case "PhoneIconEnabled":
				{
					// Color is a struct, so it is copied, its alpha is set to 0.5 and it is
					// written back. UpdateSelection is called afterwards.
					Color iconColor = mPoseMode.PauseScreen.Yandere.PauseScreen.PhoneIcons[Convert.ToInt32(Commands[1])].color;
					iconColor.a = 0.5f;
					mPoseMode.PauseScreen.Yandere.PauseScreen.PhoneIcons[Convert.ToInt32(Commands[1])].color = iconColor;
					mPoseMode.PauseScreen.Yandere.PauseScreen.UpdateSelection();
					break;
				}
				case "PlayerPrefString":
					// The values written here are the ones that if:ppInt, ppFloat, ppString and
					// switch read back. PlayerPrefDeleteAll clears every stored key, including
					// SchoolAtmosphere and the skill grades.
					PlayerPrefs.SetString(Commands[1], Commands[2]);
					break;
				case "PlayerPrefFloat":
					PlayerPrefs.SetFloat(Commands[1], ReadFloat(Commands[2]));
					break;
				case "PlayerPrefInt":
					PlayerPrefs.SetInt(Commands[1], ReadInt(Commands[2]));
					break;
				case "PlayerPrefDeleteAll":
					PlayerPrefs.DeleteAll();
					break;
				case "Duplicate":
				{
					// Instantiate keeps the original's position and rotation. The copy is renamed
					// so GameObject.Find can tell it apart.
					GameObject duplicate = UnityEngine.Object.Instantiate(GameObject.Find(Commands[1]));
					duplicate.name = Commands[2];
					break;
				}
				case "Duplicate2":
				{
					// Rotation is given as raw quaternion components x, y, z, w, and the new name
					// is field 9.
					GameObject duplicate = UnityEngine.Object.Instantiate(GameObject.Find(Commands[1]), new Vector3(ReadFloat(Commands[2]), ReadFloat(Commands[3]), ReadFloat(Commands[4])), new Quaternion(ReadFloat(Commands[5]), ReadFloat(Commands[6]), ReadFloat(Commands[7]), ReadFloat(Commands[8])));
					duplicate.name = Commands[9];
					break;
				}
				// Copies the first descendant with the name. The copy is created without a parent.
				case "DuplicateChild":
				{
					Transform[] children = GameObject.Find(Commands[1]).GetComponentsInChildren<Transform>(true);
					foreach (Transform child in children)
					{
						if (child.gameObject.name == Commands[2])
						{
							GameObject duplicate = UnityEngine.Object.Instantiate(child.gameObject);
							duplicate.name = Commands[3];
							break;
						}
					}
					break;
				}
				case "Activate":
					GameObject.Find(Commands[1]).SetActive(Convert.ToBoolean(Commands[2]));
					break;
				// GetComponentsInChildren(true) includes inactive descendants, so this can switch
				// on objects GameObject.Find cannot see. ActivateChild changes the first match and
				// ActivateChildAll changes every match.
				case "ActivateChild":
				{
					Transform[] children = GameObject.Find(Commands[1]).GetComponentsInChildren<Transform>(true);
					foreach (Transform child in children)
					{
						if (child.name == Commands[2])
						{
							child.gameObject.SetActive(Convert.ToBoolean(Commands[3]));
							break;
						}
					}
					break;
				}
				case "ActivateChildAll":
				{
					Transform[] children = GameObject.Find(Commands[1]).GetComponentsInChildren<Transform>(true);
					foreach (Transform child in children)
					{
						if (child.name == Commands[2])
						{
							child.gameObject.SetActive(Convert.ToBoolean(Commands[3]));
						}
					}
					break;
				}
				// Appends to hairs.txt without clearing it first, so each run adds the whole list
				// again.
				case "ListHairs":
				{
					for (int i = 0; i < mPoseMode.PauseScreen.Yandere.Hairstyles.Length; i++)
					{
						try
						{
							File.AppendAllText(Application.streamingAssetsPath + "/hairs.txt", mPoseMode.PauseScreen.Yandere.Hairstyles[i].name + "\r\n");
						}
						catch
						{
						}
					}
					break;
				}
				// Copies the first Yandere hairstyle with the given name, activates the copy and
				// puts it on the student's head using the hairstyle's local offsets. The Yandere
				// keeps the original. HairFromYanTo2 also names the copy.
				case "HairFromYanTo":
				{
					for (int i = 0; i < mPoseMode.PauseScreen.Yandere.Hairstyles.Length; i++)
					{
						try
						{
							if (mPoseMode.PauseScreen.Yandere.Hairstyles[i].name == Commands[2])
							{
								GameObject hair = UnityEngine.Object.Instantiate(mPoseMode.PauseScreen.Yandere.Hairstyles[i]);
								hair.active = true;
								hair.transform.SetParent(GameObject.Find(Commands[1]).GetComponent<StudentScript>().Head, worldPositionStays: false);
								break;
							}
						}
						catch
						{
						}
					}
					break;
				}
				case "HairFromYanTo2":
				{
					for (int i = 0; i < mPoseMode.PauseScreen.Yandere.Hairstyles.Length; i++)
					{
						try
						{
							if (mPoseMode.PauseScreen.Yandere.Hairstyles[i].name == Commands[2])
							{
								GameObject hair = UnityEngine.Object.Instantiate(mPoseMode.PauseScreen.Yandere.Hairstyles[i]);
								hair.active = true;
								hair.name = Commands[3];
								hair.transform.SetParent(GameObject.Find(Commands[1]).GetComponent<StudentScript>().Head, worldPositionStays: false);
								break;
							}
						}
						catch
						{
						}
					}
					break;
				}
				// Copies a named object from the StudentChan template onto the Yandere's head. The
				// StudentKun template is searched only when nothing in StudentChan matched. The
				// copy takes the Yandere object's layer.
				case "HairToYan":
				{
					bool found = false;
					Transform[] chanChildren = UnityEngine.Object.FindObjectOfType<StudentManagerScript>().StudentChan.GetComponentsInChildren<Transform>(true);
					for (int i = 0; i < chanChildren.Length; i++)
					{
						Transform child = chanChildren[i];
						try
						{
							if (child.name == Commands[1])
							{
								GameObject hair = UnityEngine.Object.Instantiate(child.gameObject);
								hair.active = true;
								hair.transform.SetParent(mPoseMode.PauseScreen.Yandere.Head, worldPositionStays: false);
								hair.layer = mPoseMode.PauseScreen.Yandere.gameObject.layer;
								found = true;
								break;
							}
						}
						catch
						{
						}
					}
					if (!found)
					{
						Transform[] kunChildren = UnityEngine.Object.FindObjectOfType<StudentManagerScript>().StudentKun.GetComponentsInChildren<Transform>(true);
						for (int i = 0; i < kunChildren.Length; i++)
						{
							Transform child = kunChildren[i];
							try
							{
								if (child.name == Commands[1])
								{
									GameObject hair = UnityEngine.Object.Instantiate(child.gameObject);
									hair.active = true;
									hair.transform.SetParent(mPoseMode.PauseScreen.Yandere.Head, worldPositionStays: false);
									hair.layer = mPoseMode.PauseScreen.Yandere.gameObject.layer;
									break;
								}
							}
							catch
							{
							}
						}
					}
					break;
				}
				case "HairToYan2":
				{
					bool found = false;
					Transform[] chanChildren = UnityEngine.Object.FindObjectOfType<StudentManagerScript>().StudentChan.GetComponentsInChildren<Transform>(true);
					for (int i = 0; i < chanChildren.Length; i++)
					{
						Transform child = chanChildren[i];
						try
						{
							if (child.name == Commands[1])
							{
								GameObject hair = UnityEngine.Object.Instantiate(child.gameObject);
								hair.SetActive(true);
								hair.name = Commands[2];
								// HairToYan2 also names the copy and makes it EditObjectRef[0], so
								// RefPosition2 and RefRotation2 can place it afterwards.
								mPoseMode.EditObjectRef[0] = hair;
								hair.transform.SetParent(mPoseMode.PauseScreen.Yandere.Head, worldPositionStays: false);
								hair.layer = mPoseMode.PauseScreen.Yandere.gameObject.layer;
								found = true;
								break;
							}
						}
						catch
						{
						}
					}
					if (!found)
					{
						Transform[] kunChildren = UnityEngine.Object.FindObjectOfType<StudentManagerScript>().StudentKun.GetComponentsInChildren<Transform>(true);
						for (int i = 0; i < kunChildren.Length; i++)
						{
							Transform child = kunChildren[i];
							try
							{
								if (child.name == Commands[1])
								{
									GameObject hair = UnityEngine.Object.Instantiate(child.gameObject);
									hair.SetActive(true);
									hair.name = Commands[2];
									mPoseMode.EditObjectRef[0] = hair;
									hair.transform.SetParent(mPoseMode.PauseScreen.Yandere.Head, worldPositionStays: false);
									hair.layer = mPoseMode.PauseScreen.Yandere.gameObject.layer;
									break;
								}
							}
							catch
							{
							}
						}
					}
					break;
				}
				case "RenameRef":
					GameObject.Find(Commands[1]).name = Commands[2];
					break;
				case "RenameRefChild":
				{
					Transform[] children = GameObject.Find(Commands[1]).GetComponentsInChildren<Transform>(true);
					foreach (Transform child in children)
					{
						if (child.gameObject.name == Commands[2])
						{
							child.gameObject.name = Commands[3];
							break;
						}
					}
					break;
				}
				case "FirstPerson1":
					UnityEngine.Object.FindObjectOfType<RPG_Camera>().enabled = false;
					break;
				// Disables the RPG camera controller and parents the main camera to the Yandere's
				// head, 0.15 units forward in local space. FirstPerson1 only does the disabling.
				case "FirstPerson":
					UnityEngine.Object.FindObjectOfType<RPG_Camera>().enabled = false;
					Camera.main.transform.SetParent(mPoseMode.PauseScreen.Yandere.Head, worldPositionStays: false);
					Camera.main.transform.localPosition = new Vector3(0f, 0f, 0.15f);
					Camera.main.transform.rotation = new Quaternion(0f, 0f, 0f, 0f);
					Camera.main.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
					break;
				case "PlayAsBoy":
					mPoseMode.PlayAsYandereKun();
					break;
				// SetParent with one argument keeps the world pose, so the object stays where it
				// is under its new parent.
				case "Attach":
					GameObject.Find(Commands[1]).transform.SetParent(GameObject.Find(Commands[2]).transform);
					break;
				// Zeroes the local offset before reparenting. With Commands[3] true the world pose
				// is kept, so the object stays at its old parent's origin. With false it lands on
				// the new parent's origin.
				case "Attach2":
				{
					Transform child = GameObject.Find(Commands[1]).transform;
					child.localPosition = Vector3.zero;
					child.localEulerAngles = Vector3.zero;
					child.SetParent(GameObject.Find(Commands[2]).transform, Convert.ToBoolean(Commands[3]));
					break;
				}
				case "Attach3":
					GameObject.Find(Commands[1]).transform.SetParent(GameObject.Find(Commands[2]).transform, Convert.ToBoolean(Commands[3]));
					break;
				// Zeroes the offset after reparenting, so the object always lands on the new
				// parent's origin, whatever Commands[3] says.
				case "Attach4":
				{
					GameObject child = GameObject.Find(Commands[1]);
					child.transform.SetParent(GameObject.Find(Commands[2]).transform, Convert.ToBoolean(Commands[3]));
					child.transform.localPosition = Vector3.zero;
					child.transform.localEulerAngles = Vector3.zero;
					break;
				}
				// DeAttach and UnAttach are identical: both detach the object to the scene root
				// and keep its world pose.
				case "DeAttach":
					GameObject.Find(Commands[1]).transform.SetParent(null, worldPositionStays: true);
					break;
				case "UnAttach":
					GameObject.Find(Commands[1]).transform.SetParent(null, worldPositionStays: true);
					break;
				// Adds a kg_Key to the Yandere carrying the lower-cased key name, the cutscene to
				// run and the once flag. Each Key line adds another component.
				case "Key":
				{
					kg_Key key = mPoseMode.PauseScreen.Yandere.gameObject.AddComponent<kg_Key>();
					key.Key = Commands[1].ToLower();
					key.Cutscene = Commands[2];
					key.Once = Convert.ToBoolean(Commands[3]);
					break;
				}
				// The bounds themselves go through ReadInt, so a '?' here draws from the previous
				// range.
				case "IntRange":
					IntRangeMin = ReadInt(Commands[1]);
					IntRangeMax = ReadInt(Commands[2]);
					break;
				case "FloatRange":
					FloatRangeMin = ReadFloat(Commands[1]);
					FloatRangeMax = ReadFloat(Commands[2]);
					break;
				// In SchoolScene the kg_GuiImage is added to the Yandere's object; otherwise it
				// goes on the pose mod's object. The rectangle comes from Commands[2] to
				// Commands[5].
				case "DisplayImage":
					if (Application.loadedLevelName == "SchoolScene")
					{
						mPoseMode.PauseScreen.Yandere.gameObject.AddComponent<kg_GuiImage>().DisplayImage(Commands[1], new Rect(ReadFloat(Commands[2]), ReadFloat(Commands[3]), ReadFloat(Commands[4]), ReadFloat(Commands[5])), Commands[6]);
					}
					else
					{
						mPoseMode.gameObject.AddComponent<kg_GuiImage>().DisplayImage(Commands[1], new Rect(ReadFloat(Commands[2]), ReadFloat(Commands[3]), ReadFloat(Commands[4]), ReadFloat(Commands[5])), Commands[6]);
					}
					break;
				case "SetImageSize":
					// x and y are taken as given, while width and height are both fractions of
					// Screen.width. Example: on a 1920-pixel-wide screen, 0.5 and 0.25 give a 960
					// by 480 rectangle.
					ImageRect = new Rect(ReadFloat(Commands[1]), ReadFloat(Commands[2]), Screen.width * ReadFloat(Commands[3]), Screen.width * ReadFloat(Commands[4]));
					break;
				case "DisplayImageFromSize":
					if (Application.loadedLevelName == "SchoolScene")
					{
						mPoseMode.PauseScreen.Yandere.gameObject.AddComponent<kg_GuiImage>().DisplayImage(Commands[1], ImageRect, Commands[2]);
					}
					else
					{
						mPoseMode.gameObject.AddComponent<kg_GuiImage>().DisplayImage(Commands[1], ImageRect, Commands[2]);
					}
					break;
				case "DisplayImage.Change":
				{
					// Changes every image whose ID matches, not just the first.
					kg_GuiImage[] images = UnityEngine.Object.FindObjectsOfType<kg_GuiImage>();
					for (int i = 0; i < images.Length; i++)
					{
						kg_GuiImage image = images[i];
						if (image.ID == Commands[1])
						{
							image.ChangeImage(Commands[2]);
						}
					}
					break;
				}
				case "RemoveDisplayedImage":
				{
					kg_GuiImage[] images = UnityEngine.Object.FindObjectsOfType<kg_GuiImage>();
					for (int i = 0; i < images.Length; i++)
					{
						kg_GuiImage image = images[i];
						if (image.ID == Commands[1])
						{
							// Removal clears the image, hides it and disables the component, but
							// leaves the component on its object.
							image.Image = null;
							image.Show = false;
							image.enabled = false;
						}
					}
					break;
				}
				case "DecTimeScale":
					// Time.timeScale also scales the deltaTime that Wait and the timed moves add.
					// After TimeScale:0.5, a Wait:1 lasts two real seconds, and at 0 those lines
					// never finish.
					Time.timeScale -= ReadFloat(Commands[1]);
					break;
				case "TimeScale":
					Time.timeScale = ReadFloat(Commands[1]);
					break;
				case "AtTimeStartEvent":
					// Adds a kg_CustomEvent to the Yandere and hands it the time value and the
					// string argument.
					mPoseMode.PauseScreen.Yandere.gameObject.AddComponent<kg_CustomEvent>().StartEvent(ReadFloat(Commands[1]), Commands[2]);
					break;
				case "IgnoreCol":
				{
					// Disables collisions between the first Collider on Commands[1] and every
					// active collider named Commands[2].
					Collider[] colliders = UnityEngine.Object.FindObjectsOfType<Collider>();
					foreach (Collider collider in colliders)
					{
						if (collider.name == Commands[2])
						{
							Physics.IgnoreCollision(collider, GameObject.Find(Commands[1]).GetComponent<Collider>());
						}
					}
					break;
				}
				case "SaveScene":
					mPoseMode.SaveScene(Commands[1]);
					break;
				case "LoadScene":
					mPoseMode.LoadScene(Commands[1]);
					break;
				case "LoadLevel2":
					Application.LoadLevel(ReadInt(Commands[1]));
					break;
				// The argument 'Final' starts a kg_ component on the Yandere instead of loading a
				// scene. Any other name sets LevelRestarted on the pose mod before
				// Application.LoadLevel.
				case "LoadLevel":
					if (Commands[1] == "Final")
					{
						mPoseMode.PauseScreen.Yandere.gameObject.AddComponent<kg_>().StartUp();
					}
					else
					{
						mPoseMode.LevelRestarted = true;
						Application.LoadLevel(Commands[1]);
					}
					break;
				case "LockDoorAt":
				{
					DoorScript[] doors = UnityEngine.Object.FindObjectsOfType<DoorScript>();
					for (int i = 0; i < doors.Length; i++)
					{
						DoorScript door = doors[i];
						// Same three-decimal position match as ObjPosition; every door at that
						// point is locked.
						if (!(ReadFloat(door.transform.position.x.ToString("0.000")) != ReadFloat(Commands[1]) || ReadFloat(door.transform.position.y.ToString("0.000")) != ReadFloat(Commands[2]) || ReadFloat(door.transform.position.z.ToString("0.000")) != ReadFloat(Commands[3])))
						{
							door.LockDoor();
						}
					}
					break;
				}
				case "OpenDoorAt":
				{
					DoorScript[] doors = UnityEngine.Object.FindObjectsOfType<DoorScript>();
					for (int i = 0; i < doors.Length; i++)
					{
						DoorScript door = doors[i];
						if (!(ReadFloat(door.transform.position.x.ToString("0.000")) != ReadFloat(Commands[1]) || ReadFloat(door.transform.position.y.ToString("0.000")) != ReadFloat(Commands[2]) || ReadFloat(door.transform.position.z.ToString("0.000")) != ReadFloat(Commands[3])))
						{
							// Student slot 1 is assigned as the door's Student before OpenDoor is
							// called.
							door.Student = mPoseMode.PauseScreen.StudentManager.Students[1];
							door.OpenDoor();
						}
					}
					break;
				}
				case "RemoveDebugMenu":
					UnityEngine.Object.Destroy(UnityEngine.Object.FindObjectOfType<DebugMenuScript>());
					break;
				case "RemoveEastereggMenu":
					UnityEngine.Object.Destroy(mPoseMode.PauseScreen.Yandere.EasterEggMenu);
					break;
				case "EnablePoseModMenu":
					mPoseMode.PoseMenuEnabled = Convert.ToBoolean(Commands[1]);
					break;
				case "ShoulderCam":
				{
					DebugMenuScript debugMenu = UnityEngine.Object.FindObjectOfType<DebugMenuScript>();
					// Toggles the flag rather than setting it, so two ShoulderCam lines return to
					// the starting view.
					debugMenu.Zoom.OverShoulder = !debugMenu.Zoom.OverShoulder;
					break;
				}
				case "Grayscale.desaturation":
					mPoseMode.PauseScreen.Yandere.SelectGrayscale.desaturation = Convert.ToSingle(Commands[1]);
					break;
				case "Grayscale.tolerance":
					mPoseMode.PauseScreen.Yandere.SelectGrayscale.tolerance = Convert.ToSingle(Commands[1]);
					break;
				case "Grayscale.sensitivity":
					mPoseMode.PauseScreen.Yandere.SelectGrayscale.sensitivity = Convert.ToSingle(Commands[1]);
					break;
				case "Grayscale.filterColor":
					mPoseMode.PauseScreen.Yandere.SelectGrayscale.filterColor = new Color(Convert.ToSingle(Commands[1]), Convert.ToSingle(Commands[2]), Convert.ToSingle(Commands[3]), Convert.ToSingle(Commands[4]));
					break;
				case "Camera.blur":
					// These four camera commands edit the third Vignetting component on the main
					// camera. With fewer than three such components, the index throws and the line
					// is skipped.
					Camera.main.GetComponents<Vignetting>()[2].blur = Convert.ToSingle(Commands[1]);
					break;
				case "Camera.blurSpread":
					Camera.main.GetComponents<Vignetting>()[2].blurSpread = Convert.ToSingle(Commands[1]);
					break;
				case "Camera.chromaticAberration":
					Camera.main.GetComponents<Vignetting>()[2].chromaticAberration = Convert.ToSingle(Commands[1]);
					break;
				case "Camera.intensity":
					Camera.main.GetComponents<Vignetting>()[2].intensity = Convert.ToSingle(Commands[1]);
					break;
				// True sets fixed values: blur 6, chromatic aberration 29.5, intensity 5 and blur
				// spread 1.3. False zeroes all four and also swaps the skybox to the Yandere's
				// SlenderSkybox.
				case "FadeScreen":
					if (Convert.ToBoolean(Commands[1]))
					{
						Camera.main.GetComponents<Vignetting>()[2].blur = 6f;
						Camera.main.GetComponents<Vignetting>()[2].chromaticAberration = 29.5f;
						Camera.main.GetComponents<Vignetting>()[2].intensity = 5f;
						Camera.main.GetComponents<Vignetting>()[2].blurSpread = 1.3f;
					}
					else
					{
						RenderSettings.skybox = mPoseMode.PauseScreen.Yandere.SlenderSkybox;
						Camera.main.GetComponents<Vignetting>()[2].blur = 0f;
						Camera.main.GetComponents<Vignetting>()[2].chromaticAberration = 0f;
						Camera.main.GetComponents<Vignetting>()[2].intensity = 0f;
						Camera.main.GetComponents<Vignetting>()[2].blurSpread = 0f;
					}
					break;
				case "RainySky":
					RenderSettings.skybox = mPoseMode.PauseScreen.Yandere.SlenderSkybox;
					break;
				case "PlaySound":
					mPoseMode.PlaySound(Commands[1], GameObject.Find(Commands[2]).transform.position);
					break;
				case "PlaySound2":
					mPoseMode.PlaySound(Commands[1], new Vector3(ReadFloat(Commands[2]), ReadFloat(Commands[3]), ReadFloat(Commands[4])));
					break;
				case "PlaySound3":
					mPoseMode.PlaySound(Commands[1], Convert.ToBoolean(Commands[2]), GameObject.Find(Commands[3]), ReadFloat(Commands[4]));
					break;
				case "PlaySound4":
					mPoseMode.PlaySound(Commands[1], Convert.ToBoolean(Commands[2]), GameObject.Find(Commands[3]), Convert.ToSingle(Commands[4]), Convert.ToSingle(Commands[5]));
					break;
				case "PlaySound5":
					// Plays the clip Commands[3] units above the named object. That object becomes
					// CompareObject only if none is set yet, whereas SubtitleDistanceScaleObject
					// replaces it every time.
					mPoseMode.PlayClip(Commands[1], GameObject.Find(Commands[2]).transform.position + Vector3.up * ReadFloat(Commands[3]), Convert.ToBoolean(Commands[4]), Convert.ToBoolean(Commands[5]));
					if (mPoseMode.CompareObject == null)
					{
						mPoseMode.CompareObject = GameObject.Find(Commands[2]);
					}
					break;
				case "OpenWWW":
					www = new WWW("file:///" + Application.streamingAssetsPath + "/" + Commands[1]);
					break;
				case "WaitForWWW.MMM":
					// Blocks inside this frame until the request has finished, so the game does
					// not draw until it completes.
					while (!www.isDone)
					{
					}
					break;
				case "DisposeWWW":
					www.Dispose();
					break;
				case "AddToThing.AudioSource":
					audioSource = GameObject.Find(Commands[1]).AddComponent<AudioSource>();
					break;
				case "AudioSource.pitch":
					audioSource.pitch = ReadFloat(Commands[1]);
					break;
				case "AudioSource.volume":
					audioSource.volume = ReadFloat(Commands[1]);
					break;
				case "AudioSource.loop":
					audioSource.loop = Convert.ToBoolean(Commands[1]);
					break;
				case "AudioSource.time":
					audioSource.time = ReadFloat(Commands[1]);
					break;
				case "AudioSource.clip.ToWWW":
					// GetAudioClip reads the downloaded data, so the request needs to be finished,
					// which WaitForWWW.MMM ensures.
					audioSource.clip = www.GetAudioClip();
					break;
				case "AudioSource.Play":
					audioSource.Play();
					break;
				case "AudioSource.Stop":
					audioSource.Stop();
					break;
				case "Memory.Monitor":
					if (Commands[1] == "AudioSource")
					{
						// Only the target 'AudioSource' is recognized. It attaches a
						// kg_SoundMonitor to this object, watching the current audioSource.
						base.gameObject.AddComponent<kg_SoundMonitor>().MonitorSound(audioSource);
					}
					break;
				case "SubtitleClean":
					// Subtitle text cannot contain ':' because the line is split on colons;
					// anything after the first colon in the text is dropped.
					mPoseMode.Subtitle.text = string.Empty;
					break;
				case "SubtitleText":
					mPoseMode.Subtitle.text = Commands[1];
					break;
				case "SubtitleColor":
					mPoseMode.Subtitle.color = new Color(ReadFloat(Commands[1]), ReadFloat(Commands[2]), ReadFloat(Commands[3]), ReadFloat(Commands[4]));
					break;
				case "SubtitleSize":
					mPoseMode.Subtitle.transform.localScale = new Vector3(ReadFloat(Commands[1]), ReadFloat(Commands[2]), ReadFloat(Commands[3]));
					break;
				case "SubtitlePosition":
					mPoseMode.Subtitle.transform.localPosition = new Vector3(ReadFloat(Commands[1]), ReadFloat(Commands[2]), ReadFloat(Commands[3]));
					break;
				case "Subtitle2Clean":
					mPoseMode.Subtitle2.text = string.Empty;
					break;
				case "Subtitle2Text":
					mPoseMode.Subtitle2.text = Commands[1];
					break;
				case "Subtitle2Color":
					mPoseMode.Subtitle2.color = new Color(ReadFloat(Commands[1]), ReadFloat(Commands[2]), ReadFloat(Commands[3]), ReadFloat(Commands[4]));
					break;
				case "Subtitle2Size":
					mPoseMode.Subtitle2.transform.localScale = new Vector3(ReadFloat(Commands[1]), ReadFloat(Commands[2]), ReadFloat(Commands[3]));
					break;
				case "Subtitle2Position":
					mPoseMode.Subtitle2.transform.localPosition = new Vector3(ReadFloat(Commands[1]), ReadFloat(Commands[2]), ReadFloat(Commands[3]));
					break;
				case "RestartDay":
					mPoseMode.LevelRestarted = true;
					// Reloads the active scene by name after setting LevelRestarted on the pose
					// mod.
					Application.LoadLevel(Application.loadedLevelName);
					break;
				case "CloseMenu":
					mPoseMode.CloseMenu();
					break;
				case "OpenMenu":
					mPoseMode.OpenMenu();
					break;
				case "StartCutscene":
					mPoseMode.StartCutscene(Commands[1], Convert.ToBoolean(Commands[2]));
					break;
				case "EditObject":
					EditObject = GameObject.Find(Commands[1]);
					break;
				case "PostProcessing.Profile":
				{
					// Opens the bundle, takes the named profile and assigns it to the first
					// PostProcessingBehaviour found. The bundle is unloaded with false, so the
					// profile stays alive. This uses a local bundle and leaves the shared bundle
					// field alone.
					AssetBundle assetBundle = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/" + Commands[1]);
					UnityEngine.PostProcessing.PostProcessingProfile profile = assetBundle.LoadAsset<UnityEngine.PostProcessing.PostProcessingProfile>(Commands[2]);
					UnityEngine.Object.FindObjectOfType<UnityEngine.PostProcessing.PostProcessingBehaviour>().profile = profile;
					assetBundle.Unload(unloadAllLoadedObjects: false);
					break;
				}
				// Scans from the top for a line that is exactly 'label:Name' or 'lbl:Name', sets
				// CurrentCommand to its index and returns without the usual advance. On the next
				// frame the label line itself runs as an unknown command and advances. If no label
				// matches, the counter ends at FileLines.Length and the next Update ends the
				// cutscene. Example: with the lines Wait:1, label:loop, Sanity:50, jmp:loop, the
				// jump goes back to index 1.
				case "jmp":
					CurrentCommand = 0u;
					foreach (string line in FileLines)
					{
						if (line == "label:" + Commands[1] || line == "lbl:" + Commands[1])
						{
							break;
						}
						CurrentCommand++;
					}
					return;
				// Skips ahead by the integer preference named in Commands[1], capped by
				// Commands[2]. If the stored value exceeds the cap the cap is added, otherwise the
				// stored value, and the usual +1 follows. Example: with the preference at 2,
				// switch:Route:5 moves 2 + 1 = 3 lines, skipping the next two. A negative stored
				// value makes Convert.ToUInt32 throw, so the line just advances by one.
				case "switch":
					if (PlayerPrefs.GetInt(Commands[1]) > ReadInt(Commands[2]))
					{
						CurrentCommand += Convert.ToUInt32(Commands[2]);
					}
					else
					{
						CurrentCommand += Convert.ToUInt32(PlayerPrefs.GetInt(Commands[1]));
					}
					break;
				// When a condition holds, CurrentCommand is increased by one, and the shared
				// advance adds another, so the line right after the if is skipped. That line
				// therefore runs only when the condition is false. A jmp placed there acts as
				// 'jump unless'. Unknown condition names skip nothing.
				case "if":
					if (Commands[1] == "YanIdle")
					{
						if (mPoseMode.PauseScreen.Yandere.CharacterAnimation.IsPlaying(mPoseMode.PauseScreen.Yandere.IdleAnim))
						{
							CurrentCommand++;
						}
					}
					else if (Commands[1] == "Atmosphere")
					{
						// Compares against the stored SchoolAtmosphere preference with a strict
						// greater-than.
						if (PlayerPrefs.GetFloat("SchoolAtmosphere") > ReadFloat(Commands[2]))
						{
							CurrentCommand++;
						}
					}
					else if (Commands[1] == "Sanity")
					{
						if (mPoseMode.PauseScreen.Yandere.Sanity > ReadFloat(Commands[2]))
						{
							CurrentCommand++;
						}
					}
					else if (Commands[1] == "YanNearPoint")
					{
						if (Vector3.Distance(mPoseMode.PauseScreen.Yandere.transform.position, new Vector3(ReadFloat(Commands[2]), ReadFloat(Commands[3]), ReadFloat(Commands[4]))) < ReadFloat(Commands[5]))
						{
							CurrentCommand++;
						}
					}
					else if (Commands[1] == "YanNearEditObject")
					{
						// YanNearEditObject, EditObjectNearPoint and EditObjectNearOtherObject
						// need EditObject to be set. Otherwise the null access throws and the line
						// advances without skipping.
						if (Vector3.Distance(mPoseMode.PauseScreen.Yandere.transform.position, EditObject.transform.position) < ReadFloat(Commands[2]))
						{
							CurrentCommand++;
						}
					}
					else if (Commands[1] == "EditObjectNearPoint")
					{
						if (Vector3.Distance(EditObject.transform.position, new Vector3(ReadFloat(Commands[2]), ReadFloat(Commands[3]), ReadFloat(Commands[4]))) < ReadFloat(Commands[5]))
						{
							CurrentCommand++;
						}
					}
					else if (Commands[1] == "EditObjectNearOtherObject")
					{
						if (Vector3.Distance(EditObject.transform.position, GameObject.Find(Commands[2]).transform.position) < ReadFloat(Commands[3]))
						{
							CurrentCommand++;
						}
					}
					else if (Commands[1] == "ObjectNearOtherObject")
					{
						if (Vector3.Distance(GameObject.Find(Commands[2]).transform.position, GameObject.Find(Commands[3]).transform.position) < ReadFloat(Commands[4]))
						{
							CurrentCommand++;
						}
					}
					else if (Commands[1] == "ppInt")
					{
						// ppInt, ppFloat and ppString skip on equality, and pInt, pFloat and
						// pString skip on inequality. Missing keys read as 0, 0.0 or an empty
						// string.
						if (ReadInt(Commands[3]) == PlayerPrefs.GetInt(Commands[2]))
						{
							CurrentCommand++;
						}
					}
					else if (Commands[1] == "ppFloat")
					{
						if (ReadFloat(Commands[3]) == PlayerPrefs.GetFloat(Commands[2]))
						{
							CurrentCommand++;
						}
					}
					else if (Commands[1] == "ppString")
					{
						if (Commands[3] == PlayerPrefs.GetString(Commands[2]))
						{
							CurrentCommand++;
						}
					}
					else if (Commands[1] == "pInt")
					{
						if (ReadInt(Commands[3]) != PlayerPrefs.GetInt(Commands[2]))
						{
							CurrentCommand++;
						}
					}
					else if (Commands[1] == "pFloat")
					{
						if (ReadFloat(Commands[3]) != PlayerPrefs.GetFloat(Commands[2]))
						{
							CurrentCommand++;
						}
					}
					else if (Commands[1] == "pString")
					{
						if (Commands[3] != PlayerPrefs.GetString(Commands[2]))
						{
							CurrentCommand++;
						}
					}
					else if (Commands[1] == "Time")
					{
						// Inclusive range: the skip happens when HourTime lies between Commands[2]
						// and Commands[3], both ends included.
						if (mPoseMode.PauseScreen.Yandere.Police.Clock.HourTime >= ReadFloat(Commands[2]) && mPoseMode.PauseScreen.Yandere.Police.Clock.HourTime <= ReadFloat(Commands[3]))
						{
							CurrentCommand++;
						}
					}
					else if (Commands[1] == "Dead")
					{
						// Takes the expected flag first, then the object name. The skip happens
						// when the dead flag equals the expected value or, failing that, when the
						// dying flag does. Example: if:Dead:true:Name skips for a student who is
						// dying but not yet dead. A missing object or StudentScript skips nothing.
						GameObject target = GameObject.Find(Commands[3]);
						if (target != null)
						{
							StudentScript student = target.GetComponent<StudentScript>();
							if (student != null)
							{
								bool dead = StudentGlobals.GetStudentDead(student.ID);
								if (dead == Convert.ToBoolean(Commands[2]))
								{
									CurrentCommand++;
								}
								else
								{
									dead = StudentGlobals.GetStudentDying(student.ID);
									if (dead == Convert.ToBoolean(Commands[2]))
									{
										CurrentCommand++;
									}
								}
							}
						}
					}
					else if (Commands[1] == "Exists")
					{
						// Skips the next line when the object is not found, so that line runs only
						// if the object exists.
						GameObject target = GameObject.Find(Commands[2]);
						if (target == null)
						{
							CurrentCommand++;
						}
					}
					else if (Commands[1] == "ObjectNearPoint")
					{
						if (Vector3.Distance(GameObject.Find(Commands[2]).transform.position, new Vector3(ReadFloat(Commands[3]), ReadFloat(Commands[4]), ReadFloat(Commands[5]))) < ReadFloat(Commands[6]))
						{
							CurrentCommand++;
						}
					}
					else if (Commands[1] == "PromptPressed")
					{
						// Skips when the prompt's first circle has a fill amount of exactly 0.
						// Prompt.ResetFillAmount sets it back to 1.
						if (GameObject.Find(Commands[2]).GetComponent<PromptScript>().Circle[0].fillAmount == 0f)
						{
							CurrentCommand++;
						}
					}
					else if (Commands[1] == "StudReputationIsAbove")
					{
						// StudReputationIsAbove and StudReputationIsUnder both include the bound
						// itself.
						if (GameObject.Find(Commands[2]).GetComponent<StudentScript>().Reputation.Reputation >= ReadInt(Commands[3]))
						{
							CurrentCommand++;
						}
					}
					else if (Commands[1] == "StudReputationIsUnder")
					{
						if (GameObject.Find(Commands[2]).GetComponent<StudentScript>().Reputation.Reputation <= ReadInt(Commands[3]))
						{
							CurrentCommand++;
						}
					}
					else if (Commands[1] == "Weapon")
					{
						// Skips when the Yandere's weapon at the given index is active in the
						// hierarchy.
						if (mPoseMode.Yan.Weapon[ReadInt(Commands[2])].gameObject.activeInHierarchy)
						{
							CurrentCommand++;
						}
					}
					else if (Commands[1] == "Weight")
					{
						if (mPoseMode.Yan.HeavyWeight)
						{
							CurrentCommand++;
						}
					}
					else if (Commands[1] == "Weekday")
					{
						// Accepts a capitalized name, a lower-case name, or 1 to 5 for Monday to
						// Friday. Only one weekday can match, so the counter moves at most once.
						if ((Commands[2] == "Monday" || Commands[2] == "monday" || Commands[2] == "1") && DateGlobals.Weekday == DayOfWeek.Monday)
						{
							CurrentCommand++;
						}
						if ((Commands[2] == "Tuesday" || Commands[2] == "tuesday" || Commands[2] == "2") && DateGlobals.Weekday == DayOfWeek.Tuesday)
						{
							CurrentCommand++;
						}
						if ((Commands[2] == "Wednesday" || Commands[2] == "wednesday" || Commands[2] == "3") && DateGlobals.Weekday == DayOfWeek.Wednesday)
						{
							CurrentCommand++;
						}
						if ((Commands[2] == "Thursday" || Commands[2] == "thursday" || Commands[2] == "4") && DateGlobals.Weekday == DayOfWeek.Thursday)
						{
							CurrentCommand++;
						}
						if ((Commands[2] == "Friday" || Commands[2] == "friday" || Commands[2] == "5") && DateGlobals.Weekday == DayOfWeek.Friday)
						{
							CurrentCommand++;
						}
					}
					else if (Commands[1] == "Key")
					{
						// Input.GetKeyDown is true only in the frame the key went down, so the
						// skip needs the press to land in the same frame this line runs.
						if (Input.GetKeyDown(Commands[2]))
						{
							CurrentCommand++;
						}
					}
					else if (Commands[1] == "Skills")
					{
						// Compares the stored grade for equality. ModifySkills writes the same
						// preference keys.
						if (Commands[2] == "BiologyLevel")
						{
							if (PlayerPrefs.GetInt("BiologyGrade") == ReadInt(Commands[3]))
							{
								CurrentCommand++;
							}
						}
						else if (Commands[2] == "ChemistryLevel")
						{
							if (PlayerPrefs.GetInt("ChemistryGrade") == ReadInt(Commands[3]))
							{
								CurrentCommand++;
							}
						}
						else if (Commands[2] == "LanguageLevel")
						{
							if (PlayerPrefs.GetInt("LanguageGrade") == ReadInt(Commands[3]))
							{
								CurrentCommand++;
							}
						}
						else if (Commands[2] == "PhysicalLevel")
						{
							if (PlayerPrefs.GetInt("PhysicalGrade") == ReadInt(Commands[3]))
							{
								CurrentCommand++;
							}
						}
						else if (Commands[2] == "PsychologyLevel")
						{
							if (PlayerPrefs.GetInt("PsychologyGrade") == ReadInt(Commands[3]))
							{
								CurrentCommand++;
							}
						}
					}
					break;
				case "Colorfy2":
					break;
				case "Colorfy1":
					break;
				case "Shape":
					if (Commands[1] == "Yan" || Commands[1] == "YandereChan")
					{
						// 'Yan' or 'YandereChan' targets the Yandere's renderer; any other name is
						// looked up as a student. Commands[2] is the blend shape index and
						// Commands[3] its weight.
						mPoseMode.Yan.MyRenderer.SetBlendShapeWeight(ReadInt(Commands[2]), ReadFloat(Commands[3]));
					}
					else
					{
						StudentScript student = GameObject.Find(Commands[1]).GetComponent<StudentScript>();
						student.MyRenderer.SetBlendShapeWeight(ReadInt(Commands[2]), ReadFloat(Commands[3]));
					}
					break;
				// Loads assembly file Commands[1] from PoseMode/Plugins, finds type Commands[2]
				// and calls method Commands[3] with no target. The whole raw script line is passed
				// as the only argument, so a plugin can read any extra fields itself. Errors are
				// appended to the pose mod's ErrorMessage only when the EnableCutscenePluginDebug
				// preference is 1.
				case "InvokeMethodEx":
					try
					{
						Type type = Assembly.LoadFile(Application.streamingAssetsPath + "/PoseMode/Plugins/" + Commands[1]).GetType(Commands[2]);
						type.InvokeMember(Commands[3], BindingFlags.InvokeMethod, null, null, new object[] { FileLines[CurrentCommand] });
					}
					catch (Exception ex)
					{
						if (PlayerPrefs.GetInt("EnableCutscenePluginDebug") == 1)
						{
							mPoseMode.ErrorMessage = mPoseMode.ErrorMessage + ex.ToString() + "\n";
						}
					}
					break;
				case "EnableGameObject":
				{
					// Resources.FindObjectsOfTypeAll also returns inactive objects, which
					// GameObject.Find cannot reach, so this can switch objects back on. Every
					// object with the name is changed.
					GameObject[] objects = Resources.FindObjectsOfTypeAll<GameObject>();
					foreach (GameObject obj in objects)
					{
						if (obj.name == Commands[1])
						{
							obj.SetActive(Convert.ToBoolean(Commands[2]));
						}
					}
					break;
				}
				case "EnableGameObjectComponents":
				{
					// Sets the enabled state of every MonoBehaviour on the object and its active
					// descendants, including components that are currently disabled.
					MonoBehaviour[] behaviours = GameObject.Find(Commands[1]).GetComponentsInChildren<MonoBehaviour>();
					for (int i = 0; i < behaviours.Length; i++)
					{
						behaviours[i].enabled = Convert.ToBoolean(Commands[2]);
					}
					break;
				}
				case "PromptLabelText":
					// Five leading spaces are prefixed to the label text.
					GameObject.Find(Commands[1]).GetComponent<PromptScript>().Label[Convert.ToInt32(Commands[2])].text = "     " + Commands[3];
					break;
				case "PromptLabelColor":
					GameObject.Find(Commands[1]).GetComponent<PromptScript>().Label[Convert.ToInt32(Commands[2])].color = new Color(ReadFloat(Commands[3]), ReadFloat(Commands[4]), ReadFloat(Commands[5]));
					break;
				case "Pathfinding.Enabled":
					// One flag sets canMove, canSearch and Routine together.
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().Pathfinding.canMove = Convert.ToBoolean(Commands[2]);
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().Pathfinding.canSearch = Convert.ToBoolean(Commands[2]);
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().Routine = Convert.ToBoolean(Commands[2]);
					break;
				case "DisableStudentPrompt":
					// Hides the prompt before disabling it. EnableStudentPrompt only enables it
					// again.
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().Prompt.Hide();
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().Prompt.enabled = false;
					break;
				case "EnableStudentPrompt":
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().Prompt.enabled = true;
					break;
				case "ChangeMaterialShader.ThroughFind":
					// Renderer.materials hands out per-renderer copies, so only this object's
					// material at that index gets the shader found by name.
					GameObject.Find(Commands[1]).GetComponent<Renderer>().materials[ReadInt(Commands[2])].shader = Shader.Find(Commands[3]);
					break;
				case "ChangeMaterialShader.ThroughRenderer":
					GameObject.Find(Commands[1]).GetComponent<Renderer>().materials[ReadInt(Commands[2])].shader = GameObject.Find(Commands[3]).GetComponent<Renderer>().materials[ReadInt(Commands[4])].shader;
					break;
				case "YanEmptyHands":
					mPoseMode.Yan.EmptyHands();
					break;
				case "ModelAttacher":
				{
					// Adds the component, then looks it up with GetComponent, which returns the
					// first ModelAttacher on the object. The object is both the owner and the
					// Attachment, and Commands[2] supplies the pelvis root.
					GameObject.Find(Commands[1]).AddComponent<ModelAttacher>().enabled = true;
					ModelAttacher attacher = GameObject.Find(Commands[1]).GetComponent<ModelAttacher>();
					attacher.Attachment = GameObject.Find(Commands[1]);
					attacher.PelvisRoot = GameObject.Find(Commands[2]).transform;
					attacher.Attach(true);
					break;
				}
				case "SpawnStudent":
					// The name is written into the JSON student record before SpawnStudent runs
					// for the same ID. The prompt of that slot in Students is enabled afterwards.
					UnityEngine.Object.FindObjectOfType<StudentManagerScript>().JSON.Students[ReadInt(Commands[1])].Name = Commands[2];
					UnityEngine.Object.FindObjectOfType<StudentManagerScript>().SpawnID = ReadInt(Commands[1]);
					UnityEngine.Object.FindObjectOfType<StudentManagerScript>().SpawnStudent(ReadInt(Commands[1]));
					UnityEngine.Object.FindObjectOfType<StudentManagerScript>().Students[ReadInt(Commands[1])].Prompt.enabled = true;
					break;
				case "Private":
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().Private = Convert.ToBoolean(Commands[2]);
					break;
				case "CanTalk":
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().CanTalk = Convert.ToBoolean(Commands[2]);
					break;
				case "ChangeDestinationName":
					// GetDestinations is called after editing the schedule block, as in
					// CharacterGetDestinations; ChangeActionName follows the same order.
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().ScheduleBlocks[ReadInt(Commands[2])].destination = Commands[3];
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().GetDestinations();
					break;
				case "ChangeActionName":
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().ScheduleBlocks[ReadInt(Commands[2])].action = Commands[3];
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().GetDestinations();
					break;
				case "CharacterAddAnimations":
				{
					// Loads every AnimationClip from a StreamingAssets bundle, marks each one
					// legacy and looping, and adds it to the student's Animation under its clip
					// name. The legacy flag is set because the Animation component only plays
					// legacy clips. The shared bundle field is reused and unloaded with false, so
					// the clips survive.
					Animation characterAnimation = GameObject.Find(Commands[2]).GetComponent<StudentScript>().CharacterAnimation;
					bundle = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/" + Commands[1]);
					AnimationClip[] clips = bundle.LoadAllAssets<AnimationClip>();
					for (int i = 0; i < clips.Length; i++)
					{
						AnimationClip animationClip = clips[i];
						animationClip.legacy = true;
						animationClip.wrapMode = WrapMode.Loop;
						characterAnimation.AddClip(animationClip, animationClip.name);
					}
					bundle.Unload(unloadAllLoadedObjects: false);
					break;
				}
				case "StudentBlush":
					// Sets _BlendAmount on material slot 2 of the cosmetic renderer; the value is
					// passed through unchecked.
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().Cosmetic.MyRenderer.materials[2].SetFloat("_BlendAmount", ReadFloat(Commands[2]));
					break;
				case "CharacterSetRelaxAnim":
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().RelaxAnim = Commands[2];
					break;
				case "CharacterSetPatrolAnim":
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().PatrolAnim = Commands[2];
					break;
				case "CharacterSetSitAnim":
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().SitAnim = Commands[2];
					break;
				case "Pushable":
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().Pushable = Convert.ToBoolean(Commands[2]);
					break;
				case "Drownable":
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().Drownable = Convert.ToBoolean(Commands[2]);
					break;
				case "EnableRigidbody":
					// Turns gravity on and kinematic off on an existing Rigidbody. AddRigidbody
					// adds a fresh one with Unity's defaults.
					GameObject.Find(Commands[1]).GetComponent<Rigidbody>().useGravity = true;
					GameObject.Find(Commands[1]).GetComponent<Rigidbody>().isKinematic = false;
					break;
				case "AddRigidbody":
					GameObject.Find(Commands[1]).AddComponent<Rigidbody>();
					break;
				case "SubtitleDistanceScaleObject":
					mPoseMode.CompareObject = GameObject.Find(Commands[1]);
					break;
				case "StopSpying":
					GameObject.Find(Commands[1]).GetComponent<SpyScript>().End();
					break;
				case "Physics.Damping":
					// These commands edit DynamicBone fields on the named object. Physics.Add
					// creates a DynamicBone rooted at that object.
					GameObject.Find(Commands[1]).GetComponent<DynamicBone>().m_Damping = ReadFloat(Commands[2]);
					break;
				case "Physics.Elasticity":
					GameObject.Find(Commands[1]).GetComponent<DynamicBone>().m_Elasticity = ReadFloat(Commands[2]);
					break;
				case "Physics.Inert":
					GameObject.Find(Commands[1]).GetComponent<DynamicBone>().m_Inert = ReadFloat(Commands[2]);
					break;
				case "Physics.Gravity":
					GameObject.Find(Commands[1]).GetComponent<DynamicBone>().m_Gravity = new Vector3(ReadFloat(Commands[2]), ReadFloat(Commands[3]), ReadFloat(Commands[4]));
					break;
				case "Physics.enabled":
					GameObject.Find(Commands[1]).GetComponent<DynamicBone>().enabled = Convert.ToBoolean(Commands[2]);
					break;
				case "JiggleBone.Add":
					GameObject.Find(Commands[1]).AddComponent<JiggleBone>();
					break;
				case "JiggleBone.Damping":
					GameObject.Find(Commands[1]).GetComponent<JiggleBone>().bDamping = ReadFloat(Commands[2]);
					break;
				case "JiggleBone.Mass":
					GameObject.Find(Commands[1]).GetComponent<JiggleBone>().bMass = ReadFloat(Commands[2]);
					break;
				case "JiggleBone.Gravity":
					GameObject.Find(Commands[1]).GetComponent<JiggleBone>().bGravity = ReadFloat(Commands[2]);
					break;
				case "JiggleBone.TargetDistance":
					GameObject.Find(Commands[1]).GetComponent<JiggleBone>().targetDistance = ReadFloat(Commands[2]);
					break;
				case "JiggleBone.enabled":
					GameObject.Find(Commands[1]).GetComponent<JiggleBone>().enabled = Convert.ToBoolean(Commands[2]);
					break;
				case "ObjectAnimationPlay":
					GameObject.Find(Commands[1]).GetComponent<Animation>().Play(Commands[2]);
					break;
				case "ObjectAnimationCrossfade":
					GameObject.Find(Commands[1]).GetComponent<Animation>().CrossFade(Commands[2]);
					break;
				case "Destroy":
					UnityEngine.Object.Destroy(GameObject.Find(Commands[1]));
					break;
				case "ListAllObjectAnims":
				{
					// Has 400 slots and no inner try. More states than that throws, and no file is
					// written. The file is named after the object.
					string[] names = new string[400];
					int count = 0;
					foreach (AnimationState animationState in GameObject.Find(Commands[1]).GetComponent<Animation>())
					{
						names[count] = animationState.name;
						count++;
					}
					File.WriteAllLines(Application.streamingAssetsPath + "/" + GameObject.Find(Commands[1]).name + " Animations.txt", names);
					break;
				}
				case "YanPathsu":
				{
					// Hands control of the Yandere to an AIPath. The character controller and
					// YandereScript are disabled, an existing AIPath is reused or a new one added,
					// and its destination is set. YanContwol turns both back on and destroys the
					// AIPath.
					mPoseMode.Yan = UnityEngine.Object.FindObjectOfType<YandereScript>();
					mPoseMode.Yan.MyController.enabled = false;
					mPoseMode.Yan.enabled = false;
					Pathfinding.AIPath path = mPoseMode.Yan.gameObject.GetComponent<Pathfinding.AIPath>() ?? mPoseMode.Yan.gameObject.AddComponent<Pathfinding.AIPath>();
					path.destination = new Vector3(ReadFloat(Commands[1]), ReadFloat(Commands[2]), ReadFloat(Commands[3]));
					break;
				}
				case "YanContwol":
				{
					mPoseMode.Yan = UnityEngine.Object.FindObjectOfType<YandereScript>();
					mPoseMode.Yan.MyController.enabled = true;
					mPoseMode.Yan.enabled = true;
					Pathfinding.AIPath path = mPoseMode.Yan.gameObject.GetComponent<Pathfinding.AIPath>();
					if (path != null)
					{
						UnityEngine.Object.Destroy(path);
					}
					break;
				}
				case "PlayVideo":
				{
					// Finds the camera object under either name and adds a VideoPlayer that draws
					// on the camera's near plane at half alpha, starts at frame 100 and plays
					// once. Each call adds another VideoPlayer. StopVideo stops and destroys only
					// the first one GetComponent returns.
					GameObject cameraObject = GameObject.Find("MainCamera") ?? GameObject.Find("Main Camera");
					UnityEngine.Video.VideoPlayer videoPlayer = cameraObject.AddComponent<UnityEngine.Video.VideoPlayer>();
					videoPlayer.playOnAwake = false;
					videoPlayer.renderMode = UnityEngine.Video.VideoRenderMode.CameraNearPlane;
					videoPlayer.targetCameraAlpha = 0.5f;
					videoPlayer.url = Application.streamingAssetsPath + "/PoseMode/Videos/" + Commands[1];
					videoPlayer.frame = 100L;
					videoPlayer.isLooping = false;
					if (videoPlayer.url != null)
					{
						videoPlayer.Play();
					}
					break;
				}
				case "PlayVideo2":
				{
					// Same as PlayVideo but without the alpha, start frame and looping settings,
					// so the VideoPlayer defaults apply.
					GameObject cameraObject = GameObject.Find("MainCamera") ?? GameObject.Find("Main Camera");
					UnityEngine.Video.VideoPlayer videoPlayer = cameraObject.AddComponent<UnityEngine.Video.VideoPlayer>();
					videoPlayer.playOnAwake = false;
					videoPlayer.renderMode = UnityEngine.Video.VideoRenderMode.CameraNearPlane;
					videoPlayer.url = Application.streamingAssetsPath + "/PoseMode/Videos/" + Commands[1];
					if (videoPlayer.url != null)
					{
						videoPlayer.Play();
					}
					break;
				}
				case "StopVideo":
				{
					GameObject cameraObject = GameObject.Find("MainCamera") ?? GameObject.Find("Main Camera");
					UnityEngine.Video.VideoPlayer videoPlayer = cameraObject.GetComponent<UnityEngine.Video.VideoPlayer>();
					videoPlayer.Stop();
					UnityEngine.Object.Destroy(videoPlayer);
					break;
				}
				case "Pathfinding.SetTargetToSpot":
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().Pathfinding.target = GameObject.Find(Commands[2]).transform;
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().CurrentDestination = GameObject.Find(Commands[2]).transform;
					break;
				case "ChangeScheduleDestinationTarget":
				{
					// Creates a new unnamed spot object at the given position and Euler rotation
					// and stores it as the student's destination at index Commands[2]. Each call
					// creates another object.
					GameObject spot = new GameObject();
					spot.transform.position = new Vector3(ReadFloat(Commands[3]), ReadFloat(Commands[4]), ReadFloat(Commands[5]));
					spot.transform.eulerAngles = new Vector3(ReadFloat(Commands[6]), ReadFloat(Commands[7]), ReadFloat(Commands[8]));
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().Destinations[ReadInt(Commands[2])] = spot.transform;
					break;
				}
				case "ChangeDestinationTargetToObject":
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().Destinations[ReadInt(Commands[2])] = GameObject.Find(Commands[3]).transform;
					break;
				case "Pathfinding.SetTarget":
				{
					// Routine is turned off before the new spot is assigned.
					// Pathfinding.ReturnToRoutine turns it back on and retargets
					// Destinations[Phase].
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().Routine = false;
					GameObject spot = new GameObject();
					spot.transform.position = new Vector3(ReadFloat(Commands[2]), ReadFloat(Commands[3]), ReadFloat(Commands[4]));
					spot.transform.eulerAngles = new Vector3(ReadFloat(Commands[5]), ReadFloat(Commands[6]), ReadFloat(Commands[7]));
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().Pathfinding.target = spot.transform;
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().CurrentDestination = spot.transform;
					break;
				}
				case "Pathfinding.ReturnToRoutine":
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().Routine = true;
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().Pathfinding.target = GameObject.Find(Commands[1]).GetComponent<StudentScript>().Destinations[GameObject.Find(Commands[1]).GetComponent<StudentScript>().Phase];
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().CurrentDestination = GameObject.Find(Commands[1]).GetComponent<StudentScript>().Destinations[GameObject.Find(Commands[1]).GetComponent<StudentScript>().Phase];
					break;
				case "ChangeShaderFloat.ThroughFind":
					GameObject.Find(Commands[1]).GetComponent<Renderer>().materials[ReadInt(Commands[2])].SetFloat(Commands[3], ReadFloat(Commands[4]));
					break;
				case "ChangeShaderInt.ThroughFind":
					// The integer from ReadInt is sent through SetFloat, converting implicitly to
					// float.
					GameObject.Find(Commands[1]).GetComponent<Renderer>().materials[ReadInt(Commands[2])].SetFloat(Commands[3], ReadInt(Commands[4]));
					break;
				case "DestroyYanPantys":
					UnityEngine.Object.Destroy(UnityEngine.Object.FindObjectOfType<YandereScript>().PantyAttacher.newRenderer);
					break;
				case "YanVisible2":
					// Clearing sharedMesh leaves the Yandere's renderer with no mesh, so the body
					// is not drawn. EmptyStudentMesh does the same to a student.
					UnityEngine.Object.FindObjectOfType<YandereScript>().MyRenderer.sharedMesh = null;
					break;
				case "EmptyStudentMesh":
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().MyRenderer.sharedMesh = null;
					break;
				case "DecReputation":
					// DecReputation and SetStudentReputation change Reputation directly.
					// ReputationPenalty further down lowers PendingRep instead.
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().Reputation.Reputation -= ReadFloat(Commands[2]);
					break;
				case "SetStudentReputation":
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().Reputation.Reputation = ReadFloat(Commands[2]);
					break;
				case "SetStudentName":
					// These commands edit the JSON student records by ID; already spawned students
					// are not rebuilt here.
					UnityEngine.Object.FindObjectOfType<JsonScript>().Students[ReadInt(Commands[1])].Name = Commands[2];
					break;
				case "SetStudentSeat":
					UnityEngine.Object.FindObjectOfType<JsonScript>().Students[ReadInt(Commands[1])].Seat = ReadInt(Commands[2]);
					break;
				case "SetStudentClass":
					UnityEngine.Object.FindObjectOfType<JsonScript>().Students[ReadInt(Commands[1])].Class = ReadInt(Commands[2]);
					break;
				case "SetStudentStrength":
					UnityEngine.Object.FindObjectOfType<JsonScript>().Students[ReadInt(Commands[1])].Strength = ReadInt(Commands[2]);
					break;
				case "RendererColor2":
					GameObject.Find(Commands[1]).GetComponent<Renderer>().materials[ReadInt(Commands[2])].color = new Color(ReadFloat(Commands[3]), ReadFloat(Commands[4]), ReadFloat(Commands[5]));
					break;
				case "Gravity.Set":
					Physics.gravity = new Vector3(ReadFloat(Commands[1]), ReadFloat(Commands[2]), ReadFloat(Commands[3]));
					break;
				case "Gravity.Reset":
					// Reset uses exactly -10 on y. ZeroGravity leaves a small pull of -0.01
					// instead of zero.
					Physics.gravity = new Vector3(0f, -10f, 0f);
					break;
				case "Gravity.ZeroGravity":
					Physics.gravity = new Vector3(0f, -0.01f, 0f);
					break;
				case "RiggedAccessoryAttacher":
				{
					// The attacher component is created disabled and only enabled after root,
					// accessory and materials are assigned. In between, the first descendants of
					// the root named LeftBreastRENAMED and RightBreastRENAMED get their plain
					// names back.
					GameObject attacherObject = new GameObject();
					attacherObject.AddComponent<RiggedAccessoryAttacher2>().enabled = false;
					Transform[] children = GameObject.Find(Commands[1]).GetComponentsInChildren<Transform>(true);
					foreach (Transform child in children)
					{
						if (child.gameObject.name != "LeftBreastRENAMED")
						{
							continue;
						}
						child.gameObject.name = "LeftBreast";
						break;
					}
					children = GameObject.Find(Commands[1]).GetComponentsInChildren<Transform>(true);
					foreach (Transform child in children)
					{
						if (child.gameObject.name == "RightBreastRENAMED")
						{
							child.gameObject.name = "RightBreast";
							break;
						}
					}
					attacherObject.GetComponent<RiggedAccessoryAttacher2>().root = GameObject.Find(Commands[1]);
					attacherObject.GetComponent<RiggedAccessoryAttacher2>().accessory = GameObject.Find(Commands[2]);
					attacherObject.GetComponent<RiggedAccessoryAttacher2>().accessoryMaterials = GameObject.Find(Commands[3]).GetComponent<Renderer>().materials;
					attacherObject.GetComponent<RiggedAccessoryAttacher2>().enabled = true;
					break;
				}
				case "SmoothRotation3":
				{
					Transform moved = GameObject.Find(Commands[1]).transform;
					Quaternion target = Quaternion.Euler(ReadFloat(Commands[2]), ReadFloat(Commands[3]), ReadFloat(Commands[4]));
					// Each frame slerps toward the Euler target by deltaTime times the speed in
					// Commands[5] and returns without advancing. Once within 0.1 degrees it snaps
					// to the target and the script moves on. Example: speed 5 at 60 frames per
					// second closes about a twelfth of the remaining angle each frame.
					moved.rotation = Quaternion.Slerp(moved.rotation, target, Time.deltaTime * ReadFloat(Commands[5]));
					if (Quaternion.Angle(moved.rotation, target) < 0.1f)
					{
						moved.rotation = target;
						break;
					}
					return;
				}
				case "SmoothPosition":
				{
					Transform moved = GameObject.Find(Commands[1]).transform;
					Vector3 target = new Vector3(ReadFloat(Commands[2]), ReadFloat(Commands[3]), ReadFloat(Commands[4]));
					// Same pattern with Vector3.Lerp, finishing within 0.001 units. A speed of 0
					// never finishes. When speed times deltaTime reaches 1 or more, Lerp clamps
					// and lands on the target at once.
					moved.position = Vector3.Lerp(moved.position, target, Time.deltaTime * ReadFloat(Commands[5]));
					if (Vector3.Distance(moved.position, target) < 0.001f)
					{
						moved.position = target;
						break;
					}
					return;
				}
				case "FirstPersonCam":
				{
					// Searches through Resources so that an inactive FirstPersonCamera object can
					// be found and switched on.
					GameObject[] objects = Resources.FindObjectsOfTypeAll<GameObject>();
					foreach (GameObject obj in objects)
					{
						if (obj.name == "FirstPersonCamera")
						{
							obj.SetActive(Convert.ToBoolean(Commands[1]));
						}
					}
					break;
				}
				case "ChangeScheduleDestinationTargetToSpot":
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().Destinations[ReadInt(Commands[2])] = GameObject.Find(Commands[3]).transform;
					break;
				case "AddDestinationSpot":
				{
					// Creates a named spot that ChangeScheduleDestinationTargetToSpot or
					// Pathfinding.SetTargetToSpot can then find by name.
					GameObject spot = new GameObject(Commands[1]);
					spot.transform.position = new Vector3(ReadFloat(Commands[2]), ReadFloat(Commands[3]), ReadFloat(Commands[4]));
					spot.transform.eulerAngles = new Vector3(ReadFloat(Commands[5]), ReadFloat(Commands[6]), ReadFloat(Commands[7]));
					break;
				}
				case "CharacterSetCameraReactionAnim":
					// Fills CameraAnims slots 1 to 3 and leaves slot 0 untouched;
					// CharacterSetSocializeAnim does the same for SocialAnims.
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().CameraAnims[1] = Commands[2];
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().CameraAnims[2] = Commands[3];
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().CameraAnims[3] = Commands[4];
					break;
				case "CharacterSetSocializeAnim":
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().SocialAnims[1] = Commands[2];
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().SocialAnims[2] = Commands[3];
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().SocialAnims[3] = Commands[4];
					break;
				case "CharacterSetShoveAnim":
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().ShoveAnim = Commands[2];
					break;
				case "StudentSetFollowTarget":
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().FollowTarget = GameObject.Find(Commands[2]).GetComponent<StudentScript>();
					break;
				case "CharacterSetBrokenSitAnim":
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().BrokenSitAnim = Commands[2];
					break;
				case "CharacterSetBrokenAnim":
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().BrokenAnim = Commands[2];
					break;
				case "CharacterSetBrokenWalkAnim":
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().BrokenWalkAnim = Commands[2];
					break;
				case "CharacterSetBulliedIdleAnim":
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().BulliedIdleAnim = Commands[2];
					break;
				case "CharacterSetBulliedWalkAnim":
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().BulliedWalkAnim = Commands[2];
					break;
				case "CharacterSetPesonality":
					// Only the exact strings 0 to 15 map to personas; anything else leaves the
					// persona unchanged.
					if (Commands[2] == "0")
					{
						GameObject.Find(Commands[1]).GetComponent<StudentScript>().Persona = PersonaType.Generic;
					}
					else if (Commands[2] == "1")
					{
						GameObject.Find(Commands[1]).GetComponent<StudentScript>().Persona = PersonaType.Heroic;
					}
					else if (Commands[2] == "2")
					{
						GameObject.Find(Commands[1]).GetComponent<StudentScript>().Persona = PersonaType.Dangerous;
					}
					else if (Commands[2] == "3")
					{
						GameObject.Find(Commands[1]).GetComponent<StudentScript>().Persona = PersonaType.Dumb_1;
					}
					else if (Commands[2] == "4")
					{
						GameObject.Find(Commands[1]).GetComponent<StudentScript>().Persona = PersonaType.Dumb_2;
					}
					else if (Commands[2] == "5")
					{
						GameObject.Find(Commands[1]).GetComponent<StudentScript>().Persona = PersonaType.Coward;
					}
					else if (Commands[2] == "6")
					{
						GameObject.Find(Commands[1]).GetComponent<StudentScript>().Persona = PersonaType.Evil;
					}
					else if (Commands[2] == "7")
					{
						GameObject.Find(Commands[1]).GetComponent<StudentScript>().Persona = PersonaType.Tough;
					}
					else if (Commands[2] == "8")
					{
						GameObject.Find(Commands[1]).GetComponent<StudentScript>().Persona = PersonaType.Spineless;
					}
					else if (Commands[2] == "9")
					{
						GameObject.Find(Commands[1]).GetComponent<StudentScript>().Persona = PersonaType.Violent;
					}
					else if (Commands[2] == "10")
					{
						GameObject.Find(Commands[1]).GetComponent<StudentScript>().Persona = PersonaType.Social;
					}
					else if (Commands[2] == "11")
					{
						GameObject.Find(Commands[1]).GetComponent<StudentScript>().Persona = PersonaType.Spiteful;
					}
					else if (Commands[2] == "12")
					{
						GameObject.Find(Commands[1]).GetComponent<StudentScript>().Persona = PersonaType.Lewd;
					}
					else if (Commands[2] == "13")
					{
						GameObject.Find(Commands[1]).GetComponent<StudentScript>().Persona = PersonaType.Naive;
					}
					else if (Commands[2] == "14")
					{
						GameObject.Find(Commands[1]).GetComponent<StudentScript>().Persona = PersonaType.Flashy;
					}
					else if (Commands[2] == "15")
					{
						GameObject.Find(Commands[1]).GetComponent<StudentScript>().Persona = PersonaType.Sadistic;
					}
					break;
				case "RefRotationRef":
					GameObject.Find(Commands[1]).transform.rotation = GameObject.Find(Commands[2]).transform.rotation;
					break;
				case "RefScaleRef":
					GameObject.Find(Commands[1]).transform.localScale = GameObject.Find(Commands[2]).transform.localScale;
					break;
				case "RefLocalPositionRef":
					GameObject.Find(Commands[1]).transform.localPosition = GameObject.Find(Commands[2]).transform.localPosition;
					break;
				case "RefLocalRotationRef":
					GameObject.Find(Commands[1]).transform.localRotation = GameObject.Find(Commands[2]).transform.localRotation;
					break;
				case "ListSceneObjects":
					// If the list file already exists, it is deleted and rebuilt from
					// Resources.FindObjectsOfTypeAll, which also returns inactive objects and
					// loaded assets. On the first run the list comes from FindObjectsOfType, which
					// sees active objects only. Either way, only transforms without a parent are
					// written.
					if (File.Exists(Application.streamingAssetsPath + "/" + Application.loadedLevelName + " Objects.txt"))
					{
						File.Delete(Application.streamingAssetsPath + "/" + Application.loadedLevelName + " Objects.txt");
						File.Create(Application.streamingAssetsPath + "/" + Application.loadedLevelName + " Objects.txt").Close();
						Transform[] transforms = Resources.FindObjectsOfTypeAll<Transform>();
						for (int i = 0; i < transforms.Length; i++)
						{
							Transform root = transforms[i];
							if (root.parent == null)
							{
								File.AppendAllText(Application.streamingAssetsPath + "/" + Application.loadedLevelName + " Objects.txt", root.name + "\r\n");
							}
						}
					}
					else
					{
						File.Create(Application.streamingAssetsPath + "/" + Application.loadedLevelName + " Objects.txt").Close();
						Transform[] transforms = UnityEngine.Object.FindObjectsOfType<Transform>();
						for (int i = 0; i < transforms.Length; i++)
						{
							Transform root = transforms[i];
							if (root.parent == null)
							{
								File.AppendAllText(Application.streamingAssetsPath + "/" + Application.loadedLevelName + " Objects.txt", root.name + "\r\n");
							}
						}
					}
					break;
				case "LoadPrefab":
				{
					// Instantiates every in-memory object with the name, which can include both a
					// prefab asset and scene copies. Each instance gets the given position, the
					// Euler rotation and the original name.
					GameObject[] objects = Resources.FindObjectsOfTypeAll<GameObject>();
					foreach (GameObject prefab in objects)
					{
						if (prefab.name == Commands[1])
						{
							GameObject instance = UnityEngine.Object.Instantiate(prefab);
							instance.transform.position = new Vector3(ReadFloat(Commands[2]), ReadFloat(Commands[3]), ReadFloat(Commands[4]));
							instance.transform.eulerAngles = new Vector3(ReadFloat(Commands[5]), ReadFloat(Commands[6]), ReadFloat(Commands[7]));
							instance.name = Commands[1];
						}
					}
					break;
				}
				case "InvokeStudentMethod":
				{
					GameObject[] objects = Resources.FindObjectsOfTypeAll<GameObject>();
					foreach (GameObject obj in objects)
					{
						if (obj.name == Commands[1])
						{
							// Invoke calls the named method on the StudentScript after a zero
							// delay. An object of that name without a StudentScript throws, and
							// the objects after it in the list are not reached.
							obj.GetComponent<StudentScript>().Invoke(Commands[2], 0f);
						}
					}
					break;
				}
				case "AddAnimationsFrom":
				{
					// Copies every clip from the first Animation under Commands[2] into the first
					// Animation under Commands[1], keeping the state names.
					foreach (AnimationState state in GameObject.Find(Commands[2]).GetComponentInChildren<Animation>())
					{
						GameObject.Find(Commands[1]).GetComponentInChildren<Animation>().AddClip(state.clip, state.name);
					}
					break;
				}
				case "RotateTowards":
					GameObject.Find(Commands[1]).transform.LookAt(GameObject.Find(Commands[2]).transform);
					break;
				case "ToggleAllStudents":
				{
					StudentScript[] students = Resources.FindObjectsOfTypeAll<StudentScript>();
					// Resources.FindObjectsOfTypeAll includes inactive students, so this can turn
					// them all back on as well as off.
					foreach (StudentScript student in students)
					{
						student.gameObject.SetActive(Convert.ToBoolean(Commands[1]));
					}
					break;
				}
				case "ToggleAllPhysics":
				{
					DynamicBone[] dynamicBones = Resources.FindObjectsOfTypeAll<DynamicBone>();
					foreach (DynamicBone dynamicBone in dynamicBones)
					{
						dynamicBone.enabled = Convert.ToBoolean(Commands[1]);
					}
					break;
				}
				case "ToggleAllParticleSystems":
				{
					ParticleSystem[] particleSystems = Resources.FindObjectsOfTypeAll<ParticleSystem>();
					foreach (ParticleSystem particleSystem in particleSystems)
					{
						// Sets emission on every particle system found, inactive ones included.
						particleSystem.enableEmission = Convert.ToBoolean(Commands[1]);
					}
					break;
				}
				case "Pathfinding.Update":
					// Rescans the A* pathfinding graph so later paths use the current scene
					// geometry.
					UnityEngine.Object.FindObjectOfType<AstarPath>().Scan();
					break;
				// Pairs the direct children of the two objects by name and makes each matching
				// child of Commands[2] a child of its namesake under Commands[1].
				case "Attach5":
				{
					Transform source = GameObject.Find(Commands[1]).transform;
					Transform target = GameObject.Find(Commands[2]).transform;
					foreach (Transform sourceChild in source)
					{
						foreach (Transform targetChild in target)
						{
							if (sourceChild.name == targetChild.name)
							{
								targetChild.parent = sourceChild;
							}
						}
					}
					break;
				}
				case "RefPositionChildsRef":
				{
					Transform source = GameObject.Find(Commands[1]).transform;
					Transform target = GameObject.Find(Commands[2]).transform;
					// RefPositionChildsRef, RefRotationChildsRef and RefScaleChildsRef copy world
					// position, world rotation or local scale between same-named direct children,
					// with the target taking the source's values. Grandchildren are not visited.
					foreach (Transform sourceChild in source)
					{
						foreach (Transform targetChild in target)
						{
							if (sourceChild.name == targetChild.name)
							{
								targetChild.position = sourceChild.position;
							}
						}
					}
					break;
				}
				case "RefRotationChildsRef":
				{
					Transform source = GameObject.Find(Commands[1]).transform;
					Transform target = GameObject.Find(Commands[2]).transform;
					foreach (Transform sourceChild in source)
					{
						foreach (Transform targetChild in target)
						{
							if (sourceChild.name == targetChild.name)
							{
								targetChild.rotation = sourceChild.rotation;
							}
						}
					}
					break;
				}
				case "RefScaleChildsRef":
				{
					Transform source = GameObject.Find(Commands[1]).transform;
					Transform target = GameObject.Find(Commands[2]).transform;
					foreach (Transform sourceChild in source)
					{
						foreach (Transform targetChild in target)
						{
							if (sourceChild.name == targetChild.name)
							{
								targetChild.localScale = sourceChild.localScale;
							}
						}
					}
					break;
				}
				case "SetStudentFaceTexture":
				{
					// Loads an image and installs it as the face texture along the path that fits
					// the student. Female non-teachers get it as the default, current and
					// BlackFace texture and on both eyes. Males get it in FaceTextures for their
					// skin color and as the current and default face. Teachers are then handled by
					// club for coaches, nurses and teachers. Eye materials are set to white so the
					// texture shows without a tint.
					Texture2D faceTexture = new Texture2D(0, 0);
					ImageConversion.LoadImage(faceTexture, File.ReadAllBytes(Application.streamingAssetsPath + "/" + Commands[2]));
					CosmeticScript cosmetic = GameObject.Find(Commands[1]).GetComponent<StudentScript>().Cosmetic;
					if (!cosmetic.Male)
					{
						if (!cosmetic.Teacher)
						{
							cosmetic.DefaultFaceTexture = faceTexture;
							cosmetic.FaceTexture = faceTexture;
							cosmetic.BlackFace = faceTexture;
							cosmetic.LeftEyeRenderer.material.mainTexture = faceTexture;
							cosmetic.RightEyeRenderer.material.mainTexture = faceTexture;
							cosmetic.LeftEyeRenderer.material.color = Color.white;
							cosmetic.RightEyeRenderer.material.color = Color.white;
							cosmetic.SetFemaleUniform();
						}
					}
					else
					{
						if (cosmetic.StudentID == 1)
						{
							// CustomHair is set to true only for StudentID 1.
							cosmetic.CustomHair = true;
						}
						else
						{
							cosmetic.CustomHair = false;
						}
						cosmetic.FaceTextures[cosmetic.SkinColor] = faceTexture;
						cosmetic.MyRenderer.materials[cosmetic.FaceID].mainTexture = cosmetic.FaceTexture;
						cosmetic.FaceTexture = faceTexture;
						cosmetic.DefaultFaceTexture = faceTexture;
						cosmetic.LeftEyeRenderer.material.mainTexture = faceTexture;
						cosmetic.RightEyeRenderer.material.mainTexture = faceTexture;
						cosmetic.LeftEyeRenderer.material.color = Color.white;
						cosmetic.RightEyeRenderer.material.color = Color.white;
						cosmetic.SetMaleUniform();
					}
					if (cosmetic.Teacher)
					{
						if (cosmetic.Club == ClubType.Coach)
						{
							cosmetic.MyRenderer.materials[0].mainTexture = faceTexture;
							cosmetic.CoachFaceTexture = faceTexture;
							cosmetic.DefaultFaceTexture = faceTexture;
						}
						else if (cosmetic.Club == ClubType.Nurse)
						{
							cosmetic.NurseMaterials[1].mainTexture = faceTexture;
						}
						else if (cosmetic.Club == ClubType.Teacher)
						{
							cosmetic.DefaultFaceTexture = faceTexture;
							cosmetic.MyRenderer.materials[1].mainTexture = cosmetic.DefaultFaceTexture;
						}
					}
					break;
				}
				case "SetStudentBodyTexture":
				{
					Texture2D bodyTexture = new Texture2D(0, 0);
					ImageConversion.LoadImage(bodyTexture, File.ReadAllBytes(Application.streamingAssetsPath + "/" + Commands[2]));
					CosmeticScript cosmetic = GameObject.Find(Commands[1]).GetComponent<StudentScript>().Cosmetic;
					// Males get the texture in the uniform, casual and socks slots for
					// StudentGlobals.MaleUniform and in slots 0 to 2 of every face-part array.
					// Female non-teachers outside martial arts get the FemaleUniform slots,
					// including the ganguro ones, with stockings and overlays cleared. Female
					// martial arts members use slot 7. Teachers are then handled by club.
					if (cosmetic.Male)
					{
						cosmetic.MaleUniformTextures[StudentGlobals.MaleUniform] = bodyTexture;
						cosmetic.MaleCasualTextures[StudentGlobals.MaleUniform] = bodyTexture;
						cosmetic.MaleSocksTextures[StudentGlobals.MaleUniform] = bodyTexture;
						cosmetic.UniformTexture = bodyTexture;
						cosmetic.SocksTexture = bodyTexture;
						cosmetic.CasualTexture = bodyTexture;
						cosmetic.ForeheadTextures[0] = bodyTexture;
						cosmetic.ForeheadTextures[1] = bodyTexture;
						cosmetic.ForeheadTextures[2] = bodyTexture;
						cosmetic.EyeTextures[0] = bodyTexture;
						cosmetic.EyeTextures[1] = bodyTexture;
						cosmetic.EyeTextures[2] = bodyTexture;
						cosmetic.CheekTextures[0] = bodyTexture;
						cosmetic.CheekTextures[1] = bodyTexture;
						cosmetic.CheekTextures[2] = bodyTexture;
						cosmetic.NoseTextures[0] = bodyTexture;
						cosmetic.NoseTextures[1] = bodyTexture;
						cosmetic.NoseTextures[2] = bodyTexture;
						cosmetic.MouthTextures[0] = bodyTexture;
						cosmetic.MouthTextures[1] = bodyTexture;
						cosmetic.MouthTextures[2] = bodyTexture;
						cosmetic.SetMaleUniform();
					}
					else if (cosmetic.Club != ClubType.MartialArts)
					{
						if (!cosmetic.Teacher)
						{
							cosmetic.FemaleUniformTextures[StudentGlobals.FemaleUniform] = bodyTexture;
							cosmetic.FemaleCasualTextures[StudentGlobals.FemaleUniform] = bodyTexture;
							cosmetic.FemaleSocksTextures[StudentGlobals.FemaleUniform] = bodyTexture;
							cosmetic.UniformTexture = bodyTexture;
							cosmetic.SocksTexture = bodyTexture;
							cosmetic.CasualTexture = bodyTexture;
							cosmetic.GanguroUniformTextures[StudentGlobals.FemaleUniform] = bodyTexture;
							cosmetic.GanguroCasualTextures[StudentGlobals.FemaleUniform] = bodyTexture;
							cosmetic.GanguroSocksTextures[StudentGlobals.FemaleUniform] = bodyTexture;
							cosmetic.MyStockings = null;
							cosmetic.SetFemaleUniform();
							// _OverlayTex is cleared and _BlendAmount set to 0 on materials 0 and
							// 1, so no overlay is drawn over the new texture.
							cosmetic.MyRenderer.materials[0].SetTexture("_OverlayTex", null);
							cosmetic.MyRenderer.materials[1].SetTexture("_OverlayTex", null);
							cosmetic.MyRenderer.materials[0].SetFloat("_BlendAmount", 0f);
							cosmetic.MyRenderer.materials[1].SetFloat("_BlendAmount", 0f);
						}
					}
					else
					{
						cosmetic.FemaleUniformTextures[7] = bodyTexture;
						cosmetic.FemaleCasualTextures[7] = bodyTexture;
						cosmetic.FemaleSocksTextures[7] = bodyTexture;
						cosmetic.UniformTexture = cosmetic.FemaleUniformTextures[7];
						cosmetic.CasualTexture = cosmetic.FemaleCasualTextures[7];
						cosmetic.SocksTexture = cosmetic.FemaleSocksTextures[7];
						cosmetic.SetFemaleUniform();
					}
					if (cosmetic.Teacher)
					{
						if (cosmetic.Club == ClubType.Coach)
						{
							cosmetic.MyRenderer.materials[1].mainTexture = bodyTexture;
							cosmetic.MyRenderer.materials[2].mainTexture = bodyTexture;
						}
						else if (cosmetic.Club == ClubType.Nurse)
						{
							cosmetic.NurseMaterials[2].mainTexture = bodyTexture;
							cosmetic.NurseMaterials[3].mainTexture = bodyTexture;
							cosmetic.NurseMaterials[4].mainTexture = bodyTexture;
						}
						else if (cosmetic.Club == ClubType.Teacher)
						{
							cosmetic.TeacherBodyTexture = bodyTexture;
							cosmetic.MyRenderer.materials[0].mainTexture = cosmetic.TeacherBodyTexture;
							cosmetic.MyRenderer.materials[2].mainTexture = cosmetic.TeacherBodyTexture;
						}
					}
					break;
				}
				case "GetGameObjectInfos":
				{
					string[] lines = new string[5000];
					int index = 24;
					GameObject target = GameObject.Find(Commands[1]);
					lines[0] = "Name:" + target.name;
					lines[1] = "Tag:" + target.tag;
					lines[2] = "Layer:" + target.layer;
					lines[3] = string.Empty;
					lines[4] = "== Transform ==";
					lines[5] = string.Empty;
					lines[6] = "X-Position:" + target.transform.position.x;
					lines[7] = "Y-Position:" + target.transform.position.y;
					lines[8] = "Z-Position:" + target.transform.position.z;
					lines[9] = string.Empty;
					lines[10] = "X-Rotation:" + target.transform.rotation.eulerAngles.x;
					lines[11] = "Y-Rotation:" + target.transform.rotation.eulerAngles.y;
					lines[12] = "Z-Rotation:" + target.transform.rotation.eulerAngles.z;
					lines[13] = string.Empty;
					lines[14] = "X-LocalPosition:" + target.transform.localPosition.x;
					lines[15] = "Y-LocalPosition:" + target.transform.localPosition.y;
					lines[16] = "Z-LocalPosition:" + target.transform.localPosition.z;
					lines[17] = string.Empty;
					lines[18] = "X-LocalRotation:" + target.transform.localRotation.eulerAngles.x;
					lines[19] = "Y-LocalRotation:" + target.transform.localRotation.eulerAngles.y;
					lines[20] = "Z-LocalRotation:" + target.transform.localRotation.eulerAngles.z;
					lines[21] = string.Empty;
					lines[22] = "== Childs ==";
					lines[23] = string.Empty;
					Transform[] children = target.GetComponentsInChildren<Transform>();
					foreach (Transform child in children)
					{
						lines[index] = child.name;
						index++;
					}
					File.WriteAllLines(Application.streamingAssetsPath + "/" + target.name + " Infos.txt", lines);
					break;
				}
				case "Prompt.FillAmount":
					GameObject.Find(Commands[1]).GetComponent<PromptScript>().Circle[0].fillAmount = ReadFloat(Commands[2]);
					break;
				case "Prompt.ResetFillAmount":
					GameObject.Find(Commands[1]).GetComponent<PromptScript>().Circle[0].fillAmount = 1f;
					break;
				case "ApplyStudentOutlinesToChild":
				{
					OutlineScript[] outlines = GameObject.Find(Commands[1]).GetComponent<StudentScript>().Outlines;
					// Array.Resize creates a longer copy, so the student's Outlines field is
					// reassigned to it. The new OutlineScript from Commands[2] goes into the last
					// slot. Every outline on the student then gets the same enabled flag and
					// color.
					Array.Resize(ref outlines, outlines.Length + 1);
					GameObject.Find(Commands[2]).AddComponent<OutlineScript>();
					outlines[outlines.Length - 1] = GameObject.Find(Commands[2]).GetComponent<OutlineScript>();
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().Outlines = outlines;
					for (int i = 0; i < GameObject.Find(Commands[1]).GetComponent<StudentScript>().Outlines.Length; i++)
					{
						GameObject.Find(Commands[1]).GetComponent<StudentScript>().Outlines[i].enabled = Convert.ToBoolean(Commands[3]);
						GameObject.Find(Commands[1]).GetComponent<StudentScript>().Outlines[i].color = new Color(ReadFloat(Commands[4]), ReadFloat(Commands[5]), ReadFloat(Commands[6]));
					}
					break;
				}
				case "WorldLight.Brightness":
					UnityEngine.Object.FindObjectOfType<ClockScript>().MainLight.intensity = ReadFloat(Commands[1]);
					break;
				case "Light.Create":
				{
					// Creates a named object and adds a Light of type Area, Directional, Point or
					// Spot. Only Spot reads the extra angle and range arguments. Any other type
					// name leaves the object without a Light, so the Light commands fail on it.
					GameObject lightObject = new GameObject(Commands[1]);
					if (Commands[2] == "Area")
					{
						lightObject.AddComponent<Light>().type = LightType.Area;
					}
					if (Commands[2] == "Directional")
					{
						lightObject.AddComponent<Light>().type = LightType.Directional;
					}
					if (Commands[2] == "Point")
					{
						lightObject.AddComponent<Light>().type = LightType.Point;
					}
					if (Commands[2] == "Spot")
					{
						Light light = lightObject.AddComponent<Light>();
						light.type = LightType.Spot;
						light.spotAngle = ReadFloat(Commands[3]);
						light.GetComponent<Light>().range = ReadFloat(Commands[4]);
					}
					break;
				}
				case "Light.Color":
				{
					GameObject lightObject = GameObject.Find(Commands[1]);
					lightObject.GetComponent<Light>().color = new Color(ReadFloat(Commands[2]), ReadFloat(Commands[3]), ReadFloat(Commands[4]));
					break;
				}
				case "Light.Enabled":
				{
					GameObject lightObject = GameObject.Find(Commands[1]);
					lightObject.GetComponent<Light>().enabled = Convert.ToBoolean(Commands[2]);
					break;
				}
				case "Light.Brightness":
				{
					GameObject lightObject = GameObject.Find(Commands[1]);
					lightObject.GetComponent<Light>().intensity = ReadFloat(Commands[2]);
					break;
				}
				case "Debug.Log":
					Debug.Log(Commands[1]);
					break;
				case "Portrait.Create":
					mPoseMode.CreatePortrait(GameObject.Find(Commands[1]).GetComponent<StudentScript>(), Commands[2]);
					break;
				case "Outlines.Add":
					GameObject.Find(Commands[1]).AddComponent<OutlineScript>();
					break;
				case "Outlines.Enabled":
					GameObject.Find(Commands[1]).GetComponent<OutlineScript>().enabled = Convert.ToBoolean(Commands[2]);
					break;
				case "Outlines.Color":
					GameObject.Find(Commands[1]).GetComponent<OutlineScript>().color = new Color(ReadFloat(Commands[2]), ReadFloat(Commands[3]), ReadFloat(Commands[4]));
					break;
				case "StudentAnimation.Layer":
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().CharacterAnimation[Commands[2]].layer = ReadInt(Commands[3]);
					break;
				case "StudentAnimation.Weight":
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().CharacterAnimation[Commands[2]].weight = ReadFloat(Commands[3]);
					break;
				case "CharacterSetSprayAnimation":
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().SprayAnim = Commands[2];
					break;
				case "YandereAnimation.Layer":
					UnityEngine.Object.FindObjectOfType<YandereScript>().CharacterAnimation[Commands[1]].layer = ReadInt(Commands[2]);
					break;
				case "Physics.Add":
				{
					DynamicBone dynamicBone = GameObject.Find(Commands[1]).AddComponent<DynamicBone>();
					dynamicBone.m_Root = GameObject.Find(Commands[1]).transform;
					dynamicBone.m_Damping = ReadFloat(Commands[2]);
					dynamicBone.m_Elasticity = ReadFloat(Commands[3]);
					dynamicBone.m_Inert = ReadFloat(Commands[4]);
					dynamicBone.m_Gravity = new Vector3(ReadFloat(Commands[5]), ReadFloat(Commands[6]), ReadFloat(Commands[7]));
					break;
				}
				case "ReputationPenalty":
					// Lowers PendingRep rather than Reputation.
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().Reputation.PendingRep -= ReadFloat(Commands[2]);
					break;
				case "CharacterSetVisionDistance":
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().VisionDistance = ReadFloat(Commands[2]);
					break;
				case "CharacterSetClubAnim":
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().ClubAnim = Commands[2];
					break;
				case "CharacterSetStalkAnim":
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().PeekAnim = Commands[2];
					break;
				case "TimeForCameraPose":
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().PhotoPatience = ReadFloat(Commands[2]);
					break;
				case "WitnessMurder":
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().WitnessedMurder = Convert.ToBoolean(Commands[2]);
					// Sets WitnessedMurder from the argument, while the alarm, the routine stop,
					// the body witness type, the witness camera and the panic subtitle are set
					// unconditionally. MurderReaction is drawn from 1 to 5, since the integer
					// Random.Range excludes 6.
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().Alarmed = true;
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().Routine = false;
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().Witnessed = StudentWitnessType.Body;
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().WitnessCamera.MyCamera.enabled = true;
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().WitnessCamera.Show = true;
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().Subtitle.UpdateLabel(SubtitleType.Panic, 1, 3f);
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().MurderReaction = UnityEngine.Random.Range(1, 6);
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().MurdersWitnessed++;
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().Prompt.Hide();
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().Prompt.enabled = false;
					break;
				case "SetGameOver":
					// Crossfades the Yandere to the defeat animation, shows the heartbroken
					// camera, disables the RPG camera and YandereScript, starts the jukebox
					// game-over and empties the Yandere's hands. On the first StudentScript found,
					// it hides the countdown and chase camera, sets the police Heartbroken.Exposed
					// flag and clears Fleeing.
					UnityEngine.Object.FindObjectOfType<YandereScript>().Character.GetComponent<Animation>().CrossFade("f02_down_22");
					UnityEngine.Object.FindObjectOfType<YandereScript>().ShoulderCamera.HeartbrokenCamera.SetActive(true);
					UnityEngine.Object.FindObjectOfType<YandereScript>().RPGCamera.enabled = false;
					UnityEngine.Object.FindObjectOfType<YandereScript>().Jukebox.GameOver();
					UnityEngine.Object.FindObjectOfType<YandereScript>().enabled = false;
					UnityEngine.Object.FindObjectOfType<YandereScript>().EmptyHands();
					UnityEngine.Object.FindObjectOfType<StudentScript>().Countdown.gameObject.SetActive(false);
					UnityEngine.Object.FindObjectOfType<StudentScript>().ChaseCamera.SetActive(false);
					UnityEngine.Object.FindObjectOfType<StudentScript>().Police.Heartbroken.Exposed = true;
					UnityEngine.Object.FindObjectOfType<StudentScript>().Fleeing = false;
					break;
				case "Private2":
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().Private = Convert.ToBoolean(Commands[2]);
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().CanTalk = false;
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().CameraReacting = false;
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().Prompt.Hide();
					GameObject.Find(Commands[1]).GetComponent<StudentScript>().Prompt.enabled = false;
					break;
				// Writes the grade preference keys that if:Skills reads; unknown skill names
				// change nothing.
				case "ModifySkills":
					if (Commands[1] == "Biology")
					{
						PlayerPrefs.SetInt("BiologyGrade", ReadInt(Commands[2]));
					}
					else if (Commands[1] == "Chemistry")
					{
						PlayerPrefs.SetInt("ChemistryGrade", ReadInt(Commands[2]));
					}
					else if (Commands[1] == "Language")
					{
						PlayerPrefs.SetInt("LanguageGrade", ReadInt(Commands[2]));
					}
					else if (Commands[1] == "Physical")
					{
						PlayerPrefs.SetInt("PhysicalGrade", ReadInt(Commands[2]));
					}
					else if (Commands[1] == "Psychology")
					{
						PlayerPrefs.SetInt("PsychologyGrade", ReadInt(Commands[2]));
					}
					break;
				case "Notification":
				{
					NotificationManagerScript notificationManager = UnityEngine.Object.FindObjectOfType<NotificationManagerScript>();
					// The Score message is removed first because Dictionary.Add throws on an
					// existing key. The new text is then shown as a Score notification.
					if (notificationManager.NotificationMessages.ContainsKey(NotificationType.Score))
					{
						notificationManager.NotificationMessages.Remove(NotificationType.Score);
					}
					notificationManager.NotificationMessages.Add(NotificationType.Score, Commands[1]);
					notificationManager.DisplayNotification(NotificationType.Score);
					break;
				}
				case "AllSpritesColor":
				{
					UISprite[] sprites = UnityEngine.Object.FindObjectsOfType<UISprite>();
					foreach (UISprite sprite in sprites)
					{
						// Keeps each sprite's alpha and replaces only red, green and blue;
						// AllLabelsColor does the same for labels.
						sprite.color = new Color(ReadFloat(Commands[1]), ReadFloat(Commands[2]), ReadFloat(Commands[3]), sprite.color.a);
					}
					break;
				}
				case "AllLabelsColor":
				{
					UILabel[] labels = UnityEngine.Object.FindObjectsOfType<UILabel>();
					foreach (UILabel label in labels)
					{
						label.color = new Color(ReadFloat(Commands[1]), ReadFloat(Commands[2]), ReadFloat(Commands[3]), label.color.a);
					}
					break;
				}
				case "RenderAmbientLight":
					// Ambient light takes all four color components from the script, including
					// alpha.
					RenderSettings.ambientLight = new Color(ReadFloat(Commands[1]), ReadFloat(Commands[2]), ReadFloat(Commands[3]), ReadFloat(Commands[4]));
					break;
				case "_01":
					break;
				case "_test":
					mPoseMode.YandereChan.transform.position = new Vector3(4f, 4f, 4f);
					break;
				case "err":
					// Replaces the pose mod's ErrorMessage with the argument instead of appending
					// to it.
					mPoseMode.ErrorMessage = Commands[1];
					break;
				case "OneFrame":
					// Turns multi-line mode on or off from the script. The bottom of the loop
					// reads the new value as soon as this line completes.
					OneFrame = Convert.ToBoolean(Commands[1]);
					break;
				// Advances past itself and ends this frame's work at once, bypassing the shared
				// advance, so the next line runs on the next frame even in OneFrame mode.
				case "Skip":
					CurrentCommand++;
					return;
				case "end":
					CutsceneStarted = false;
					base.enabled = false;
					return;
				}
			}
			catch
			{
			}
			// Any exception from a command was dropped just above, so execution continues here and
			// a bad line never stops the script. This is the shared advance for every command that
			// finished; timed commands that returned early never reach it.
			CurrentCommand++;
			if (CurrentCommand >= FileLines.Length)
			{
				CutsceneStarted = false;
				base.enabled = false;
				return;
			}
			// With OneFrame false the loop ends after one line per frame. With it true the loop
			// keeps going, so that mode needs a Wait, a timed command, jmp, Skip or end, or the
			// script runs to its end within one frame.
			if (!OneFrame)
			{
				break;
			}
		}
	}
}
