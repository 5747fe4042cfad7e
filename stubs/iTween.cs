// Stand-in for the iTween animation plug-in: MoveTo puts the object at the x (and y) given at once,
// with no easing over time.
using System.Collections;
using UnityEngine;

public class iTween
{
	public enum EaseType { linear }

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Vector3 position = target.transform.position;
		position.x = (float)(args["x"] ?? position.x);
		position.y = (float)(args["y"] ?? position.y);
		target.transform.position = position;
	}
}
