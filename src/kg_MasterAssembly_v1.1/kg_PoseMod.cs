using UnityEngine;
using UnityEngine.UI;

public class kg_HighLightBugScript : MonoBehaviour
{
	public kg_PoseMod PoseMode;

	void Update()
	{
		if( !PoseMode ) return;
		if( !PoseMode.Turtle ) return;
		PoseMode.Turtle.Yandere.Egg = false;
		if( PoseMode.Turtle.Show && PoseMode.PoseMode )
		{
			if( PoseMode.Turtle.InputManager.TappedUp )
			{
				PoseMode.Selected = PoseMode.Selected - 1;
				if( PoseMode.Selected == 7 ){ PoseMode.Selected = 6; }
				if( PoseMode.Menu == 1 || PoseMode.Menu == 2 ){ if( PoseMode.Selected == 2 ){ PoseMode.Selected = 1; } }
				PoseMode.UpdateHighlight();
			}
			if( PoseMode.Turtle.InputManager.TappedDown )
			{
				PoseMode.Selected++;;
				if( PoseMode.Selected == 7 ){ PoseMode.Selected = 8; }
				if( PoseMode.Menu == 1 || PoseMode.Menu == 2 ){ if( PoseMode.Selected == 2 ){ PoseMode.Selected = 3; } }
				PoseMode.UpdateHighlight();
			}
			PoseMode.Turtle.Selected = 0;
		}
	}
}
