/*
 * Flies this object along a sequence of points supplied by AirPlaneManager, steering toward the
 * current point and moving to the next one once within 2 units. After totalNodes advances it
 * destroys itself. The path enumerator must be assigned before Start runs, since Start reads the
 * first point from it.
 */
using UnityEngine;
using System.Collections;

public class AirPlaneBehaviour : MonoBehaviour {

	public 	float speed;
	public IEnumerator path;
	private Vector3 currentNode;
	private Vector3 refVel;
	private Vector3 heading;
	private Vector3 endPoint;
	private Vector3 startPoint;
	private int nodeIdx;
	

	// Use this for initialization
	void Start () {
		path.MoveNext();
		currentNode = (Vector3)path.Current;
	}
	
	// Update is called once per frame
	void Update () {
		if(nodeIdx < AirPlaneManager.instance.totalNodes)
		{
			if(Vector3.Distance(transform.position, currentNode) < 2.0f)
			{
				path.MoveNext();
				currentNode = (Vector3)path.Current;
				nodeIdx++;
			}
		}
		else
			Destroy (gameObject);

		// The heading is smoothed over about 0.1 seconds, so the plane turns gradually instead of
		// snapping toward each new point.
		heading = Vector3.SmoothDamp(heading, (currentNode - transform.position).normalized, ref refVel, 0.1f);
		transform.position += heading * Time.deltaTime * speed;
		transform.rotation = Quaternion.LookRotation(heading);
	}

	float DistanceFromLine(){
		return Vector3.Cross((endPoint - startPoint).normalized, transform.position - startPoint).magnitude;
	}
}
