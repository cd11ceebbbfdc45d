/*
 * Recycles GameObjects by prefab name. GetGameObject reactivates an inactive pooled copy, or
 * instantiates a new copy under the pool, and ReleaseGameObject deactivates it. When a release
 * leaves every copy of a name inactive, a coroutine waits ten seconds and checks again. If every
 * copy is still inactive, it destroys the whole group and drops the name from the dictionary.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ObjectPool : MonoBehaviour {

	private static ObjectPool _instance;
	public op_mngr om;
	public Dictionary<string, List<GameObject>> pooledGameObjects 
	= new Dictionary<string, List<GameObject>>();

	/// <summary>
	/// Lazily finds a scene ObjectPool, creating one on a new GameObject only when none exists.
	/// </summary>
	public static ObjectPool instance{
		get{ 
			if (_instance == null) {
				_instance = GameObject.FindObjectOfType<ObjectPool> ();
				if (_instance == null) {
					_instance = new GameObject ("ObjectPool").AddComponent<ObjectPool>() ;
				}
			}
			return _instance;
		}
	}

	public GameObject GetGameObject(GameObject prefab, Vector3 position, Quaternion rotation ){
		string key = prefab.name;
		if (!pooledGameObjects.ContainsKey (key)) {
			pooledGameObjects.Add (key, new List<GameObject>());
		}
		List<GameObject> gameObjects = pooledGameObjects [key];
		GameObject go = null;
		for (int i = 0; i < gameObjects.Count; i++) {
			go = gameObjects[i];
			if (!go.activeInHierarchy) {
				go.transform.position = position;
				go.transform.rotation = rotation;
				go.SetActive (true);
				return go;
			}
		}
		go = Instantiate(prefab, position, rotation);
		go.transform.parent = transform;
		gameObjects.Add (go);
		// Dropping the "(Clone)" suffix lets ReleaseGameObject use the object's own name as the
		// dictionary key.
		go.name = key;
		return go;
	}

	public void ReleaseGameObject(GameObject go){
		string key = go.name;
		int inactiveCount = 0;
		GameObject pooled = null;
		go.SetActive (false);
		if (!pooledGameObjects.ContainsKey (key)) {
			return;
		}
		List<GameObject> gameObjects = pooledGameObjects [key];
		for (int i = 0; i < gameObjects.Count; i++) {
			pooled = gameObjects [i];
			if (pooled.activeInHierarchy) {
				break;
			} 
			inactiveCount++;
		}
		// Each release that finds the group all inactive starts its own deleter, so several can be
		// pending for one key; later ones find the key gone and exit.
		if (inactiveCount == gameObjects.Count) {
			StartCoroutine (deleter (key));
		}
	}
	IEnumerator deleter ( string key){
		yield return new WaitForSeconds (10);
		if (!pooledGameObjects.ContainsKey (key)) {
			yield break;
		}
		List<GameObject> gameObjects = pooledGameObjects [key];
		GameObject pooled = null;
		int inactiveCount = 0;
		for (int i = 0; i < gameObjects.Count; i++) {
			pooled = gameObjects [i];
			if (pooled.activeInHierarchy) {
				break;
			} 
			inactiveCount++;
		}
		if (inactiveCount == gameObjects.Count) {
			if (pooledGameObjects.ContainsKey (key)) {
				foreach (GameObject obj in gameObjects) {
					pooledGameObjects.Remove (key);
					Destroy (obj.gameObject);
				}
			}
		} else {
			yield break;
		}
	}
}
