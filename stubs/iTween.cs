// Stand-in for iTween: MoveTo is used as a timer, so only "time" and "oncomplete" are honoured:
// when the time has run, the message is sent to the object.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		var tween = target.AddComponent<iTween>();
		tween.StartCoroutine(tween.Run(System.Convert.ToSingle(args["time"]), (string)args["oncomplete"]));
	}

	IEnumerator Run(float time, string oncomplete)
	{
		yield return new WaitForSeconds(time);
		if (oncomplete != null) gameObject.SendMessage(oncomplete);
	}
}
