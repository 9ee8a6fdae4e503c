// Stand-in for the Interpolate helper: points along a Catmull-Rom curve.
using System.Collections;
using UnityEngine;

public static class Interpolate {

	/// <summary>
	/// Each point, with slices points of the curve between each two; an end point stands in for its
	/// missing outer neighbour, and with loop the curve closes back to the first point. The result
	/// can be enumerated more than once.
	/// </summary>
	public static IEnumerable NewCatmullRom(Vector3[] points, int slices, bool loop) {
		int count = points.Length, segments = loop ? count : count - 1;
		for (int i = 0; i < segments; i++) {
			Vector3 p0 = points[Index(i - 1, count, loop)], p1 = points[i];
			Vector3 p2 = points[Index(i + 1, count, loop)], p3 = points[Index(i + 2, count, loop)];
			yield return p1;
			for (int s = 1; s <= slices; s++) {
				float t = s / (slices + 1f);
				yield return 0.5f * (2 * p1 + (p2 - p0) * t + (2 * p0 - 5 * p1 + 4 * p2 - p3) * (t * t)
					+ (3 * p1 - p0 - 3 * p2 + p3) * (t * t * t));
			}
		}
		yield return points[loop ? 0 : count - 1];
	}

	static int Index(int i, int count, bool loop) => loop ? (i + count) % count : System.Math.Clamp(i, 0, count - 1);
}
