/*
 * Awake creates three empty 0×0 textures for the public texture fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class kg_TextureModule : MonoBehaviour
{
	public Texture2D Tex0;
	public Texture2D Tex1;
	public Texture2D Tex2;

	void Awake(){ Tex0 = new Texture2D(0,0); Tex1 = new Texture2D(0,0); Tex2 = new Texture2D(0,0); }
}
