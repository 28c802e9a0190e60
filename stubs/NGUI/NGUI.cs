// A small working replacement for the NGUI UI library, written from what the game's scripts call:
// panels, labels, sliders, buttons, tweens, the spring that scrolls the level list, and the item classes.
using System;
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	float a = 1;
	public float alpha { get => a; set => a = Math.Clamp(value, 0, 1); }
}

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
}

public class UIScrollView : MonoBehaviour
{
}

public class UISlider : MonoBehaviour
{
	float v;
	public float value { get => v; set => v = Math.Clamp(value, 0, 1); }
}

public class UIButton : MonoBehaviour
{
	/// <summary>The button whose click is being handled.</summary>
	public static UIButton current;
	/// <summary>The scene's wiring: the handler a click runs, by its component and method name.</summary>
	public MonoBehaviour onClickTarget;
	public string onClickMethod;

	public void OnClick()
	{
		current = this;
		Engine.Call(onClickTarget, onClickMethod);
		current = null;
	}
}

/// <summary>Plays while enabled, forward at first, and disables itself at the end it plays to.</summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1, delay;
	float factor, wait;
	int direction = 1;

	public void Play() => Begin(1);
	public void PlayReverse() => Begin(-1);

	void Begin(int toward)
	{
		direction = toward;
		wait = delay;
		enabled = true;
	}

	void Update()
	{
		if ((wait -= Time.deltaTime) > 0)
			return;
		factor = Math.Clamp(factor + direction * Time.deltaTime / duration, 0, 1);
		Apply(factor);
		if (factor == (direction + 1) / 2)
			enabled = false;
	}

	protected abstract void Apply(float t);
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void Apply(float t) => transform.localPosition = Vector3.Lerp(from, to, t);
}

public class TweenScale : UITweener
{
	public Vector3 from, to = Vector3.one;
	protected override void Apply(float t) => transform.localScale = Vector3.Lerp(from, to, t);
}

/// <summary>While enabled, moves its object toward target each frame, and disables itself once there.</summary>
public class SpringPanel : MonoBehaviour
{
	public static SpringPanel instance;
	public Vector3 target;
	public float strength = 10;

	void Awake() => instance = this;

	void Update()
	{
		transform.localPosition = Vector3.Lerp(transform.localPosition, target, strength * Time.deltaTime);
		if (System.Numerics.Vector3.Distance(transform.localPosition, target) < 0.5f)
		{
			transform.localPosition = target;
			enabled = false;
		}
	}
}

public static class NGUITools
{
	public static int RandomRange(int min, int max) => UnityEngine.Random.Range(min, max + 1);
}
