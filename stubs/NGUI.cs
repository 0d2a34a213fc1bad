// Stand-in for NGUI's widgets (UILabel, UISprite, UIAtlas): they hold what the scripts set; nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UISprite : MonoBehaviour
{
	public UIAtlas atlas;
	public string spriteName;
	public float fillAmount;
}

public class UIAtlas : MonoBehaviour
{
}
