using UnityEngine;

public class GameManager : SingletonBehaviour<GameManager> {

	public enum GameModes { normal, fun, kids, baby }

	// Set once ad removal is bought; no interstitial or banner shows then.
	public bool removeAds;
}
