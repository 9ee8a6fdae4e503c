// Plays Unity's part: builds what scenes 0 and 1 would hold and runs their frames in game time.
using System.Collections;
using UnityEngine;

public static class Example {

	const float frame = 1 / 30f;

	public static void Main() {
		StartGame();
		AirPlaneManager planes = Planes();
		GameObject rotor = new GameObject("Rotor");
		rotor.SetActive(false);
		rotor.AddComponent<RotateRottotor>().rotateAroundZ = true;
		rotor.SetActive(true);
		RateDialog();

		// Long enough for the plane spawner to fire at least twice; each spawn lays a new path.
		IEnumerable path = null;
		for(int i = 0; i < 90 / frame; i++) {
			Engine.Frame(frame);
			if(planes.path != path) {
				path = planes.path;
				Debug.Log("Example: a plane took off at " + (i * frame).ToString("F1") + " s");
			}
		}
		Debug.Log("Example: 90 s of scene 1 run");
	}

	// Scene 0: the game manager with the ad stack and analytics, run until level 1 is loaded.
	public static void StartGame() {
		GameObject manager = new GameObject("GameManager");
		manager.AddComponent<GameManager>();
		manager.AddComponent<AdsController>();
		manager.AddComponent<AdMobController>();
		manager.AddComponent<HeyZapController>();
		manager.AddComponent<AdColonyController>();
		manager.AddComponent<ChartboostController>();
		manager.AddComponent<PlayHavenController>();
		manager.AddComponent<TapJoyController>();
		manager.AddComponent<UnityAdsController>();
		manager.AddComponent<VungleController>();
		manager.AddComponent<FlurryController>();
		// Frames keep pace with the clock while the config downloads, as on a device.
		for(int i = 0; Application.loadedLevel != 1; i++) {
			if(i == 600) { throw new System.TimeoutException("Level 1 did not load in 20 s"); }
			Engine.Frame(frame);
			System.Threading.Thread.Sleep(33);
		}
	}

	// Scene 1's plane spawner, its fields set before Awake.
	public static AirPlaneManager Planes() {
		GameObject plane = new GameObject("AirPlane");
		plane.SetActive(false);
		plane.AddComponent<AirPlaneBehaviour>().speed = 30;
		GameObject spawner = new GameObject("AirPlaneManager");
		spawner.SetActive(false);
		AirPlaneManager manager = spawner.AddComponent<AirPlaneManager>();
		manager.airPlanePrefab = plane;
		manager.relateMiddlePointToThis = new GameObject("Runway").transform;
		manager.middlePointOffset = new Vector3(0, 20, 150);
		spawner.SetActive(true);
		return manager;
	}

	// Scene 1's rate dialog, which hides itself until shown.
	public static RateUs RateDialog() {
		GameObject dialog = new GameObject("RateUs");
		Child("StarsBG", dialog);
		GameObject textBox = Child("TextBox", Child("MailBG", dialog));
		textBox.AddComponent<UIInput>().label = textBox.AddComponent<UILabel>();
		RateUs rateUs = dialog.AddComponent<RateUs>();
		rateUs.AndroidBundleID = "com.example.game";
		return rateUs;
	}

	static GameObject Child(string name, GameObject parent) {
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}
}
