using UnityEngine;
public class PreFebClone : MonoBehaviour {
	public GameObject[] ducks;
	public int level;
	// Use this for initialization
	void Start () {
		// Spawns ducks[0] to ducks[3], so the array needs at least four prefabs.
		for (int i = 0; i <= 3; i++) {
			Instantiate (ducks [i], transform.position, transform.rotation);
		}

	}

	// Update is called once per frame
	void Update () {
		// Queues another Start three seconds later unless one is queued, so spawning repeats every
		// three seconds for as long as this object runs.
		if (!IsInvoking ("Start"))
			Invoke ("Start", 3.0f);
	}
}
