using UnityEngine;

// The rival's path: hands its nodes and duration to the interpolator on the same object.
public class SplineController : MonoBehaviour
{
	public Transform[] nodes;
	public float duration = 10;

	void Start () {
		GetComponent<SplineInterpolator>().StartInterpolation(nodes, duration);
	}
}
