/*
 * Every 8 to 40 seconds, spawns either one plane or a formation of three. Each plane follows a
 * Catmull-Rom curve through three points around a reference transform: a start behind it, a middle
 * point above it, and an end ahead of it. Each plane gets its own enumerator over that curve. The
 * shared totalNodes value tells every plane how many points to consume before it removes itself.
 */
using UnityEngine;
using System.Collections;

public class AirPlaneManager : SingletonBehaviour<AirPlaneManager> {

	public GameObject 		airPlanePrefab;
	public Transform 		relateMiddlePointToThis;
	public bool multipleEnviroPlanes;
	public Vector3 middlePointOffset;

	public IEnumerable 		path;
	[HideInInspector]
	public int totalNodes = 13;
	private int nodes = 13;

	public void SpawnPlane(){
		
		Vector3	s = relateMiddlePointToThis.position + relateMiddlePointToThis.right * middlePointOffset.x
			- relateMiddlePointToThis.forward * middlePointOffset.z + Vector3.up * middlePointOffset.y;
		Vector3	e = relateMiddlePointToThis.position + relateMiddlePointToThis.right * middlePointOffset.x 
			+ Vector3.up * middlePointOffset.y;
		Vector3	f = relateMiddlePointToThis.position + relateMiddlePointToThis.right * middlePointOffset.x
			+ relateMiddlePointToThis.forward * middlePointOffset.z + Vector3.up * Random.Range(middlePointOffset.y, 75.0f);
		path = Interpolate.NewCatmullRom(new Vector3[]{s, e, f}, nodes, false);

		// With nodes = 13, this gives 29 advances per plane.
		totalNodes = nodes * 2 + 3;
		GameObject plane = (GameObject)Instantiate (airPlanePrefab, s, Quaternion.LookRotation (e - s));
		plane.GetComponent<AirPlaneBehaviour> ().path = path.GetEnumerator ();
	}

	public void SpawnPlanes(){
		
		// Integer Random.Range returns 15 to 74. One height is used for all three planes, so the
		// formation ends at the same random altitude.
		Vector3	randomizedFlightHeight = Random.Range (15, 75) * Vector3.up;

		// i runs through -1, 0 and 1. The middle plane has no offset. The wing planes are shifted
		// 5 units along world right, on either side, and placed 3 units lower and 3 units back.
		for(int i=-1; i<2; i++){
			Vector3	s = relateMiddlePointToThis.position + relateMiddlePointToThis.right * middlePointOffset.x
				- relateMiddlePointToThis.forward * middlePointOffset.z + Vector3.up * middlePointOffset.y
				+ i * Vector3.right * 5.0f - Mathf.Abs (i) * (Vector3.up * 3.0f + Vector3.forward * 3.0f);
			Vector3	e = relateMiddlePointToThis.position + relateMiddlePointToThis.right * middlePointOffset.x
				+  Vector3.up * middlePointOffset.y
				+ i * Vector3.right * 5.0f - Mathf.Abs (i) * (Vector3.up * 3.0f + Vector3.forward * 3.0f);
			Vector3	f = relateMiddlePointToThis.position + relateMiddlePointToThis.right * middlePointOffset.x
				+ relateMiddlePointToThis.forward * middlePointOffset.z + randomizedFlightHeight
				+ i * Vector3.right * 4.0f - Mathf.Abs (i) * (Vector3.up * 2.0f + Vector3.forward * 4.0f);

			path = Interpolate.NewCatmullRom(new Vector3[]{s, e, f}, nodes, false);
			totalNodes = nodes * 2 + 3;

			GameObject plane = (GameObject)Instantiate (airPlanePrefab, s, Quaternion.LookRotation (e - s));
			plane.GetComponent<AirPlaneBehaviour> ().path = path.GetEnumerator ();
		}
	}

	void Update(){
	}

	void Start(){
		StartCoroutine ("EnviroPlaneStarter");
	}

	IEnumerator EnviroPlaneStarter(){
		yield return new WaitForSeconds (Random.Range(8f, 40f));
		if(multipleEnviroPlanes)
			SpawnPlanes();
		else
			SpawnPlane();
		// The coroutine restarts itself, so spawning repeats for as long as this object runs.
		StartCoroutine ("EnviroPlaneStarter");
	}

	void OnDrawGizmos(){
		if(Application.isPlaying && path != null){
			Gizmos.color = Color.red;
			// Draws only the most recently assigned path, which is the last plane spawned.
			foreach(Vector3 point in path){
				Gizmos.DrawWireSphere(point, 0.5f);
			}
		}
	}
}
