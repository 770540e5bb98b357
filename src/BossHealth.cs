/*
 * Tracks the boss's hit points and handles its death. Start looks up the boss animator,
 * controller, colliders, model and level manager by scene name or tag. Each player weapon hit
 * costs 2 points, but only while the controller reports inBattle. Below 8 points a damaged
 * material is swapped in, and at 0 BossDead ends the battle, disables the hit and attack colliders
 * and health bar, and notifies the controller and level manager. ResetMaterial restores the second
 * material.
 */
using UnityEngine;

public class BossHealth : MonoBehaviour
{
    /// <summary>
    /// The default of 32 at 2 damage per hit takes 16 hits to kill.
    /// </summary>
    public int bossHealth = 32;
    public Material[] aBossMats = new Material[2];
    private Animator anim;
    public bool bossDead;
    public BossController bossCt;
    private CapsuleCollider colliderCap;
    private BoxCollider swordColl;
    private SphereCollider triggerhead;
    private GameObject bossModel;
    public GameObject bossHTBar;
    private LevelManager  endPlayer;
    // Start is called before the first frame update
    void Start()
    {
        anim = GameObject.Find("Boss").GetComponent<Animator>();
        bossCt = GameObject.Find("Boss").GetComponent<BossController>();
        colliderCap = GameObject.Find("BodyTrigger").GetComponent<CapsuleCollider>();
        // GetComponentInChildren also searches the Boss object itself and returns the first
        // BoxCollider found.
        swordColl = GameObject.Find("Boss").GetComponentInChildren<BoxCollider>();
        triggerhead = GameObject.Find("Boss").GetComponentInChildren<SphereCollider>();
        bossModel = GameObject.FindGameObjectWithTag("BossModel");
        endPlayer = FindObjectOfType<LevelManager>();

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "player_weapon")
        {
            // Once health is at or below 0, further hits are ignored.
            if (bossHealth > 0)
            {
                if (bossCt.inBattle)
                {
                    anim.SetTrigger("IsHit");
                    bossHealth -= 2;
                    // With 32 health, the 13th hit leaves 6 and swaps the material; it is
                    // reassigned on every later hit.
                    if (bossHealth < 8)
                    {
                        bossModel.GetComponent<Renderer>().material = aBossMats[0];
                    }
                    if (bossHealth <= 0)
                    {
                        BossDead();
                    }
                }   
            }
        }
    }
    /// <summary>
    /// Clearing inBattle first makes any later weapon hit skip damage even before the colliders are
    /// turned off.
    /// </summary>
    private void BossDead()
    {
        bossCt.bossAwake = false;
        bossCt.inBattle = false;
        bossDead = true;
        anim.SetTrigger("IsDead");
        colliderCap.enabled = false;
        swordColl.enabled = false;
        triggerhead.enabled = false;
        bossHTBar.SetActive(false);
        bossCt.DefeatBoss();
        endPlayer.EndLevel();
    }

    public void ResetMaterial()
    {
        bossModel.GetComponent<Renderer>().material = aBossMats[1];
    }
}
