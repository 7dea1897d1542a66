// Stand-in of Yandere Simulator's own scripts (Assembly-CSharp): fields the Pose Mod reads and writes, each method doing what its name says. Not the game's code.
// This file: the students, their parts, the student manager and the other characters.
using System;
using UnityEngine;

public class StudentScript : MonoBehaviour
{
	public int ID;
	public string Name;
	public bool Male;
	public bool Teacher;
	public PersonaType Persona;
	public GameObject Character;
	public Animation CharacterAnimation;
	public SkinnedMeshRenderer MyRenderer;
	public Transform Head;
	public CosmeticScript Cosmetic;
	public PromptScript Prompt;
	public Pathfinding.AIPath Pathfinding;
	public ReputationScript Reputation;
	public ShoeRemovalScript ShoeRemoval;
	public SubtitleScript Subtitle;
	public WitnessCameraScript WitnessCamera;
	public CountdownScript Countdown;
	public PoliceScript Police;
	public GameObject ChaseCamera;
	public OutlineScript[] Outlines;
	public StudentScript FollowTarget;
	public ScheduleBlock[] ScheduleBlocks;
	public Transform[] Destinations;
	public Transform CurrentDestination;
	public int Phase;
	public int Schoolwear;
	public bool Indoors;
	public bool Routine;
	public bool Stop;
	public bool ClubActivity;
	public bool InEvent;
	public bool Private;
	public bool CanTalk;
	public bool CameraReacting;
	public bool Pushable;
	public bool Drownable;
	public bool Alarmed;
	public bool Fleeing;
	public bool WitnessedMurder;
	public StudentWitnessType Witnessed;
	public int MurderReaction;
	public int MurdersWitnessed;
	public float PhotoPatience;
	public float VisionDistance;
	public bool Dead;
	public string IdleAnim;
	public string WalkAnim;
	public string RunAnim;
	public string SitAnim;
	public string RelaxAnim;
	public string PatrolAnim;
	public string ClubAnim;
	public string PeekAnim;
	public string ShoveAnim;
	public string SprayAnim;
	public string BrokenAnim;
	public string BrokenSitAnim;
	public string BrokenWalkAnim;
	public string BulliedIdleAnim;
	public string BulliedWalkAnim;
	public string[] CameraAnims;
	public string[] SocialAnims;

	/// <summary>
	/// This only marks the student dead and disables the script. No ragdoll bodies or physics are
	/// set up in this stub.
	/// </summary>
	public void BecomeRagdoll()
	{
		Dead = true;
		enabled = false;
	}

	public void GetDestinations()
	{
		if (Destinations == null || Destinations.Length < ScheduleBlocks.Length)
		{
			Array.Resize(ref Destinations, ScheduleBlocks.Length);
		}
		for (int i = 0; i < ScheduleBlocks.Length; i++)
		{
			GameObject spot = GameObject.Find(ScheduleBlocks[i].destination);
			if (spot != null)
			{
				Destinations[i] = spot.transform;
			}
		}
	}

	public void ChangeSchoolwear()
	{
		MyRenderer.material.mainTexture = Schoolwear == 2 ? Cosmetic.CasualTexture : Cosmetic.UniformTexture;
	}
}

public class CosmeticScript : MonoBehaviour
{
	public int StudentID;
	public bool Male;
	public bool Teacher;
	public ClubType Club;
	public bool CustomHair;
	public int Hairstyle;
	public int SkinColor;
	public int FaceID;
	public GameObject[] MaleHair;
	public GameObject[] FemaleHair;
	public GameObject[] MaleAccessories;
	public GameObject[] FemaleAccessories;
	public Renderer MyRenderer;
	public Renderer HairRenderer;
	public Renderer LeftEyeRenderer;
	public Renderer RightEyeRenderer;
	public TextureManagerScript TextureManager;
	public Material[] NurseMaterials;
	public Texture UniformTexture;
	public Texture CasualTexture;
	public Texture SocksTexture;
	public Texture FaceTexture;
	public Texture DefaultFaceTexture;
	public Texture CoachFaceTexture;
	public Texture BlackFace;
	public Texture TeacherBodyTexture;
	public Texture MyStockings;
	public Texture[] FaceTextures;
	public Texture[] MaleUniformTextures;
	public Texture[] MaleCasualTextures;
	public Texture[] MaleSocksTextures;
	public Texture[] FemaleUniformTextures;
	public Texture[] FemaleCasualTextures;
	public Texture[] FemaleSocksTextures;
	public Texture[] GanguroUniformTextures;
	public Texture[] GanguroCasualTextures;
	public Texture[] GanguroSocksTextures;
	public Texture[] ForeheadTextures;
	public Texture[] EyeTextures;
	public Texture[] CheekTextures;
	public Texture[] NoseTextures;
	public Texture[] MouthTextures;

	public void SetMaleUniform()
	{
		MyRenderer.material.mainTexture = UniformTexture;
		MyRenderer.materials[FaceID].mainTexture = FaceTexture;
	}

	public void SetFemaleUniform()
	{
		MyRenderer.material.mainTexture = UniformTexture;
		MyRenderer.materials[FaceID].mainTexture = FaceTexture;
	}
}

public class StudentManagerScript : MonoBehaviour
{
	public JsonScript JSON;
	public StudentScript[] Students;
	public StudentScript[] Teachers;
	public GameObject StudentChan;
	public GameObject StudentKun;
	public int SpawnID;
	public float Atmosphere;

	public void SetAtmosphere()
	{
		Atmosphere = PlayerPrefs.GetFloat("SchoolAtmosphere");
	}

	/// <summary>
	/// This builds a bare object with an empty Character child, an Animation and a PromptScript. It
	/// ignores the StudentChan and StudentKun fields and does not instantiate a student model as
	/// the game does.
	/// </summary>
	public void SpawnStudent(int id)
	{
		string studentName = "Student_" + id;
		if (JSON != null && JSON.Students != null && id < JSON.Students.Length && JSON.Students[id] != null && !string.IsNullOrEmpty(JSON.Students[id].Name))
		{
			studentName = JSON.Students[id].Name;
		}
		GameObject student = new GameObject(studentName);
		StudentScript script = student.AddComponent<StudentScript>();
		script.ID = id;
		script.Name = studentName;
		script.Character = new GameObject("Character");
		script.Character.transform.SetParent(student.transform);
		script.CharacterAnimation = script.Character.AddComponent<Animation>();
		script.Prompt = student.AddComponent<PromptScript>();
		if (Students == null || Students.Length <= id)
		{
			Array.Resize(ref Students, id + 1);
		}
		Students[id] = script;
	}
}

public class JsonScript : MonoBehaviour
{
	public StudentJson[] Students;
}

public class StudentJson
{
	public string Name;
	public int Seat;
	public int Class;
	public int Strength;
}

public class ScheduleBlock
{
	public string destination;
	public string action;
}

public class PromptScript : MonoBehaviour
{
	public UISprite[] Circle;
	public UILabel[] Label;
	public bool[] HideButton;
	public bool Hidden;

	public void Hide()
	{
		Hidden = true;
	}
}

public class ShoeRemovalScript : MonoBehaviour
{
	public StudentScript Student;

	public void Start()
	{
		if (Student == null)
		{
			Student = GetComponent<StudentScript>();
		}
	}

	public void PutOnShoes()
	{
		Student.Indoors = true;
	}
}

public class ReputationScript : MonoBehaviour
{
	public float Reputation;
	public float PendingRep;
}

public class WitnessCameraScript : MonoBehaviour
{
	public Camera MyCamera;
	public bool Show;
}

public class SubtitleScript : MonoBehaviour
{
	public string Label;
	public float Timer;

	/// <summary>
	/// This only sets Label to the type and id, sets the timer and writes a log line. No subtitle
	/// is shown and no voice line is played here.
	/// </summary>
	public void UpdateLabel(SubtitleType type, int id, float duration)
	{
		Label = type + " " + id;
		Timer = duration;
		Debug.Log("Subtitle: " + Label);
	}
}

public class CountdownScript : MonoBehaviour
{
}

public class OutlineScript : MonoBehaviour
{
	public Color color;
}

public class TextureManagerScript : MonoBehaviour
{
	// Lays the second picture over the first: a new texture of the first's size, named after both.
	public Texture2D MergeTextures(Texture2D a, Texture2D b)
	{
		// Only the size and the name are set here. No pixels of either input are copied into the
		// result, unlike the game's merge.
		Texture2D merged = new Texture2D(a.width, a.height);
		merged.name = a.name + "+" + b.name;
		return merged;
	}
}

public class CounselorScript : MonoBehaviour
{
}

public class PickpocketMinigameScript : MonoBehaviour
{
}

public class GardeningClubMemberScript : MonoBehaviour
{
}

public class HeadmasterScript : MonoBehaviour
{
	public Animation MyAnimation;
}

public class EyeTestScript : MonoBehaviour
{
	public Animation MyAnimation;
}

public class RivalPoseScript : MonoBehaviour
{
	public GameObject Character;
}

public class DelinquentScript : MonoBehaviour
{
	public GameObject Character;
}

public class DelinquentManagerScript : MonoBehaviour
{
	public GameObject Delinquents;
	public GameObject Panel;
}
