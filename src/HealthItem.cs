/*
 * Health pickup: when the game manager's player touches the trigger, it calls PowerUpHt on the
 * player's health and destroys itself.
 */
using UnityEngine;

public class HealthItem : MonoBehaviour {

    private GameObject player;
    private playerHealth playerHlt;

    void Start () {
        player = gameManager.instance.Player;
        playerHlt = player.GetComponent<playerHealth>();
    }
    
    void Update () {
        
    }

    void OnTriggerEnter (Collider other) {
        if (other.gameObject == player) {
            playerHlt.PowerUpHt();
            Destroy(gameObject);
        }
    }
}
