/*
 * Starts the boss encounter. When an object tagged Player enters while bossCont.inBattle is false,
 * the box becomes solid and the boss controller is flagged awake. Player movement is then
 * disabled, and the player animator is forced into the ghoulIdle state.
 */
using UnityEngine;

public class ElbevelCheck : MonoBehaviour {
    public BoxCollider collider;
    private ElbevelController bossCont;
    private characterMove charMove;
    private Animator playerAnim;

	void Start () {
        collider = GetComponent<BoxCollider>();
        playerAnim = GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>();
        // Requires an object named "BossElbevel" with ElbevelController.
        bossCont = GameObject.Find("BossElbevel").GetComponent<ElbevelController>();
        charMove = GameObject.FindGameObjectWithTag("Player").GetComponent<characterMove>();
    }
	
	
	void Update () {
	    
	}

    void OnTriggerEnter (Collider other) {

        if (other.tag == "Player" && !bossCont.inBattle) {
            // With isTrigger off, the box blocks the player from now on instead of firing again.
            collider.isTrigger = false;
            bossCont.bossAwake = true;
            charMove.enabled = false;
            playerAnim.Play("ghoulIdle");
        }
    }
}
