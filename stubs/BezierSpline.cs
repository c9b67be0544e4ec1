// Stand-in for the Bezier spline library of the camera paths: chained cubic Bezier curves, walked by
// arc length.
using UnityEngine;

public class BezierSplineComponent : MonoBehaviour
{
	// In this object's space: a start point, then two handles and an end point for each piece.
	public Vector3[] points;

	public BaseSpline Spline { get { return new BaseSpline(points); } }
}

public class BaseSpline
{
	// Samples a piece for the arc-length table.
	const int steps = 64;

	readonly Vector3[] points;
	readonly float[] lengths;

	public BaseSpline(Vector3[] points)
	{
		this.points = points;
		lengths = new float[(points.Length - 1) / 3 * steps + 1];
		for (int i = 1; i < lengths.Length; i++)
			lengths[i] = lengths[i - 1] + Vector3.Distance(Evaluate((i - 1) / (float)steps), Evaluate(i / (float)steps));
	}

	float Length { get { return lengths[lengths.Length - 1]; } }

	public SplineIterator GetIterator() { return new SplineIterator(this); }

	/// <summary>u runs from 0 to the number of pieces.</summary>
	Vector3 Evaluate(float u)
	{
		int piece = System.Math.Min((int)u, (points.Length - 1) / 3 - 1);
		float t = u - piece, s = 1f - t;
		int k = piece * 3;
		return points[k] * (s * s * s) + points[k + 1] * (3f * s * s * t) + points[k + 2] * (3f * s * t * t) + points[k + 3] * (t * t * t);
	}

	Vector3 PointAt(float distance)
	{
		int i = 1;
		while (i < lengths.Length - 1 && lengths[i] < distance)
			i++;
		float span = lengths[i] - lengths[i - 1];
		float f = span > 0f ? Mathf.Clamp((distance - lengths[i - 1]) / span, 0f, 1f) : 0f;
		return Evaluate((i - 1 + f) / steps);
	}

	public class SplineIterator
	{
		readonly BaseSpline spline;
		Transform transform;
		float distance;

		internal SplineIterator(BaseSpline spline) { this.spline = spline; }

		/// <summary>Positions are placed by that transform.</summary>
		public void SetTransform(Transform t) { transform = t; }

		/// <summary>Moves to that fraction of the curve's length.</summary>
		public void SetOffsetPercent(float percent) { distance = percent * spline.Length; }

		/// <summary>Moves on by that arc length, stopping at the end.</summary>
		public void Iterate(float step) { distance = Mathf.Clamp(distance + step, 0f, spline.Length); }

		public Vector3 GetPosition()
		{
			Vector3 p = spline.PointAt(distance);
			return transform != null ? transform.TransformPoint(p) : p;
		}
	}
}
