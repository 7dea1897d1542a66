// Stand-in of Yandere Simulator's own scripts (Assembly-CSharp): fields the Pose Mod reads and writes, each method doing what its name says. Not the game's code.
// This file: the school around the characters (clock, doors, music, menus, attachers).
using System.Collections.Generic;
using UnityEngine;

public class ClockScript : MonoBehaviour
{
	public float PresentTime;
	public float HourTime;
	public bool StopTime;
	public string TimeText;
	public Light MainLight;

	void Update()
	{
		if (!StopTime)
		{
			PresentTime += Time.deltaTime;
		}
		HourTime = PresentTime / 60f;
	}
}

public class DoorScript : MonoBehaviour
{
	public StudentScript Student;
	public bool Locked;
	public bool Open;

	public void LockDoor()
	{
		Locked = true;
	}

	public void OpenDoor()
	{
		Open = true;
	}
}

public class JukeboxScript : MonoBehaviour
{
	public float Volume;
	public float LastVolume;
	public float FadeSpeed;
	public bool Stopped;

	public void GameOver()
	{
		Stopped = true;
	}
}

public class NotificationManagerScript : MonoBehaviour
{
	public Dictionary<NotificationType, string> NotificationMessages = new Dictionary<NotificationType, string>();
	public string LastNotification;

	public void DisplayNotification(NotificationType type)
	{
		NotificationMessages.TryGetValue(type, out LastNotification);
		Debug.Log("Notification: " + LastNotification);
	}
}

public class RooftopScript : MonoBehaviour
{
	public GameObject Fence;
	public GameObject Railing;
}

public class DebugMenuScript : MonoBehaviour
{
	public Transform[] TeleportSpot;
	public ZoomScript Zoom;

	public void UpdateCensor()
	{
		// The stand-in draws nothing, so there is no censor to update.
	}
}

public class ZoomScript : MonoBehaviour
{
	public bool OverShoulder;
}

public class DemonPortalScript : MonoBehaviour
{
	public GameObject HUD;
}

public class ModelAttacher : MonoBehaviour
{
	public GameObject Attachment;
	public Transform PelvisRoot;

	public void Attach(bool worldPositionStays)
	{
		Attachment.transform.SetParent(PelvisRoot, worldPositionStays);
	}
}

public class RiggedAccessoryAttacher2 : MonoBehaviour
{
	public GameObject root;
	public GameObject accessory;
	public Material[] accessoryMaterials;
}

public class SpyScript : MonoBehaviour
{
	public bool Spying;

	public void End()
	{
		Spying = false;
	}
}

public class PickUpScript : MonoBehaviour
{
	public Collider MyCollider;
}
