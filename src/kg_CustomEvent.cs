/*
 * Stores an hour and a cutscene name from StartEvent. Once the clock's HourTime reaches that hour,
 * it starts the cutscene and removes itself.
 */
using UnityEngine;

public class kg_CustomEvent : MonoBehaviour
{
	private float Hour;
	private string Cutscene;

	public void StartEvent( float hour, string cutscene ){ Hour = hour; Cutscene = cutscene; }

	void Update()
	{
		if( UnityEngine.Object.FindObjectOfType<ClockScript>().HourTime >= Hour )
		{
			UnityEngine.Object.FindObjectOfType<kg_PoseMod>().StartCutscene(Cutscene, true);
			UnityEngine.Object.Destroy(this);
		}
	}
}
