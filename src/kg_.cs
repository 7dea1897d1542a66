/*
 * StartUp asks Unity to load the level named Final.
 */
using UnityEngine;

public class kg_ : MonoBehaviour
{
	public void StartUp(){ Application.LoadLevel("Final"); }
}
