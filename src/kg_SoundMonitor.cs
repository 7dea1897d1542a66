/*
 * Once the source given to MonitorSound stops playing, disables both this component and that
 * source and clears the clip.
 */
using UnityEngine;
using UnityEngine.UI;

public class kg_SoundMonitor : MonoBehaviour
{
	public bool Monitor;
	public AudioSource AudioSourceReference;

	public void MonitorSound( AudioSource _AudioSourceReference ){ AudioSourceReference = _AudioSourceReference; Monitor = true; }

	public void Update()
	{
		if( !AudioSourceReference.isPlaying && Monitor )
		{
			this.enabled = false;
			AudioSourceReference.enabled = false;
			AudioSourceReference.clip = null;
		}
	}
}
