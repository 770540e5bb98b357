/*
 * Records itself as the LevelManager's current checkpoint when an object named "Player" enters its
 * trigger, so later respawns land here.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour {
	public LevelManager lvlManager;

	void Start () {
		lvlManager = FindObjectOfType<LevelManager>();
	}

	void OnTriggerEnter(Collider other){
		if (other.name == "Player") {
			lvlManager.curCheckPoint = this.gameObject;
		}
	}
}
