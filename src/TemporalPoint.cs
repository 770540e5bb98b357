/*
 * When an object named "Player" enters, calls CallEnding on each NPC_V tagged object found at
 * start; every one of them needs an NpcMove.
 */
using UnityEngine;

public class TemporalPoint : MonoBehaviour {
    private GameObject[] arrNpcDemo;
	void Start () {
        arrNpcDemo = GameObject.FindGameObjectsWithTag("NPC_V");
	}
	
	void Update () {
	
	}

    void OnTriggerEnter (Collider other) {
        if (other.name == "Player") {
            foreach (GameObject item in arrNpcDemo) {
                item.GetComponent<NpcMove>().CallEnding();
            }
        }
    }
}
