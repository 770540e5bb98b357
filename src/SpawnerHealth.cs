/*
 * Tracks the health of a spawned enemy. Hits from objects tagged player_weapon count at most once
 * per timeSinceLast seconds and only while the game is not over; each hit costs 10 and spawns a
 * short-lived explosion. At zero or below, the enemy is marked dead in the spawner's reSPlist at
 * its index and its collider is disabled. The death animation and sound then play, an item drops,
 * and the object is destroyed 1.2 seconds later.
 */
using UnityEngine;
using System.Collections;

public class SpawnerHealth : MonoBehaviour {
    [SerializeField]
    private int startHealth = 30;

    [SerializeField]
    private int curHealt;
    [SerializeField]
    private float timeSinceLast = 0.6f;

    private float timer;

    private Animator anim;
    private Rigidbody rigidbody;
    private BoxCollider collider;

    private AudioSource audio;
    public AudioClip hurt;
    public AudioClip kill;

    private Dropitems drops;
    public GameObject explosion;
    private GeneralSpwaner myPostSP;
    public int index;

    public bool IsAlive { get; set; }
    void Start () {
        rigidbody = this.GetComponent<Rigidbody>();
        collider = this.GetComponent<BoxCollider>();
        anim = this.GetComponent<Animator>();
        IsAlive = true;
        curHealt = startHealth;
        audio = this.GetComponent<AudioSource>();
        drops = this.GetComponent<Dropitems>();
        myPostSP = GameObject.Find("EnemyManager").GetComponent<GeneralSpwaner>();
    }
	
	
	void Update () {
        timer += Time.deltaTime;
		
	}

    void OnTriggerEnter(Collider other){
        // timer starts at 0 and counts up each frame, so no hit registers in the first
        // timeSinceLast seconds after spawn, 0.6 by default.
        if (timer >= timeSinceLast && !gameManager.instance.Gameover && other.tag == "player_weapon"){
            TakeHit();
            timer = 0f;
        }
    }

    void TakeHit () {
        if (curHealt > 0) {
            Destroy(Instantiate(explosion, transform.position, transform.rotation), 1f);
            curHealt -= 10;
            audio.PlayOneShot(hurt);
        }

        if (curHealt <= 0){
            IsAlive = false;
            KillEnemy();
        }
    }

    void KillEnemy () {
        myPostSP.reSPlist[index].isDead = true;
        collider.enabled = false;
        anim.SetTrigger("EnemyDie");
        audio.PlayOneShot(kill);
        StartCoroutine(RemoveEnemy());
        drops.Drop();
    }

    IEnumerator RemoveEnemy(){
        yield return new WaitForSeconds(1.2f);
        Destroy(gameObject);
    }
}
