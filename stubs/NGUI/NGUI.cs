// STAND-IN for NGUI (a paid Unity asset): the two members the scripts use. No drawing.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	public int manualHeight;
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
}
