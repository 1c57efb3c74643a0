// Stand-in for the LeanTween tween library: moveX and moveY move a RectTransform's anchored
// position through the engine's frames, after the delay, in scaled time unless told to ignore
// the time scale; the ease is taken and left out.
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { easeSpring }

public class LTDescr
{
	internal RectTransform rect;
	internal bool alongY;
	internal float from;
	internal float to;
	internal float time;
	internal float delay;
	internal float passed;
	internal bool ignoreTimeScale;

	public LTDescr setEase(LeanTweenType ease)
	{
		return this;
	}

	public LTDescr setDelay(float delay)
	{
		this.delay = delay;
		return this;
	}

	public LTDescr setIgnoreTimeScale(bool ignore)
	{
		ignoreTimeScale = ignore;
		return this;
	}
}

public static class LeanTween
{
	static List<LTDescr> tweens = new List<LTDescr>();

	public static LTDescr moveX(RectTransform rect, float to, float time)
	{
		return Add(new LTDescr { rect = rect, to = to, time = time });
	}

	public static LTDescr moveY(RectTransform rect, float to, float time)
	{
		return Add(new LTDescr { rect = rect, alongY = true, to = to, time = time });
	}

	static LTDescr Add(LTDescr tween)
	{
		tweens.Add(tween);
		return tween;
	}

	/// <summary>
	/// The engine calls this once a frame. A tween starts from where its rect is when its delay
	/// has passed, and moves linearly.
	/// </summary>
	internal static void update()
	{
		foreach (LTDescr tween in tweens.ToArray())
		{
			float delta = tween.ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
			tween.delay -= delta;
			if (tween.delay > 0)
			{
				continue;
			}
			if (tween.passed == 0)
			{
				tween.from = tween.alongY ? tween.rect.anchoredPosition3D.y : tween.rect.anchoredPosition3D.x;
			}
			tween.passed += delta;
			float value = tween.from + (tween.to - tween.from) * Mathf.Clamp01(tween.passed / tween.time);
			if (tween.alongY)
			{
				tween.rect.anchoredPosition3D.y = value;
			}
			else
			{
				tween.rect.anchoredPosition3D.x = value;
			}
			if (tween.passed >= tween.time)
			{
				tweens.Remove(tween);
			}
		}
	}
}
