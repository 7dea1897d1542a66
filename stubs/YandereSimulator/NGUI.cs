// Stand-in of the NGUI widgets compiled into Yandere Simulator: the fields the Pose Mod reads and writes. Not NGUI's code.
using UnityEngine;

public class UIRect : MonoBehaviour
{
}

public class UIWidget : UIRect
{
	public Color color = Color.white;
}

public class UILabel : UIWidget
{
	public string text;
}

public class UIBasicSprite : UIWidget
{
	public float fillAmount = 1f;
}

public class UISprite : UIBasicSprite
{
}

public class UIPanel : UIRect
{
	public float alpha = 1f;
}
