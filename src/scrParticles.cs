using UnityEngine;

public class scrParticles : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Advances the system by 10 seconds so it appears already running at scene start.
		GetComponent<ParticleSystem>().time = 10;
	}
}
