/*
 * Starts the named cutscene whenever Key is pressed, or only the first time if Once is set.
 */
using UnityEngine;

public class kg_Key : MonoBehaviour
{
	public string Key;
	public string Cutscene;
	public bool Once;

	void Update()
	{
		if( Input.GetKeyDown(Key) )
		{
			UnityEngine.Object.FindObjectOfType<kg_PoseMod>().StartCutscene(Cutscene, true);
			if( Once ){ UnityEngine.Object.Destroy(this); }
		}
	}
}
