using UnityEngine;

/// <summary>
/// Gives the one T in the scene through instance, found on first use, so subclasses may declare
/// their own Awake.
/// </summary>
public class SingletonBehaviour<T> : MonoBehaviour where T : MonoBehaviour {

	private static T _instance;

	public static T instance {
		get {
			if(_instance == null) {
				_instance = FindObjectOfType<T>();
			}
			return _instance;
		}
	}
}
