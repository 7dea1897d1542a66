/*
 * The first Update after MonitorImage disables both this component and the given image component,
 * destroys that component's texture and nulls the field.
 */
using UnityEngine;
using UnityEngine.UI;

public class kg_ImageMonitor : MonoBehaviour
{
	public bool Display;
	public kg_GuiImage kg_GuiImageReference;

	public void MonitorImage( kg_GuiImage _kg_GuiImageReference ){ kg_GuiImageReference = _kg_GuiImageReference; Display = true; }

	public void Update()
	{
		if( Display )
		{
			this.enabled = false;
			kg_GuiImageReference.enabled = false;
			Destroy(kg_GuiImageReference.Image);
			kg_GuiImageReference.Image = null;
		}
	}
}
