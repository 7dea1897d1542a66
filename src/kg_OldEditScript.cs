/*
 * Keyboard pose editor for one object's child transforms, active only while
 * PoseMode.EditAddedCurrent equals this object's name. Keys 1 and 2 cycle the selected transform,
 * 3 ends editing and 4 toggles Static. With Static off, the other keys nudge the selected
 * transform's local position or a local rotation quaternion component. With Static on, the same
 * keys change a stored world pose, and Update writes that pose back to PoseMode.EditObjectRef[0]
 * every frame. Start and Restart capture that pose and stop the object's animations.
 */
using UnityEngine;
using UnityEngine.UI;

public class kg_OldEditScript : MonoBehaviour
{
	public kg_PoseMod PoseMode;
	/// <summary>
	/// Index into GetComponentsInChildren&lt;Transform&gt;(true), which lists this object's own
	/// transform first, so index 0 is the root.
	/// </summary>
	private int kg_bone;
	private Transform editTransform;
	public bool Static;
	/// <summary>
	/// pos and rot hold EditObjectRef[0]'s world pose; while Static is on, keys edit these copies
	/// rather than the transform.
	/// </summary>
	private Vector3 pos;
	private Quaternion rot;

	void Start()
	{
		kg_bone = 0;
		editTransform = this.gameObject.transform.GetComponentsInChildren<Transform>(true)[kg_bone];
		Static = false;
		pos = PoseMode.EditObjectRef[0].transform.position;
		rot = PoseMode.EditObjectRef[0].transform.rotation;
		// Each step has its own try, so a missing Animation or PickUpScript only skips that step;
		// the first line stops one Animation and the next stops all of them.
		try{PoseMode.EditObjectRef[0].GetComponent<Animation>().Stop();}catch{}
		try{Animation [] kgAnims = PoseMode.EditObjectRef[0].GetComponents<Animation>();for(int i=0;i<kgAnims.Length;i++){ try{ kgAnims[i].Stop(); }catch{} }}catch{}
		try{PoseMode.EditObjectRef[0].GetComponent<PickUpScript>().MyCollider = null;}catch{}
	}

	/// <summary>
	/// Performs the same capture as Start but leaves kg_bone, editTransform and Static as they are,
	/// so it can run again mid-edit.
	/// </summary>
	public void Restart()
	{
		pos = PoseMode.EditObjectRef[0].transform.position;
		rot = PoseMode.EditObjectRef[0].transform.rotation;
		try{PoseMode.EditObjectRef[0].GetComponent<Animation>().Stop();}catch{}
		try{Animation [] kgAnims = PoseMode.EditObjectRef[0].GetComponents<Animation>();for(int i=0;i<kgAnims.Length;i++){ try{ kgAnims[i].Stop(); }catch{} }}catch{}
		try{PoseMode.EditObjectRef[0].GetComponent<PickUpScript>().MyCollider = null;}catch{}
	}

	public void Update()
	{
		// This check sits outside the name check, so a Static object stays pinned even when
		// another object is being edited.
		if( Static )
		{
			PoseMode.EditObjectRef[0].transform.rotation = rot;
			PoseMode.EditObjectRef[0].transform.position = pos;
		}
		// Key 3 clears EditAddedCurrent, so this object ignores keys until that name is set again.
		if( PoseMode.EditAddedCurrent == this.gameObject.name )
		{
			// GetKeyUp fires on release, and the else-if chain handles at most one of keys 3, 1, 2
			// and 4 per frame.
			if( Input.GetKeyUp("3") )
			{
				PoseMode.EditAddedCurrent = "";
			}
			else if( Input.GetKeyUp("1"))
			{
				kg_bone++;
				// The list is fetched again each time, so added or removed children change the
				// count; with 5 transforms, pressing 1 at index 4 gives 5, which wraps to 0.
				if( kg_bone >= this.gameObject.transform.GetComponentsInChildren<Transform>(true).Length ){ kg_bone = 0; }
				editTransform = this.gameObject.transform.GetComponentsInChildren<Transform>(true)[kg_bone];
			}
			else if( Input.GetKeyUp("2"))
			{
				kg_bone--;
				// Pressing 2 at index 0 wraps to the last transform, Length - 1.
				if( kg_bone < 0 ){ kg_bone = this.gameObject.transform.GetComponentsInChildren<Transform>(true).Length - 1; }
				editTransform = this.gameObject.transform.GetComponentsInChildren<Transform>(true)[kg_bone];
			}
			else if( Input.GetKeyUp("4") )
			{
				// The pose is captured again on both toggles, so turning Static on freezes the
				// object where it stands, not at the pose from Start.
				Static = !Static;
				rot = PoseMode.EditObjectRef[0].transform.rotation;
				pos = PoseMode.EditObjectRef[0].transform.position;
			}
			

			// This is read after key 4 is handled, so edit keys in the same frame already use the
			// new mode.
			if( !Static )
			{
			// Keys 8, 9 and 0 add 0.005 to local x, y and z, while i, o and p subtract it; only
			// the first matching key in the chain applies each frame.
			if( Input.GetKeyUp("8") )
				{
					editTransform.localPosition += new Vector3( 0.005f,0,0);
				}
				else if( Input.GetKeyUp("9") )
				{
					editTransform.localPosition += new Vector3( 0,0.005f,0);
				}
				else if( Input.GetKeyUp("0") )
				{
					editTransform.localPosition += new Vector3( 0,0,0.005f);
				}
				else if( Input.GetKeyUp("i") )
				{
					editTransform.localPosition -= new Vector3( 0.005f,0,0);
				}
				else if( Input.GetKeyUp("o") )
				{
					editTransform.localPosition -= new Vector3( 0,0.005f,0);
				}
				else if( Input.GetKeyUp("p") )
				{
					editTransform.localPosition -= new Vector3( 0,0,0.005f);
				}
				else if( Input.GetKeyUp("5") )
				{
					// Keys 5, 6 and 7 add 0.05 to the quaternion's x, y and z, and t, y and u
					// subtract it; w is kept, so (0, 0, 0, 1) becomes the value (0.05, 0, 0, 1)
					// that is assigned.
					editTransform.localRotation = new Quaternion( editTransform.localRotation.x+0.05f,editTransform.localRotation.y,editTransform.localRotation.z,editTransform.localRotation.w);
				}
				else if( Input.GetKeyUp("6") )
				{
					editTransform.localRotation = new Quaternion(editTransform.localRotation.x,editTransform.localRotation.y+0.05f,editTransform.localRotation.z,editTransform.localRotation.w);
				}
				else if( Input.GetKeyUp("7") )
				{
					editTransform.localRotation = new Quaternion(editTransform.localRotation.x,editTransform.localRotation.y,editTransform.localRotation.z+0.05f,editTransform.localRotation.w);
				}
				else if( Input.GetKeyUp("t") )
				{
					editTransform.localRotation = new Quaternion( editTransform.localRotation.x-0.05f,editTransform.localRotation.y,editTransform.localRotation.z,editTransform.localRotation.w);
				}
				else if( Input.GetKeyUp("y") )
				{
					editTransform.localRotation = new Quaternion(editTransform.localRotation.x,editTransform.localRotation.y-0.05f,editTransform.localRotation.z,editTransform.localRotation.w);
				}
				else if( Input.GetKeyUp("u") )
				{
					editTransform.localRotation = new Quaternion(editTransform.localRotation.x,editTransform.localRotation.y,editTransform.localRotation.z-0.05f,editTransform.localRotation.w);
				}
			}
			else
			{
			// In Static mode the same keys change the stored pos and rot instead, and the Static
			// block applies them next frame, so the whole edited object moves in world space
			// rather than the selected bone.
			if( Input.GetKeyUp("8") )
				{
					pos += new Vector3( 0.005f,0,0);
				}
				else if( Input.GetKeyUp("9") )
				{
					pos += new Vector3( 0,0.005f,0);
				}
				else if( Input.GetKeyUp("0") )
				{
					pos += new Vector3( 0,0,0.005f);
				}
				else if( Input.GetKeyUp("i") )
				{
					pos -= new Vector3( 0.005f,0,0);
				}
				else if( Input.GetKeyUp("o") )
				{
					pos -= new Vector3( 0,0.005f,0);
				}
				else if( Input.GetKeyUp("p") )
				{
					pos -= new Vector3( 0,0,0.005f);
				}
				else if( Input.GetKeyUp("5") )
				{
					rot = new Quaternion( rot.x+0.05f,rot.y,rot.z,rot.w);
				}
				else if( Input.GetKeyUp("6") )
				{
					rot = new Quaternion(rot.x,rot.y+0.05f,rot.z,rot.w);
				}
				else if( Input.GetKeyUp("7") )
				{
					rot = new Quaternion(rot.x,rot.y,rot.z+0.05f,rot.w);
				}
				else if( Input.GetKeyUp("t") )
				{
					rot = new Quaternion( rot.x-0.05f,rot.y,rot.z,rot.w);
				}
				else if( Input.GetKeyUp("y") )
				{
					rot = new Quaternion(rot.x,rot.y-0.05f,rot.z,rot.w);
				}
				else if( Input.GetKeyUp("u") )
				{
					rot = new Quaternion(rot.x,rot.y,rot.z-0.05f,rot.w);
				}
			}
		}
	}

	void OnGUI()
	{
		// Shows the selected transform's index, name, local rotation components and world position
		// for the edited object only, and only while ShowGUI is on.
		if( PoseMode.ShowGUI && PoseMode.EditAddedCurrent == this.gameObject.name )
		{
			GUI.color = Color.red;
			GUI.Label( new Rect((Screen.width - 600f),0f,Screen.width,20f), "[] " + kg_bone );
			GUI.Label( new Rect((Screen.width - 600f),20f,Screen.width,20f), editTransform.gameObject.name );
			GUI.Label( new Rect((Screen.width - 600f),40f,Screen.width,20f), "rx " + editTransform.localRotation.x );
			GUI.Label( new Rect((Screen.width - 600f),60f,Screen.width,20f), "ry " + editTransform.localRotation.y );
			GUI.Label( new Rect((Screen.width - 600f),80f,Screen.width,20f), "rz " + editTransform.localRotation.z );
			GUI.Label( new Rect((Screen.width - 600f),100f,Screen.width,20f), "rw " + editTransform.localRotation.w );
			GUI.Label( new Rect((Screen.width - 400f),40f,Screen.width,20f), "px " + editTransform.position.x.ToString("0.000") );
			GUI.Label( new Rect((Screen.width - 400f),60f,Screen.width,20f), "py " + editTransform.position.y.ToString("0.000") );
			GUI.Label( new Rect((Screen.width - 400f),80f,Screen.width,20f), "pz " + editTransform.position.z.ToString("0.000") );
		}
	}
}
