// Stand-in for the NGUI widget kit: only the members this project calls.
using System;
using UnityEngine;
using AnimationOrTween;

public class UIRect : MonoBehaviour {
	public UIRect parent => transform.parent?.gameObject.GetComponent<UIRect>();
}
public class UIWidget : UIRect { public Color color = new Color(1, 1, 1, 1); }
public class UILabel : UIWidget { public string text = ""; }
public class UISprite : UIWidget { }
public class UIPanel : UIRect { public float alpha = 1f; }

public class UIButton : MonoBehaviour {
	public string normalSprite;
	public Action onClick;

	/// <summary>A click reaches onClick only on a shown, enabled button whose Collider, if any, is enabled.</summary>
	public void Click() {
		var collider = GetComponent<Collider>();
		if (enabled && gameObject.activeInHierarchy && (collider == null || collider.enabled)) onClick?.Invoke();
	}
}

/// <summary>Scales its transform from `from` to `to` over duration while enabled, then turns itself off.</summary>
public class TweenScale : MonoBehaviour {
	public Vector3 from, to = new Vector3(1, 1, 1);
	public float duration = 1f;
	float factor;
	Direction direction = Direction.Forward;

	public void PlayForward() => Play(Direction.Forward);
	public void PlayReverse() => Play(Direction.Reverse);
	void Play(Direction playDirection) {
		direction = playDirection;
		enabled = true;
	}

	void Update() {
		factor = Math.Clamp(factor + (int)direction * Time.deltaTime / duration, 0f, 1f);
		float Lerp(float a, float b) => a + (b - a) * factor;
		transform.localScale = new Vector3(Lerp(from.x, to.x), Lerp(from.y, to.y), Lerp(from.z, to.z));
		if (factor == (direction == Direction.Forward ? 1f : 0f)) enabled = false;
	}
}
