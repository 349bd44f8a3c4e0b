// Stand-in for the iTween tweening plug-in: a small working replacement with linear motion for every ease type.
using System;
using System.Collections;
using UnityEngine;

// A running tween is an iTween component on its target; it removes itself when it ends.
public class iTween : MonoBehaviour
{
	public enum EaseType { easeInBack, spring, easeInCubic, linear }

	string kind;
	float time;
	float delay;
	float elapsed;
	bool begun;
	bool ended;
	Action begin;
	Action<float> step;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		bool local = IsLocal(args);
		Transform tr = target.transform;
		Vector3 start = new Vector3(0f, 0f, 0f);
		Vector3 end = start;
		iTween tween = Launch(target, "move", args);
		tween.begin = () => {
			start = local ? tr.localPosition : tr.position;
			end = Axes(args, start);
		};
		tween.step = t => Place(tr, local, Lerp(start, end, t));
	}

	public static void MoveFrom(GameObject target, Hashtable args)
	{
		bool local = IsLocal(args);
		Transform tr = target.transform;
		Vector3 end = local ? tr.localPosition : tr.position;
		Vector3 start = Axes(args, end);
		iTween tween = Launch(target, "move", args);
		Place(tr, local, start);
		tween.begin = () => { };
		tween.step = t => Place(tr, local, Lerp(start, end, t));
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Transform tr = target.transform;
		Vector3 start = tr.localScale;
		Vector3 end = start;
		iTween tween = Launch(target, "scale", args);
		tween.begin = () => {
			start = tr.localScale;
			end = Axes(args, start);
		};
		tween.step = t => tr.localScale = Lerp(start, end, t);
	}

	public static void AudioTo(GameObject target, Hashtable args)
	{
		AudioSource source = args["audiosource"] as AudioSource;
		if (source == null)
			source = target.GetComponent<AudioSource>();
		float start = 0f;
		float end = 0f;
		iTween tween = Launch(target, "audio", args);
		tween.begin = () => {
			if (!source)
				return;
			start = source.volume;
			end = Get(args, "volume", start);
		};
		tween.step = t => {
			if (source)
				source.volume = Lerp(start, end, t);
		};
	}

	public static void ValueTo(GameObject target, Hashtable args)
	{
		// Only numbers are read for from and to; iTween's ValueTo also tweens vectors, colours and
		// rects, which Convert.ToSingle here cannot convert.
		float from = Get(args, "from", 0f);
		float to = Get(args, "to", 0f);
		string onupdate = args["onupdate"] as string;
		iTween tween = Launch(target, "value", args);
		tween.begin = () => { };
		tween.step = t => {
			// The value always goes to the tweened object; the onupdatetarget argument that iTween
			// honours is ignored in this stub.
			if (onupdate != null)
				target.SendMessage(onupdate, Lerp(from, to, t));
		};
	}

	static iTween Launch(GameObject target, string kind, Hashtable args)
	{
		iTween added = target.AddComponent<iTween>();
		added.kind = kind;
		// Only time and delay are read; speed, oncomplete and onstart, which iTween honours, are
		// ignored here.
		added.time = Get(args, "time", 1f);
		added.delay = Get(args, "delay", 0f);
		return added;
	}

	void End()
	{
		ended = true;
		Destroy(this);
	}

	void Update()
	{
		if (ended)
			return;
		float dt = Time.deltaTime;
		if (!begun) {
			delay -= dt;
			if (delay > 0f)
				return;
			dt = -delay;
			begun = true;
			// A tween that begins ends the running one of the same kind on its target.
			foreach (iTween old in gameObject.GetComponents<iTween>())
				if (old != this && old.begun && old.kind == kind)
					old.End();
			begin();
		}
		elapsed += dt;
		float t = time > 0f ? Math.Min(elapsed / time, 1f) : 1f;
		step(t);
		if (t >= 1f)
			End();
	}

	static float Get(Hashtable args, string key, float fallback)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
	}

	static bool IsLocal(Hashtable args)
	{
		return args["islocal"] is bool local && local;
	}

	// The given x, y, z; a missing axis keeps its value in current.
	static Vector3 Axes(Hashtable args, Vector3 current)
	{
		// Only x, y and z are read; the position argument that iTween's MoveTo and MoveFrom also
		// accept is ignored here.
		return new Vector3(Get(args, "x", current.x), Get(args, "y", current.y), Get(args, "z", current.z));
	}

	static void Place(Transform tr, bool local, Vector3 value)
	{
		if (local)
			tr.localPosition = value;
		else
			tr.position = value;
	}

	static float Lerp(float a, float b, float t)
	{
		return t >= 1f ? b : a + (b - a) * t;
	}

	static Vector3 Lerp(Vector3 a, Vector3 b, float t)
	{
		return new Vector3(Lerp(a.x, b.x, t), Lerp(a.y, b.y, t), Lerp(a.z, b.z, t));
	}
}
