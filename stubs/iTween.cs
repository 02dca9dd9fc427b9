// Stand-in for the iTween tweening library: a small replacement written from UIController's call, not iTween's code.
// MoveTo moves the target along a path's nodes at an even speed over "time" seconds, back and forth for good with
// LoopType.pingPong; iTweenPath holds a named path.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum LoopType { none, pingPong }

	Vector3[] path;
	float time, elapsed;
	LoopType loop;

	public static Hashtable Hash (params object[] args) {
		Hashtable table = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2) {
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	public static void MoveTo (GameObject target, Hashtable args) {
		iTween tween = target.AddComponent<iTween> ();
		tween.path = (Vector3[])args["path"];
		tween.time = Convert.ToSingle (args["time"]);
		tween.loop = args["looptype"] is LoopType l ? l : LoopType.none;
	}

	void Update () {
		elapsed += Time.deltaTime;
		float share = loop == LoopType.pingPong ? Mathf.PingPong (elapsed / time, 1) : Mathf.Clamp01 (elapsed / time);
		float length = 0;
		for (int i = 1; i < path.Length; i++) {
			length += Vector3.Distance (path[i - 1], path[i]);
		}
		float left = share * length;
		for (int i = 1; i < path.Length; i++) {
			float part = Vector3.Distance (path[i - 1], path[i]);
			if (left <= part || i == path.Length - 1) {
				transform.position = path[i - 1] + (path[i] - path[i - 1]) * (part > 0 ? Mathf.Clamp01 (left / part) : 1);
				return;
			}
			left -= part;
		}
	}
}

public class iTweenPath : MonoBehaviour {
	public string pathName;
	public Vector3[] nodes;

	public static Vector3[] GetPath (string requestedName) {
		iTweenPath found = Engine.objects.Find (g => g.GetComponent<iTweenPath> () && g.GetComponent<iTweenPath> ().pathName == requestedName)?.GetComponent<iTweenPath> ();
		return found ? found.nodes : null;
	}
}
