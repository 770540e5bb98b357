/*
 * Plays the melee attack animation repeatedly while the player is close. Update sets playerInRange
 * when the player is within range and the enemy01Health on the same object reports alive. When the
 * flag is set, the attack coroutine plays "attack" and waits timeBtwAtt seconds; otherwise it
 * waits a frame. Either way it then restarts itself.
 */
using System.Collections;
using UnityEngine;

public class enemyAttack : MonoBehaviour
{
    private Animator anim;
    private GameObject player;
    [SerializeField]
    private float range = 2.5f;
    [SerializeField]
    private float timeBtwAtt = 0.6f;
    private bool playerInRange;
    private BoxCollider weaponColl;
    private enemy01Health enemyHt;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        player = gameManager.instance.Player;
        weaponColl = GetComponentInChildren<BoxCollider>();
        // The coroutine's first pass only reads playerInRange, which is still false, so enemyHt is
        // not needed yet.
        StartCoroutine(attack());
        enemyHt = GetComponent<enemy01Health>();
    }

    // Update is called once per frame
    void Update()
    {
        float distance = Vector3.Distance(transform.position, player.transform.position);

        if (distance < range && enemyHt.IsAlive)
        {
            playerInRange = true;
        }
        else
        {
            playerInRange = false;
        }

    }

    IEnumerator attack()
    {
        if (playerInRange && !gameManager.instance.Gameover)
        {
            anim.Play("attack");
            // With timeBtwAtt 0.6, the attack replays about every 0.6 s plus one frame.
            yield return new WaitForSeconds(timeBtwAtt);
        }
        yield return null;
        StartCoroutine(attack());
    }
}
