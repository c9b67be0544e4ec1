using UnityEngine;

public class DestroyParticleAfter : MonoBehaviour {
	public float destroyAfter;

	// Use this for initialization
	void Start () {
		// Schedules removal of this object destroyAfter seconds after it starts.
		Destroy (gameObject, destroyAfter);
	}
}
