// Stand-in for the iTween tweening asset, not the asset itself: written from its callers. FadeTo
// and MoveTo work through an iTween component that they add to the target object; keys of Hash are
// matched whatever their case.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	public enum LoopType { none, loop, pingPong }

	Hashtable args;
	bool fade, unscaled, local, pingPong;
	float from, to, time, speed, elapsed;

	public static Hashtable Hash (params object[] args) {
		Hashtable hash = new Hashtable (StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i < args.Length; i += 2)
			hash [args [i]] = args [i + 1];
		return hash;
	}

	// Moves the alpha of the renderer's colour to "a" over "time" seconds.
	public static void FadeTo (GameObject target, Hashtable args) {
		iTween tween = Begin (target, args);
		tween.fade = true;
		tween.from = target.GetComponent<Renderer> ().material.color.a;
		tween.to = Convert.ToSingle (args ["a"]);
		tween.time = Convert.ToSingle (args ["time"]);
	}

	// Moves the y (local with "islocal") to "y" at "speed" units a second, back and forth for ever
	// with LoopType.pingPong.
	public static void MoveTo (GameObject target, Hashtable args) {
		iTween tween = Begin (target, args);
		tween.local = Equals (args ["islocal"], true);
		tween.from = tween.local ? target.transform.localPosition.y : target.transform.position.y;
		tween.to = Convert.ToSingle (args ["y"]);
		tween.speed = Convert.ToSingle (args ["speed"]);
		tween.pingPong = Equals (args ["looptype"], LoopType.pingPong);
	}

	static iTween Begin (GameObject target, Hashtable args) {
		iTween tween = target.AddComponent<iTween> ();
		tween.args = args;
		tween.unscaled = Equals (args ["ignoretimescale"], true);
		return tween;
	}

	void Update () {
		float step = unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
		elapsed += step;
		if (fade) {
			Material m = GetComponent<Renderer> ().material;
			Color c = m.color;
			c.a = elapsed >= time ? to : from + (to - from) * elapsed / time;
			m.color = c;
			if (elapsed >= time)
				Complete ();
			return;
		}
		Vector3 p = local ? transform.localPosition : transform.position;
		bool arrived = Math.Abs (to - p.y) <= speed * step;
		p.y = arrived ? to : p.y + Math.Sign (to - p.y) * speed * step;
		if (local)
			transform.localPosition = p;
		else
			transform.position = p;
		if (arrived && pingPong) {
			to = from;
			from = p.y;
		} else if (arrived) {
			Complete ();
		}
	}

	void Complete () {
		Destroy (this);
		if (args.ContainsKey ("onComplete"))
			gameObject.SendMessage ((string)args ["onComplete"]);
	}
}
