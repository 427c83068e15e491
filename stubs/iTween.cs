// Stand-in for iTween, the tweening library: MoveTo, PunchPosition and the path helpers, run on game
// time by a component that the call adds to the object and that removes itself at the end.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3[] points;
	Vector3 punch;
	float duration, elapsed;

	static iTween Add(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.duration = args.Contains("time") ? Convert.ToSingle(args["time"]) : 1;
		return tween;
	}

	static float Axis(Hashtable args, string axis, float otherwise) { return args.Contains(axis) ? Convert.ToSingle(args[axis]) : otherwise; }

	// "x", "y", "z" move those axes to the given values; "path" moves through its points.
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Vector3 from = target.transform.position;
		var points = new List<Vector3> { from };
		if (args.Contains("path")) points.AddRange((Vector3[])args["path"]);
		else points.Add(new Vector3(Axis(args, "x", from.x), Axis(args, "y", from.y), Axis(args, "z", from.z)));
		Add(target, args).points = points.ToArray();
	}

	// A shake along the given axes that dies away and ends where it began.
	public static void PunchPosition(GameObject target, Hashtable args)
	{
		iTween tween = Add(target, args);
		tween.points = new Vector3[] { target.transform.position };
		tween.punch = new Vector3(Axis(args, "x", 0), Axis(args, "y", 0), Axis(args, "z", 0));
	}

	public void Update()
	{
		elapsed += Time.deltaTime;
		float t = Mathf.Clamp01(elapsed / duration);
		if (points.Length == 1) transform.position = points[0] + punch * (Mathf.Sin(t * 4 * (float)Math.PI) * (1 - t));
		else transform.position = PointOnPath(points, t);
		if (t >= 1) Destroy(this);
	}

	// The point at that fraction of the path's length.
	public static Vector3 PointOnPath(Vector3[] path, float percent)
	{
		float length = 0;
		for (int i = 1; i < path.Length; i++) length += Vector3.Distance(path[i - 1], path[i]);
		float left = Mathf.Clamp01(percent) * length;
		for (int i = 1; i < path.Length; i++)
		{
			float step = Vector3.Distance(path[i - 1], path[i]);
			if (left <= step && step > 0) return Vector3.Lerp(path[i - 1], path[i], left / step);
			left -= step;
		}
		return path[path.Length - 1];
	}

	public static void PutOnPath(GameObject target, Vector3[] path, float percent) { target.transform.position = PointOnPath(path, percent); }
}

// Stand-in for iTween's path component: a named list of nodes.
public class iTweenPath : MonoBehaviour
{
	public string pathName;
	public List<Vector3> nodes = new List<Vector3>();

	public static Vector3[] GetPath(string requestedName)
	{
		foreach (GameObject g in Host.Live())
		{
			iTweenPath p = g.GetComponent<iTweenPath>();
			if (p != null && p.pathName == requestedName) return p.nodes.ToArray();
		}
		return null;
	}
}
