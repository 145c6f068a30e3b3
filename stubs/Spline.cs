// Stand-in for SuperSplines: a path through its nodes (world points, which the scene gives), in
// straight segments; the param runs 0 to 1 along its length.
using UnityEngine;

public class Spline : MonoBehaviour
{
	public Vector3[] nodes = new Vector3[0];

	float Length()
	{
		float length = 0;
		for (int i = 1; i < nodes.Length; i++) length += Vector3.Distance(nodes[i - 1], nodes[i]);
		return length;
	}

	// The segment at param, and how far along it (0 to 1).
	int Segment(float param, out float along)
	{
		float left = Mathf.Clamp(param, 0, 1) * Length();
		for (int i = 1; i < nodes.Length; i++)
		{
			float d = Vector3.Distance(nodes[i - 1], nodes[i]);
			if (left <= d || i == nodes.Length - 1) { along = d > 0 ? Mathf.Clamp(left / d, 0, 1) : 0; return i; }
			left -= d;
		}
		along = 0;
		return 1;
	}

	public Vector3 GetPositionOnSpline(float param)
	{
		int i = Segment(param, out float along);
		return Vector3.Lerp(nodes[i - 1], nodes[i], along);
	}

	/// <summary>Faces along the curve.</summary>
	public Quaternion GetOrientationOnSpline(float param)
	{
		int i = Segment(param, out _);
		return Quaternion.LookRotation(nodes[i] - nodes[i - 1]);
	}

	/// <summary>The param of the nearest point: the point's projection on each segment, the closest kept.</summary>
	public float GetClosestPointParam(Vector3 point, int iterations)
	{
		float best = float.MaxValue, bestParam = 0, start = 0, length = Length();
		for (int i = 1; i < nodes.Length; i++)
		{
			Vector3 a = nodes[i - 1], ab = nodes[i] - a;
			float d = ab.magnitude;
			float t = d > 0 ? Mathf.Clamp(Vector3.Dot(point - a, ab) / (d * d), 0, 1) : 0;
			float distance = Vector3.Distance(point, a + ab * t);
			if (distance < best) { best = distance; bestParam = (start + t * d) / length; }
			start += d;
		}
		return bestParam;
	}
}
