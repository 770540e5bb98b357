/*
 * Spawns the pickup effect at this object's position and rotation, then destroys that effect after
 * one second.
 */
using UnityEngine;

public class ItemExplode : MonoBehaviour {

    public GameObject pickUp_ef;

    public void PickUp () {
        Destroy(Instantiate(pickUp_ef, transform.position, transform.rotation), 1f);
    }
}
