/*
 * Jump power-up. On contact with the player it calls PowerJump and hides and disables itself.
 * After 7.5 seconds it sets the player's JumpSpeed to 600 and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class JumpItem : MonoBehaviour {

    private GameObject player;
    private characterMove jumpVal;
    private SphereCollider sphereJump;
    private SpriteRenderer spriteVisible;

    void Start () {
        player = gameManager.instance.Player;
        jumpVal = player.GetComponent<characterMove>();
        sphereJump = GetComponent<SphereCollider>();
        spriteVisible = GetComponent<SpriteRenderer>();
    }
    
    void Update () {
        
    }

    void OnTriggerEnter(Collider other){
        if (other.gameObject == player) {
            StartCoroutine(SetPowerJump());
        }
    }

    public IEnumerator SetPowerJump() {
        jumpVal.PowerJump();
        // Disabling the collider first keeps a second contact from starting another coroutine
        // while the effect runs.
        sphereJump.enabled = false;
        spriteVisible.enabled = false;
        yield return new WaitForSeconds(7.5f);
        jumpVal.JumpSpeed = 600f;                
        Destroy(gameObject);
    }
}
