// Stand-in for 2D Toolkit (tk2d*): sprites and cameras that hold their values; no rendering.
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
	public Color color = Color.white;
	public Vector3 scale = Vector3.one;
	public string spriteName = "";
	/// <summary>
	/// This only records the name; real tk2d looks it up in the sprite collection and redraws.
	/// </summary>
	public void SetSprite(string name) { spriteName = name; }
}

public class tk2dSprite : tk2dBaseSprite { }

public class tk2dCamera : MonoBehaviour
{
	[System.Serializable]
	public class tk2dCameraSettings { public float orthographicPixelsPerMeter = 100f; }
	public tk2dCameraSettings CameraSettings = new tk2dCameraSettings();
	public int nativeResolutionWidth = 960;
	public int nativeResolutionHeight = 640;
	public Vector2 forceResolution;
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
	public Vector3 scale = Vector3.one;
	public Color color = Color.white;
}

public class tk2dButton : MonoBehaviour
{
}

public class tk2dSlicedSprite : tk2dBaseSprite { public Vector2 dimensions; }

public class tk2dClippedSprite : tk2dBaseSprite { public Rect ClipRect = new Rect(0, 0, 1, 1); }

public class tk2dSpriteAnimator : MonoBehaviour
{
	public string playing;
	public void Play(string clip) { playing = clip; }
}
