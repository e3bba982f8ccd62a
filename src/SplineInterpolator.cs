using UnityEngine;

// Moves the object along a Catmull-Rom curve through the nodes, ending at the last.
public class SplineInterpolator : MonoBehaviour
{
	Transform[] nodes;
	float duration, progress;

	public void StartInterpolation(Transform[] path, float time){
		nodes = path;
		duration = time;
		progress = 0;
	}

	void Update () {
		// Disabling the controller stops the object too.
		if (nodes == null || !GetComponent<SplineController>().enabled)
			return;

		progress = Mathf.Clamp(progress + Time.deltaTime / duration, 0, 1);
		int last = nodes.Length - 1;
		float s = progress * last;
		int i = System.Math.Min((int)s, last - 1);
		float t = s - i;
		Vector3 p0 = nodes[System.Math.Max(i - 1, 0)].position, p1 = nodes[i].position;
		Vector3 p2 = nodes[i + 1].position, p3 = nodes[System.Math.Min(i + 2, last)].position;
		transform.position = (p1 * 2 + (p2 - p0) * t + (p0 * 2 - p1 * 5 + p2 * 4 - p3) * (t * t) + (p1 * 3 - p0 - p2 * 3 + p3) * (t * t * t)) * 0.5f;
	}
}
