/*
 * Drives a NavMeshAgent enemy that chases the player within 11.5 units and walks back to its
 * starting position once the player is farther away. The walk and idle animator flags are kept in
 * step with the movement. setOri makes the return destination be set only once; after that the
 * agent stops within 2.1 units of its destination. Game over or death reported by enemy01Health
 * leaves it idle with navigation disabled.
 */
using UnityEngine;
using UnityEngine.AI;

public class enemyMove : MonoBehaviour
{
    [SerializeField]
    private Transform player;
    private NavMeshAgent nav;
    private Animator anim;
    private enemy01Health enemyHealth;
    /// <summary>
    /// True after a chase until the return trip has been ordered.
    /// </summary>
    private bool setOri = false;
    [SerializeField]
    private Vector3 origin;

    // Start is called before the first frame update
    void Start()
    {
        origin = transform.position;
        anim = GetComponent<Animator>();
        nav = GetComponent<NavMeshAgent>();
        enemyHealth = GetComponent<enemy01Health>();
        // The agent begins stopped, so the enemy idles until the player first comes close.
        nav.isStopped = true;

        if (player == null)
        {
            player = GameObject.FindGameObjectWithTag("Player").transform;
        }
       
    }
    // Update is called once per frame
    void Update()
    {
        // Inside 11.5 units the destination is refreshed every frame to follow the player.
        if (Vector3.Distance(player.position, transform.position) <= 11.5f)
        {
            if (!gameManager.instance.Gameover && enemyHealth.IsAlive)
            {
                nav.isStopped = false;
                setOri = true;
                nav.SetDestination(player.position);
                anim.SetBool("isWalking", true);
                anim.SetBool("isIdle", false);
            }
        }
        else
        {
            // Within range, death or game over simply skips the chase; enemy01Health disables the
            // agent on death.
            if (gameManager.instance.Gameover || !enemyHealth.IsAlive)
            {
                anim.SetBool("isWalking", false);
                anim.SetBool("isIdle", true);
                nav.enabled = false;
            }
            else
            {
                if(Vector3.Distance(player.position, transform.position) > 11.5f)
                {
                    if (setOri)
                    {
                        nav.SetDestination(origin);
                        anim.SetBool("isWalking", true);
                        anim.SetBool("isIdle", false);
                        setOri = false;
                    }
                    else
                    {
                        // remainingDistance refers to the origin set on an earlier frame; within
                        // 2.1 units of it the agent halts and goes idle, and the isStopped check
                        // keeps this from repeating.
                        if(!setOri && !nav.isStopped && nav.remainingDistance <= 2.1f)
                        {
                            nav.isStopped = true;
                            anim.SetBool("isWalking", false);
                            anim.SetBool("isIdle", true);
                        }
                    }
                }
            }
        }
    }
}
