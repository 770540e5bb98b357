using UnityEngine;

/// <summary>
/// Boss state. BossCheck wakes it, EventHandler.EnableBossBt starts the battle and BossHealth ends it.
/// </summary>
public class BossController : MonoBehaviour {
    public bool bossAwake;
    public bool inBattle;
    [SerializeField]
    private float range = 4f;
    [SerializeField]
    private float timeBtwAtt = 1.2f;
    private float timer;
    private Animator anim;
    private GameObject player;
    private smoothFollow smoothCam;

    void Start () {
        anim = GetComponent<Animator>();
        player = gameManager.instance.Player;
        smoothCam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<smoothFollow>();
    }

    /// <summary>
    /// Awake and not yet in battle, it plays the intro, whose clip calls EnableBossBt at its end. In
    /// battle it attacks the player within range every timeBtwAtt; its sword (BossCP) does the damage.
    /// </summary>
    void Update () {
        timer += Time.deltaTime;
        anim.SetBool("IsAwake", bossAwake && !inBattle);

        float distance = Vector3.Distance(transform.position, player.transform.position);
        if (inBattle && distance < range && timer >= timeBtwAtt && !gameManager.instance.Gameover) {
            anim.Play("attack");
            timer = 0f;
        }
    }

    /// <summary>
    /// Hands the camera back to the player.
    /// </summary>
    public void DefeatBoss () {
        smoothCam.bossCamActive = false;
    }
}
