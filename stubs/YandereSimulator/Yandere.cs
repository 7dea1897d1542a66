// Stand-in of Yandere Simulator's own scripts (Assembly-CSharp): fields the Pose Mod reads and writes, each method doing what its name says. Not the game's code.
// This file: Yandere-chan (YandereScript) and the parts reached through her.
using UnityEngine;

public class YandereScript : MonoBehaviour
{
	public GameObject Character;
	public Animation CharacterAnimation;
	public SkinnedMeshRenderer MyRenderer;
	public CharacterController MyController;
	public Transform Head;
	public GameObject CinematicCamera;
	public Camera HeartCamera;
	public UIPanel HUD;
	public RPG_Camera RPGCamera;
	public ShoulderCameraScript ShoulderCamera;
	public SelectiveGrayscale SelectGrayscale;
	public PauseScreenScript PauseScreen;
	public PoliceScript Police;
	public JukeboxScript Jukebox;
	public StudentManagerScript StudentManager;
	public DebugMenuScript TheDebugMenuScript;
	public RiggedAccessoryAttacher PantyAttacher;
	public GameObject EasterEggMenu;
	public GameObject TornadoHair;
	public GameObject[] ClubAccessories;
	public GameObject[] Hairstyles;
	public int Hairstyle;
	public int Schoolwear;
	public Texture[] UniformTextures;
	public Texture[] CasualTextures;
	public Texture FaceTexture;
	public Texture NudePanties;
	public Mesh NoTorsoMesh;
	public Material SlenderSkybox;
	public WeaponScript[] Weapon;
	public string IdleAnim;
	public string WalkAnim;
	public string RunAnim;
	public float Sanity = 100f;
	public bool SanityBased;
	public bool CanMove = true;
	public bool HeavyWeight;
	public bool Egg;

	public void EmptyHands()
	{
		foreach (WeaponScript weapon in Weapon)
		{
			if (weapon != null)
			{
				weapon.gameObject.SetActive(false);
			}
		}
	}

	public void UpdateHair()
	{
		for (int i = 0; i < Hairstyles.Length; i++)
		{
			if (Hairstyles[i] != null)
			{
				Hairstyles[i].SetActive(i == Hairstyle);
			}
		}
	}

	public void SetUniform()
	{
		MyRenderer.material.mainTexture = UniformTextures[Schoolwear];
	}
}

public class PauseScreenScript : MonoBehaviour
{
	public YandereScript Yandere;
	public StudentManagerScript StudentManager;
	public InputManagerScript InputManager;
	public UISprite[] PhoneIcons;
	public int Selected;
	public bool Show;

	void Update()
	{
		if (Input.GetKeyDown("escape"))
		{
			Show = !Show;
		}
	}

	public void UpdateSelection()
	{
		if (Selected < 0)
		{
			Selected = PhoneIcons.Length - 1;
		}
		if (Selected >= PhoneIcons.Length)
		{
			Selected = 0;
		}
	}
}

public class InputManagerScript : MonoBehaviour
{
	public bool TappedUp;
	public bool TappedDown;

	void Update()
	{
		TappedUp = Input.GetKeyDown("up");
		TappedDown = Input.GetKeyDown("down");
	}
}

public class PoliceScript : MonoBehaviour
{
	public ClockScript Clock;
	public HeartbrokenScript Heartbroken;
}

public class HeartbrokenScript : MonoBehaviour
{
	public bool Exposed;
}

public class ShoulderCameraScript : MonoBehaviour
{
	public GameObject HeartbrokenCamera;
}

public class SelectiveGrayscale : MonoBehaviour
{
	public float desaturation;
	public float tolerance;
	public float sensitivity;
	public Color filterColor;
}

public class RiggedAccessoryAttacher : MonoBehaviour
{
	public SkinnedMeshRenderer newRenderer;
}

public class WeaponScript : MonoBehaviour
{
}

public class RPG_Camera : MonoBehaviour
{
}
