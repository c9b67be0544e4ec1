/*
 * Gives scene-wide access to one FXBasketPoint through a lazily searched static instance; Emit
 * makes each of its two particle systems emit ten particles at once.
 */
using UnityEngine;

public class FXBasketPoint : MonoBehaviour {
	// Singleton
	static private FXBasketPoint _instance;
	static public FXBasketPoint instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType(typeof(FXBasketPoint)) as FXBasketPoint;
				if (_instance == null) {
					Debug.Log("Error: Only one FXBasketPoint should be in the scene.");
				}
			}
			
			return _instance;
		}
	}

	public ParticleSystem point1;
	public ParticleSystem point2;

	public void Emit() {
		point1.Emit (10);
		point2.Emit (10);
	}
}
