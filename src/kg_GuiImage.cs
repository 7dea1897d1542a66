/*
 * Loads an image file from the streaming assets folder into a texture and draws it at a stored
 * rectangle on every GUI pass while Show is set.
 */
using UnityEngine;
using System.IO;
using UnityEngine.UI;

public class kg_GuiImage : MonoBehaviour
{
	public Texture2D Image;
	public Rect ImageRect;
	public bool Show;
	public string ID;

	public void DisplayImage( string i, Rect ir, string _id )
	{
		// The old texture is destroyed before a new one takes its place, whereas ChangeImage
		// reloads into the current texture.
		Destroy(Image);
		Image = new Texture2D(0,0);
		Image.LoadImage(System.IO.File.ReadAllBytes(Application.streamingAssetsPath+"/"+i));
		ImageRect = ir;
		ID = _id;
		Show = true;
	}

	public void ChangeImage( string i ){ Image.LoadImage(System.IO.File.ReadAllBytes(Application.streamingAssetsPath+"/"+i)); }

	public void OnGUI(){ if( Show ){ GUI.DrawTexture(ImageRect,Image); } }
}
