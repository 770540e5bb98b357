/*
 * Gives an enemy health that player weapon hits reduce by 10. Each hit spawns an explosion lasting
 * one second, and at zero the enemy plays a kill sound at its position and is destroyed. Hits are
 * ignored once the game manager reports game over.
 */
using UnityEngine;

public class Enemy03Health : MonoBehaviour
{
    [SerializeField]
    private int startHealth = 10;
    [SerializeField]
    private int curHealth;
    private Rigidbody rigid;
    private SphereCollider collider;
    public AudioClip kill;
    public GameObject explosion;

    // Start is called before the first frame update
    void Start()
    {
        rigid = GetComponent<Rigidbody>();
        collider = GetComponent<SphereCollider>();
        // The default of 10 with 10 damage per hit makes the first hit lethal.
        curHealth = startHealth;
    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerEnter(Collider other)
    {
        if (!gameManager.instance.Gameover && other.tag == "player_weapon")
        {
            TakeHit();
        }
    }
    void TakeHit()
    {
        if (curHealth > 0)
        {
            // Damage is a fixed 10; a startHealth of 15 would die on the second hit at -5.
            curHealth -= 10;
            GameObject exploPFB = Instantiate(explosion, transform.position, transform.rotation);
            Destroy(exploPFB, 1f);
        }

        if (curHealth <= 0)
        {
            KillEnemy();
        }
    }

    private void KillEnemy()
    {
        // PlayClipAtPoint creates its own temporary audio source, so the sound outlives the
        // Destroy below.
        AudioSource.PlayClipAtPoint(kill, gameObject.transform.position, 5f);
        collider.enabled = false;
        Destroy(gameObject);
    }
}
