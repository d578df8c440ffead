using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the copies it makes of each prefab. An inactive copy, recycled or switched off by its own
/// scripts, is reused before a new one is made.
/// </summary>
public class ObjectPoolManager : MonoBehaviour {

	public List<GameObject> Prefabs = new List<GameObject> ();

	static ObjectPoolManager instance;

	// Every copy made, by the prefab it was made from.
	Dictionary<GameObject, List<GameObject>> copies;

	void Awake () {
		instance = this;
		copies = new Dictionary<GameObject, List<GameObject>> ();
	}

	public static GameObject GetPrefab (int index) {
		return instance.Prefabs [index];
	}

	public static GameObject Spawn (GameObject prefab) {
		return Spawn (prefab, prefab.transform.position);
	}

	public static GameObject Spawn (GameObject prefab, Vector3 position) {
		GameObject obj = Take (prefab);
		obj.transform.parent = null;
		obj.transform.position = position;
		obj.SetActive (true);
		return obj;
	}

	public static GameObject Spawn (GameObject prefab, Transform parent, Vector3 localPosition) {
		GameObject obj = Take (prefab);
		obj.transform.parent = parent;
		obj.transform.localPosition = localPosition;
		obj.SetActive (true);
		return obj;
	}

	/// <summary>
	/// Switches the object off and keeps it for reuse. An object that no pool made is destroyed.
	/// </summary>
	public static void Recycle (GameObject obj) {
		foreach (List<GameObject> list in instance.copies.Values) {
			if (list.Contains (obj)) {
				obj.SetActive (false);
				obj.transform.parent = instance.transform;
				return;
			}
		}
		Destroy (obj);
	}

	static GameObject Take (GameObject prefab) {
		List<GameObject> list;
		if (!instance.copies.TryGetValue (prefab, out list)) {
			list = new List<GameObject> ();
			instance.copies.Add (prefab, list);
		}

		// Copies destroyed elsewhere are forgotten.
		list.RemoveAll (o => o == null);

		foreach (GameObject o in list) {
			if (!o.activeSelf) return o;
		}

		GameObject obj = Instantiate (prefab);
		list.Add (obj);
		return obj;
	}

}

public static class ObjectPoolExtensions {

	public static void Recycle<T> (this T obj) where T : Component {
		ObjectPoolManager.Recycle (obj.gameObject);
	}

}
