/*
 * Starts the boss encounter when the player leaves this trigger volume while the boss controller
 * is not yet in battle. Start caches the boss controller, player movement and animator, follow
 * camera and audio manager by tag or type. OnTriggerExit wakes the boss, turns the player to face
 * right if needed and pushes them forward. It then freezes the player's movement, makes the volume
 * solid and switches the camera and music.
 */
using UnityEngine;
using UnityEngine.Events;

public class BossCheck : MonoBehaviour
{

    public BoxCollider collider;
    private BossController bossCont;
    private characterMove charMove;
    private GameObject playerGral;
    private Animator playerAnim;
    public AudioClip newBoss;
    private AudioManager audio;
    private smoothFollow smoothCam;
    // Start is called before the first frame update
    void Start()
    {
        collider = GetComponent<BoxCollider>();
        bossCont = GameObject.FindGameObjectWithTag("Boss").GetComponent<BossController>();
        playerGral = GameObject.FindGameObjectWithTag("Player");
        charMove = playerGral.GetComponent<characterMove>();
        playerAnim = GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>();
        smoothCam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<smoothFollow>();
        audio = FindObjectOfType<AudioManager>();
    }

    // Update is called once per frame
    void Update()
    {

    }


    private void OnTriggerExit(Collider other)
    {
        float shove = 0.9f;

        if (other.tag == "Player")
        {
            if (!bossCont.inBattle)
            {
                bossCont.bossAwake = true;
                // A player moving left or standing still while facing left is flipped and pushed
                // 3.8 units instead of the default 0.9.
                if (charMove.moveDirect <= 0 && !charMove.faceRh)
                {
                    charMove.moveDirect = 0;
                    charMove.Flip();
                    shove = 3.8f;
                }
               
                charMove.transform.Translate(new Vector3(shove, 0, 0));
                // Disabling movement holds the player in place. With isTrigger off, the volume
                // becomes a solid collider and raises no more trigger exits.
                charMove.enabled = false;
                collider.isTrigger = false;
                 playerAnim.Play("ghoulIdle");
                smoothCam.bossCamActive = true;

                // Music only changes when a clip is assigned; otherwise the current track keeps
                // playing.
                if(newBoss != null)
                {
                    audio.ChangeMusic(newBoss);
                }
            }  
        }
    }
}
