/*
 * Ending effect for an NPC: CallEnding switches on its child light, and when bIsComplete is set it
 * also plays the child particle system and its light.
 */
using UnityEngine;

public class NpcMove : MonoBehaviour {
    [SerializeField]
    private bool bIsComplete;
    private ParticleSystem magicSys;
    private Light magicLight;
    private Light charLight;
    void Start () {
        if (bIsComplete) {
            // These are looked up only when bIsComplete is set, and StartDemoEnding uses them only
            // under the same flag.
            magicSys = GetComponentInChildren<ParticleSystem>();
            magicLight = magicSys.GetComponentInChildren<Light>();
        }
        charLight = GetComponentInChildren<Light>();
    }
	
	
	void Update () {
	}

    void StartDemoEnding () {
        charLight.enabled = true;
        if (bIsComplete) {
            magicSys.Play();
            magicLight.enabled = true;
        }
    }

    public void CallEnding () {
        StartDemoEnding();
    }
}
