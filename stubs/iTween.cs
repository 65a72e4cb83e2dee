// Stand-in for the iTween animation asset: MoveTo puts the object at the hash's "x" and "y" at once, in local
// space (z stays); time, delay and ease are not played out.
using System.Collections;
using UnityEngine;

public class iTween
{
	public enum EaseType { easeOutBounce, easeOutBack }

	public static void MoveTo(GameObject target, Hashtable args)
	{
		var p = target.transform.localPosition;
		target.transform.localPosition = new Vector3(System.Convert.ToSingle(args["x"]), System.Convert.ToSingle(args["y"]), p.z);
	}

	/// <summary>Pairs its arguments, name then value, into a Hashtable.</summary>
	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}
}
