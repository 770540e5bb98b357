using UnityEngine;

/// <summary>
/// Archer health. Each accepted weapon hit removes 10, so the default 20 takes two hits. On death it
/// flags its entry in the spawner list, drops an item and is removed.
/// </summary>
public class Enemy02Health : MonoBehaviour
{
    [SerializeField]
    private int startHealth = 20;
    [SerializeField]
    private int curHealth;
    private float timeLastHit = 0.5f;
    private float timer;
    private Animator anim;
    private CapsuleCollider capsuleColl;
    private AudioSource audio;
    public AudioClip hurtEnemAd;
    private Dropitems drop;
    public int index;
    private GeneralSpwaner myPostSP;

    public bool IsAlive { get; set; }

    void Start()
    {
        anim = GetComponent<Animator>();
        capsuleColl = GetComponent<CapsuleCollider>();
        audio = GetComponent<AudioSource>();
        drop = GetComponent<Dropitems>();
        IsAlive = true;
        curHealth = startHealth;
        myPostSP = GameObject.Find("EnemyManager").GetComponent<GeneralSpwaner>();
    }

    void Update()
    {
        timer += Time.deltaTime;
    }

    void OnTriggerEnter(Collider other)
    {
        if (timer >= timeLastHit && !gameManager.instance.Gameover && other.tag == "player_weapon")
        {
            TakeHit();
            timer = 0;
        }
    }

    void TakeHit()
    {
        if (curHealth > 0)
        {
            anim.SetTrigger("IsHit");
            audio.PlayOneShot(hurtEnemAd);
            curHealth -= 10;
        }

        if (curHealth <= 0)
        {
            IsAlive = false;
            KillEnemy();
        }
    }

    private void KillEnemy()
    {
        myPostSP.reSPlist[index].isDead = true;
        capsuleColl.enabled = false;
        anim.SetTrigger("IsDead");
        drop.Drop();
        Destroy(gameObject, 1f);
    }
}
