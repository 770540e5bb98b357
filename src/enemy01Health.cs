/*
 * Manages health and death for a melee enemy. Weapon hits are accepted at most once per 0.5
 * seconds; each costs 10 points and plays a hurt animation and sound. At zero the enemy marks its
 * GeneralSpwaner entry dead, disables its collider, navigation and weapon collider, fires the
 * death trigger and drops items. It then sinks and is destroyed two seconds later. enemyMove and
 * enemyAttack read IsAlive to stop chasing and attacking.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.AI;

public class enemy01Health : MonoBehaviour
{
    [SerializeField]
    private int startHealth = 20;
    [SerializeField]
    private int curHealth;
    /// <summary>
    /// Minimum seconds between accepted hits, compared against timer.
    /// </summary>
    private float timeLastHit = 0.5f;
    /// <summary>
    /// Starts at 0, so no hit is accepted until the enemy has been alive for 0.5 s.
    /// </summary>
    float timer = 0;
    private Animator anim;
    private NavMeshAgent nav;
    private bool isAlive;
    private Rigidbody rigBody;
    private CapsuleCollider capsuleColl;
    [SerializeField]
    private float dissapearSpeed = 1.3f;
    private bool dissapearEnemy;
    private BoxCollider wpnCollider;
    private AudioSource audio;
    public AudioClip hurtEnemAd;
    private Dropitems drop;
    /// <summary>
    /// Set by GeneralSpwaner to this enemy's position in its reSPlist.
    /// </summary>
    public int index;
    private GeneralSpwaner myPostSP;
    public bool IsAlive
    {
        get { return isAlive; }
        set { isAlive = value; }
    }
    // Start is called before the first frame update
    void Start()
    {
        rigBody = GetComponent<Rigidbody>();
        capsuleColl = GetComponent<CapsuleCollider>();
        nav = GetComponent<NavMeshAgent>();
        anim = GetComponent<Animator>();
        isAlive = true;
        curHealth = startHealth;
        wpnCollider = GetComponentInChildren<BoxCollider>();
        audio = GetComponent<AudioSource>();
        drop = GetComponent<Dropitems>();
        // Needs a scene object named "EnemyManager" carrying GeneralSpwaner.
        myPostSP = GameObject.Find("EnemyManager").GetComponent<GeneralSpwaner>();
    }
    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;

        if (dissapearEnemy)
        {
            // Sinks at dissapearSpeed units per second in local space; at 1.3 over one second that
            // is about 1.3 units before destruction.
            transform.Translate(-Vector3.up * dissapearSpeed * Time.deltaTime);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (timer >= timeLastHit && !gameManager.instance.Gameover && other.tag == "player_weapon")
        {
            takeHit();
            // Resetting only on accepted hits drops collisions inside the 0.5 s window, so the
            // default 20 health takes two accepted hits at least 0.5 s apart.
            timer = 0;
        }
    }

    void takeHit()
    {
        if(curHealth > 0)
        {
            anim.Play("hurt");
            audio.PlayOneShot(hurtEnemAd);
            curHealth -= 10;
        }

        if(curHealth <= 0)
        {
            isAlive = false;
            killEnemy();
        }
    }

    private void killEnemy()
    {
        // Flags the entry so the next ReSpawnEnemy recreates this enemy.
        myPostSP.reSPlist[index].isDead = true;
        capsuleColl.enabled = false;
        nav.enabled = false;
        anim.SetTrigger("enemyDie");
        // Making the body kinematic stops physics from pushing it while it sinks via Translate.
        rigBody.isKinematic = true;
        StartCoroutine(removeEnemy());
        wpnCollider.enabled = false;
        drop.Drop();
    }

    IEnumerator removeEnemy()
    {
        yield return new WaitForSeconds(1f);
        dissapearEnemy = true;
        yield return new WaitForSeconds(1f);
        Destroy(gameObject);
    }
}
