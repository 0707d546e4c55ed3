// Stand-in for the NGUI user-interface library: the members the game's menus call. UICamera
// passes each key pressed this frame to the selected object as OnKey, as NGUI does.
using System;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public static GameObject selectedObject;

	void Update()
	{
		foreach (KeyCode key in Enum.GetValues(typeof(KeyCode)))
			if (Input.GetKeyDown(key) && selectedObject != null)
				selectedObject.SendMessage("OnKey", key, SendMessageOptions.DontRequireReceiver);
	}
}

public class UIButton : MonoBehaviour
{
	public bool isHovered;
	public void OnHover(bool isOver) => isHovered = isOver;
}

public class UIButtonScale : MonoBehaviour
{
	public float duration = 0.2f;
	public Vector3 hover = new Vector3(1.1f, 1.1f, 1.1f);
}

// Scales its object from where it is to the target over the duration.
public class TweenScale : MonoBehaviour
{
	public Vector3 from, to;
	public float duration, elapsed;

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		var tween = go.GetComponent<TweenScale>() ?? go.AddComponent<TweenScale>();
		tween.from = go.transform.localScale;
		tween.to = scale;
		tween.duration = duration;
		tween.elapsed = 0;
		if (duration <= 0) go.transform.localScale = scale;
		return tween;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		transform.localScale = Vector3.Lerp(from, to, duration <= 0 ? 1 : elapsed / duration);
	}
}

public class UISprite : MonoBehaviour
{
	public int depth;
}

public class UIScrollBar : MonoBehaviour
{
	public float scrollValue;
}
