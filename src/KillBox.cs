/*
 * Trigger volume that calls KillBox on the player's health component when the game manager's
 * player enters it.
 */
using UnityEngine;

public class KillBox : MonoBehaviour {

    private GameObject player;
    private playerHealth playerHT;
    void Start () {
        player = gameManager.instance.Player;
        playerHT = player.GetComponent<playerHealth>();
    }
	
	void OnTriggerEnter(Collider other){
        if (other.gameObject == player) {
            playerHT.KillBox();
        }
    }
}
