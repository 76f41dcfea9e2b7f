// A small replacement for iTween (outside code), written from this project's calls: Hash and ColorTo.
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// ColorTo adds one of these to the target; over args "time" seconds of game time it brings the
/// target renderer's material colour to the channels given ("r", "g", "b", "a"), then removes itself.
/// </summary>
public class iTween : MonoBehaviour
{
	private Material material;
	private Color from;
	private Color to;
	private float duration;
	private float elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	public static void ColorTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.material = target.GetComponent<Renderer>().material;
		tween.from = tween.material.color;
		tween.to = new Color(Channel(args, "r", tween.from.r), Channel(args, "g", tween.from.g), Channel(args, "b", tween.from.b), Channel(args, "a", tween.from.a));
		tween.duration = args.Contains("time") ? Convert.ToSingle(args["time"]) : 1f;
	}

	private static float Channel(Hashtable args, string key, float current)
	{
		return args.Contains(key) ? Convert.ToSingle(args[key]) : current;
	}

	private void Update()
	{
		this.elapsed += Time.deltaTime;
		float t = this.duration > 0 ? Mathf.Clamp01(this.elapsed / this.duration) : 1f;
		this.material.color = new Color(
			this.from.r + (this.to.r - this.from.r) * t,
			this.from.g + (this.to.g - this.from.g) * t,
			this.from.b + (this.to.b - this.from.b) * t,
			this.from.a + (this.to.a - this.from.a) * t);
		if (t >= 1f)
		{
			Destroy(this);
		}
	}
}
