// The game's part: the level "SchoolScene" built in code on the stand-ins, with each object that a
// cutscene command reaches through a type, and the mod loaded as Yandere Simulator loads it.
using UnityEngine;
using UnityEngine.PostProcessing;

/// <summary>
/// Every object is made with new GameObject or AddComponent, so it joins Engine.Objects at once,
/// and each MonoBehaviour is registered in Engine.Behaviours when it is added, before Build assigns
/// any of its fields.
/// </summary>
public static class Level
{
	// A fresh scene: the level built, then GameHook.Hook() and GameHook.YanStart() as the game calls them.
	public static void Start( string streamingAssetsPath )
	{
		Engine.Reset();
		// Removing before adding leaves exactly one Reload subscription however often Start runs,
		// since removing a handler that is not subscribed does nothing.
		Engine.LevelLoaded -= Reload;
		Engine.LevelLoaded += Reload;
		// Both values are set before Build and GameHook run, so code they reach already sees this
		// run's asset folder and scene name.
		Application.streamingAssetsPath = streamingAssetsPath;
		Application.loadedLevelName = "SchoolScene";
		Build();
		GameHook.Hook();
		GameHook.YanStart();
	}

	// After a level load the game builds the level again and starts Yandere-chan, who calls YanStart.
	static void Reload()
	{
		// Unlike Start, there is no Engine.Reset and no second GameHook.Hook here.
		Build();
		GameHook.YanStart();
	}

	/// <summary>
	/// Makes an object named name that holds one T. With a parent, the object is attached keeping
	/// its local values rather than adjusting them to hold a world position.
	/// </summary>
	static T Add<T>( string name, Transform parent = null ) where T : Component
	{
		GameObject obj = new GameObject(name);
		if( parent != null ){ obj.transform.SetParent(parent, false); }
		return obj.AddComponent<T>();
	}

	/// <summary>
	/// Makes one state per name, each named like its fresh clip, and a repeated name replaces the
	/// earlier state. No state is enabled until something calls Play.
	/// </summary>
	static Animation Animated( GameObject obj, params string[] clips )
	{
		Animation animation = obj.AddComponent<Animation>();
		foreach( string clip in clips ){ animation.AddClip(new AnimationClip { name = clip }, clip); }
		return animation;
	}

	/// <summary>
	/// Character&lt;HeadmasterScript&gt;("Headmaster") gets the states "f02_idle_00" and
	/// "Headmaster_pose_00" on a root object named Headmaster.
	/// </summary>
	static T Character<T>( string name ) where T : Component
	{
		T script = Add<T>(name);
		Animated(script.gameObject, "f02_idle_00", name + "_pose_00");
		return script;
	}

	/// <summary>
	/// Returns empty 0x0 textures named name plus index: Textures("YanUniform", 3) gives
	/// YanUniform0, YanUniform1 and YanUniform2.
	/// </summary>
	static Texture[] Textures( string name, int count )
	{
		Texture[] textures = new Texture[count];
		for( int i = 0; i < count; i++ ){ textures[i] = new Texture2D(0, 0) { name = name + i }; }
		return textures;
	}

	/// <summary>
	/// The material order is fixed, with index 0 Skin, 1 Face and 2 Uniform, each prefixed by name:
	/// YandereBody gives YandereBodySkin, YandereBodyFace and YandereBodyUniform.
	/// </summary>
	static SkinnedMeshRenderer Body( Transform parent, string name )
	{
		SkinnedMeshRenderer body = Add<SkinnedMeshRenderer>(name, parent);
		body.sharedMesh = new Mesh { name = name };
		body.materials = new Material[] { new Material { name = name + "Skin" }, new Material { name = name + "Face" }, new Material { name = name + "Uniform" } };
		return body;
	}

	/// <summary>
	/// At most one child is active, index 1, and only when active is true. Children(head,
	/// "YanHair", 3, true) gives YanHair0 off, YanHair1 on and YanHair2 off; with active false, all
	/// are off.
	/// </summary>
	static GameObject[] Children( Transform parent, string name, int count, bool active )
	{
		GameObject[] children = new GameObject[count];
		for( int i = 0; i < count; i++ )
		{
			children[i] = Add<MeshRenderer>(name + i, parent).gameObject;
			children[i].SetActive(active && i == 1);
		}
		return children;
	}

	/// <summary>
	/// Order matters wherever one object points at another. The camera, police, jukebox and student
	/// manager with its JSON all exist before the scripts whose fields refer to them.
	/// </summary>
	public static void Build()
	{
		Camera camera = Add<Camera>("Main Camera");
		// Camera.main looks for this tag on an active object whose Camera is enabled.
		camera.gameObject.tag = "MainCamera";
		camera.transform.position = new Vector3(0f, 1.5f, -3f);
		for( int i = 0; i < 3; i++ ){ camera.gameObject.AddComponent<Vignetting>(); }
		RPG_Camera rpgCamera = camera.gameObject.AddComponent<RPG_Camera>();
		SelectiveGrayscale grayscale = camera.gameObject.AddComponent<SelectiveGrayscale>();
		camera.gameObject.AddComponent<PostProcessingBehaviour>();

		ClockScript clock = Add<ClockScript>("Clock");
		clock.PresentTime = 420f;
		clock.MainLight = Add<Light>("Sun", clock.transform);
		PoliceScript police = Add<PoliceScript>("Police");
		police.Clock = clock;
		police.Heartbroken = Add<HeartbrokenScript>("Heartbroken", police.transform);
		JukeboxScript jukebox = Add<JukeboxScript>("Jukebox");
		jukebox.Volume = 1f;
		DebugMenuScript debugMenu = Add<DebugMenuScript>("DebugMenu");
		debugMenu.Zoom = camera.gameObject.AddComponent<ZoomScript>();
		// Places three spots at the root along x: (0,0,20), (10,0,20) and (20,0,20).
		debugMenu.TeleportSpot = new Transform[3];
		for( int i = 0; i < 3; i++ )
		{
			debugMenu.TeleportSpot[i] = new GameObject("TeleportSpot" + i).transform;
			debugMenu.TeleportSpot[i].position = new Vector3(10f * i, 0f, 20f);
		}
		DoorScript door = Add<DoorScript>("Door");
		door.transform.position = new Vector3(2f, 0f, 5f);
		door.gameObject.AddComponent<Collider>();
		RooftopScript rooftop = Add<RooftopScript>("Rooftop");
		rooftop.Fence = new GameObject("RooftopFence");
		rooftop.Fence.transform.SetParent(rooftop.transform, false);
		rooftop.Railing = new GameObject("RooftopRailing");
		rooftop.Railing.transform.SetParent(rooftop.transform, false);
		Add<SpyScript>("Spy").Spying = true;
		Add<ParticleSystem>("Petals");
		Add<NotificationManagerScript>("NotificationManager");
		Add<AstarPath>("AStar");
		Add<DemonPortalScript>("DemonPortal").HUD = new GameObject("DemonHUD");

		StudentManagerScript manager = Add<StudentManagerScript>("StudentManager");
		manager.JSON = manager.gameObject.AddComponent<JsonScript>();
		// The index equals the student ID, since Student(id) names each student from
		// Students[id].Name: 1 is Kokona, 2 Saki, 3 Taro and 4 Sensei, while entries 0 and 5 get
		// no Name. This array must be filled before the first Student call.
		manager.JSON.Students = new StudentJson[] { new StudentJson(), new StudentJson { Name = "Kokona" }, new StudentJson { Name = "Saki" }, new StudentJson { Name = "Taro" }, new StudentJson { Name = "Sensei" }, new StudentJson() };
		TextureManagerScript textureManager = manager.gameObject.AddComponent<TextureManagerScript>();
		// Slot 0 is null so that Students[i] has ID i, and only ID 3 is male. ID 4 goes into
		// Teachers instead.
		manager.Students = new StudentScript[] { null, Student(1, false, manager, police, textureManager), Student(2, false, manager, police, textureManager), Student(3, true, manager, police, textureManager) };
		StudentScript teacher = Student(4, false, manager, police, textureManager);
		teacher.Teacher = true;
		teacher.Cosmetic.Teacher = true;
		teacher.Cosmetic.Club = ClubType.Teacher;
		manager.Teachers = new StudentScript[] { teacher };
		// Model makes both of these inactive, so GameObject.Find and searches limited to active
		// objects skip them.
		manager.StudentChan = Model("StudentChan", manager.transform);
		manager.StudentKun = Model("StudentKun", manager.transform);

		Character<CounselorScript>("Counselor");
		Character<PickpocketMinigameScript>("Pickpocket");
		Character<GardeningClubMemberScript>("Gardener");
		HeadmasterScript headmaster = Character<HeadmasterScript>("Headmaster");
		headmaster.MyAnimation = headmaster.GetComponent<Animation>();
		EyeTestScript eyeTest = Character<EyeTestScript>("EyeTest");
		eyeTest.MyAnimation = eyeTest.GetComponent<Animation>();
		// GameObject.Find returns the first active object named "Rival" in Engine.Objects. That is
		// the object Character just made, unless an earlier active object has the same name.
		Character<RivalPoseScript>("Rival").Character = GameObject.Find("Rival");
		Character<DelinquentScript>("Delinquent").Character = GameObject.Find("Delinquent");
		DelinquentManagerScript delinquents = Add<DelinquentManagerScript>("DelinquentManager");
		delinquents.Delinquents = new GameObject("Delinquents");
		delinquents.Delinquents.SetActive(false);
		delinquents.Panel = new GameObject("DelinquentPanel");

		InputManagerScript input = Add<InputManagerScript>("InputManager");
		PauseScreenScript pause = Add<PauseScreenScript>("PauseScreen");
		pause.InputManager = input;
		pause.StudentManager = manager;
		pause.PhoneIcons = new UISprite[] { Add<UISprite>("PhoneIcon0", pause.transform), Add<UISprite>("PhoneIcon1", pause.transform) };
		Add<UILabel>("PauseLabel", pause.transform).text = "Pose Mode";

		YandereScript yan = Add<YandereScript>("YandereChan");
		pause.Yandere = yan;
		yan.PauseScreen = pause;
		yan.StudentManager = manager;
		yan.Police = police;
		yan.Jukebox = jukebox;
		yan.TheDebugMenuScript = debugMenu;
		yan.RPGCamera = rpgCamera;
		yan.SelectGrayscale = grayscale;
		yan.MyController = yan.gameObject.AddComponent<CharacterController>();
		yan.Character = new GameObject("Character");
		yan.Character.transform.SetParent(yan.transform, false);
		yan.IdleAnim = "f02_idle_00";
		yan.WalkAnim = "f02_walk_00";
		yan.RunAnim = "f02_run_00";
		// Makes four states. Play then enables only the idle one, so IsPlaying(IdleAnim) is true
		// while the walk, run and f02_down_22 states are off.
		yan.CharacterAnimation = Animated(yan.Character, yan.IdleAnim, yan.WalkAnim, yan.RunAnim, "f02_down_22");
		yan.CharacterAnimation.Play(yan.IdleAnim);
		yan.MyRenderer = Body(yan.Character.transform, "YandereBody");
		yan.Head = new GameObject("Head").transform;
		yan.Head.SetParent(yan.Character.transform, false);
		yan.Head.localPosition = new Vector3(0f, 1.5f, 0f);
		// Only YanHair1 is active, which matches Hairstyle 1 below.
		yan.Hairstyles = Children(yan.Head, "YanHair", 3, true);
		yan.Hairstyle = 1;
		yan.TornadoHair = new GameObject("TornadoHair");
		yan.TornadoHair.transform.SetParent(yan.Head, false);
		yan.ClubAccessories = Children(yan.Head, "ClubAccessory", 2, false);
		yan.CinematicCamera = new GameObject("CinematicCamera");
		yan.CinematicCamera.SetActive(false);
		// This camera is inactive and untagged, so it never competes with Main Camera for
		// Camera.main.
		Add<Camera>("FirstPersonCamera", yan.Head).gameObject.SetActive(false);
		yan.HeartCamera = Add<Camera>("HeartCamera", yan.transform);
		yan.HUD = Add<UIPanel>("HUD", yan.transform);
		yan.ShoulderCamera = Add<ShoulderCameraScript>("ShoulderCamera", yan.transform);
		yan.ShoulderCamera.HeartbrokenCamera = new GameObject("HeartbrokenCamera");
		yan.ShoulderCamera.HeartbrokenCamera.SetActive(false);
		yan.PantyAttacher = Add<RiggedAccessoryAttacher>("PantyAttacher", yan.transform);
		yan.PantyAttacher.newRenderer = Body(yan.PantyAttacher.transform, "Panties");
		yan.EasterEggMenu = new GameObject("EasterEggMenu");
		yan.Weapon = new WeaponScript[] { Add<WeaponScript>("Knife", yan.transform) };
		yan.UniformTextures = Textures("YanUniform", 3);
		yan.CasualTextures = Textures("YanCasual", 3);
		yan.FaceTexture = new Texture2D(0, 0) { name = "YanFace" };
		yan.NudePanties = new Texture2D(0, 0) { name = "NudePanties" };
		yan.NoTorsoMesh = new Mesh { name = "NoTorso" };
		yan.SlenderSkybox = new Material { name = "SlenderSkybox" };
	}

	/// <summary>
	/// Only the name "StudentKun" gets the male idle clip, and any other name gets the female one.
	/// The model starts inactive.
	/// </summary>
	static GameObject Model( string name, Transform parent )
	{
		GameObject model = new GameObject(name);
		model.transform.SetParent(parent, false);
		Body(model.transform, name + "Body");
		Animated(model, name == "StudentKun" ? "m01_idle_00" : "f02_idle_00");
		model.SetActive(false);
		return model;
	}

	/// <summary>
	/// Needs manager.JSON.Students[id] to exist, because its Name becomes both the object name and
	/// the student name. Students line up along x at 1.5 per ID: ID 1 at 1.5, ID 4 at 6.
	/// </summary>
	static StudentScript Student( int id, bool male, StudentManagerScript manager, PoliceScript police, TextureManagerScript textureManager )
	{
		StudentScript student = Add<StudentScript>(manager.JSON.Students[id].Name);
		student.ID = id;
		student.Name = student.name;
		student.Male = male;
		student.transform.position = new Vector3(id * 1.5f, 0f, 3f);
		student.Character = new GameObject("Character");
		student.Character.transform.SetParent(student.transform, false);
		// Clip names follow male, with m01 for male and f02 for female; neither state is played.
		student.CharacterAnimation = Animated(student.Character, male ? "m01_idle_00" : "f02_idle_00", male ? "m01_walk_00" : "f02_walk_00");
		student.MyRenderer = Body(student.Character.transform, student.name + "Body");
		student.Head = new GameObject("Head").transform;
		student.Head.SetParent(student.Character.transform, false);
		student.Head.localPosition = new Vector3(0f, 1.5f, 0f);
		student.Police = police;
		student.Pathfinding = student.gameObject.AddComponent<Pathfinding.AIPath>();
		student.Reputation = student.gameObject.AddComponent<ReputationScript>();
		student.ShoeRemoval = student.gameObject.AddComponent<ShoeRemovalScript>();
		student.Subtitle = student.gameObject.AddComponent<SubtitleScript>();
		student.WitnessCamera = Add<WitnessCameraScript>("WitnessCamera", student.transform);
		student.WitnessCamera.MyCamera = student.WitnessCamera.gameObject.AddComponent<Camera>();
		student.WitnessCamera.MyCamera.enabled = false;
		student.Countdown = Add<CountdownScript>("Countdown", student.transform);
		student.ChaseCamera = new GameObject("ChaseCamera");
		student.ChaseCamera.transform.SetParent(student.transform, false);
		student.Outlines = new OutlineScript[] { student.Character.AddComponent<OutlineScript>() };
		student.CameraAnims = new string[4];
		student.SocialAnims = new string[4];
		// Kokona, for example, gets KokonaSeat (Sit), KokonaLocker (Shoes) and KokonaHomeroom
		// (Class).
		student.ScheduleBlocks = new ScheduleBlock[] { new ScheduleBlock { destination = student.name + "Seat", action = "Sit" }, new ScheduleBlock { destination = student.name + "Locker", action = "Shoes" }, new ScheduleBlock { destination = student.name + "Homeroom", action = "Class" } };
		// Makes one root object per block, in block order, so Destinations[i] matches
		// ScheduleBlocks[i] and the seat is the starting destination.
		student.Destinations = System.Array.ConvertAll(student.ScheduleBlocks, block => new GameObject(block.destination).transform);
		student.CurrentDestination = student.Destinations[0];
		student.Routine = true;
		student.Indoors = true;

		PromptScript prompt = Add<PromptScript>("Prompt", student.transform);
		prompt.Circle = new UISprite[] { Add<UISprite>("Circle", prompt.transform) };
		prompt.Label = new UILabel[] { Add<UILabel>("Label", prompt.transform) };
		prompt.HideButton = new bool[4];
		student.Prompt = prompt;

		CosmeticScript cosmetic = student.gameObject.AddComponent<CosmeticScript>();
		cosmetic.StudentID = id;
		cosmetic.Male = male;
		cosmetic.MyRenderer = student.MyRenderer;
		cosmetic.TextureManager = textureManager;
		cosmetic.FaceID = 1;
		// Only the hair set that matches male has an active child, index 1; the other set is
		// entirely inactive.
		cosmetic.MaleHair = Children(student.Head, "MaleHair", 3, male);
		cosmetic.FemaleHair = Children(student.Head, "FemaleHair", 3, !male);
		cosmetic.Hairstyle = 1;
		// Index 1 of the matching set is the one child Children left active, in line with
		// Hairstyle 1.
		cosmetic.HairRenderer = (male ? cosmetic.MaleHair : cosmetic.FemaleHair)[1].GetComponent<Renderer>();
		cosmetic.MaleAccessories = Children(student.Head, "MaleAccessory", 2, false);
		cosmetic.FemaleAccessories = Children(student.Head, "FemaleAccessory", 2, false);
		cosmetic.LeftEyeRenderer = Add<MeshRenderer>("LeftEye", student.Head);
		cosmetic.RightEyeRenderer = Add<MeshRenderer>("RightEye", student.Head);
		cosmetic.NurseMaterials = new Material[] { new Material { name = "Nurse" } };
		// GetFields() without flags returns only public fields. Each field typed exactly Texture[]
		// gets eight textures, named after the field with "Textures" removed plus 0 to 7. Each
		// field typed exactly Texture gets one texture named after the field. Fields of any other
		// type, including Texture2D ones, keep their values.
		foreach( System.Reflection.FieldInfo field in typeof(CosmeticScript).GetFields() )
		{
			if( field.FieldType == typeof(Texture[]) ){ field.SetValue(cosmetic, Textures(field.Name.Replace("Textures", ""), 8)); }
			else if( field.FieldType == typeof(Texture) ){ field.SetValue(cosmetic, new Texture2D(0, 0) { name = field.Name }); }
		}
		// This runs after the loop, so it overrides anything the loop gave MyStockings.
		cosmetic.MyStockings = null;
		student.Cosmetic = cosmetic;
		return student;
	}
}
