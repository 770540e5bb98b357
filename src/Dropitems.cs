/*
 * Spawns one randomly chosen item prefab at this object's position; the int overload of
 * Random.Range excludes items.Length, so the index stays in range.
 */
using UnityEngine;

public class Dropitems : MonoBehaviour {
    public GameObject[] items;

    private int randomInt;
    public void Drop(){
        randomInt = Random.Range(0, items.Length);
        Instantiate(items[randomInt], transform.position, Quaternion.identity);
    }
}
