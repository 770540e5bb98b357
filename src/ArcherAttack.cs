/*
 * Makes an enemy archer face the player and trigger its attack animation while the player is
 * within range and the archer's Enemy02Health reports it alive. Start finds the arrow spawn point
 * among the child transforms. Update turns the archer toward the player every frame it is in
 * range. FireArcher spawns an arrow at the spawn point and launches it.
 */
using UnityEngine;

public class ArcherAttack : MonoBehaviour
{
    [SerializeField]
    private float range = 16f;
    public float arrowSpeed = 650f;
    private Animator anim;
    private GameObject player;
    private Transform[] arrowsArr;
    private Enemy02Health archerHt;
    public Transform arrowSpawn;
    public Rigidbody arrowPFB;
    private Rigidbody clone;

    // Start is called before the first frame update
    void Start()
    {
        arrowsArr = GetComponentsInChildren<Transform>();
        archerHt = GetComponent<Enemy02Health>();
        anim = GetComponent<Animator>();
        player = gameManager.instance.Player;

        // If several children carry the "Shooted" tag, the last one found wins; if none do,
        // arrowSpawn keeps its Inspector value.
        foreach (Transform child in arrowsArr)
        {
            if (child.tag == "Shooted")
            {
                arrowSpawn = child.transform;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        float distance = Vector3.Distance(transform.position, player.transform.position);

        if (distance < range && archerHt.IsAlive)
        {
            // Aims at the lower of the two heights so the archer never tilts upward; an archer at
            // y=3 and a player at y=1 give aimHeight 1. Z is fixed at 0, keeping the aim in the XY
            // plane.
            float aimHeight = (transform.position.y > player.transform.position.y) ? player.transform.position.y : transform.position.y;
            transform.LookAt(new Vector3(player.transform.position.x, aimHeight, 0f));
            // The 90° yaw turns the model's side toward the target, and FireArcher pushes arrows
            // along the spawn point's negative right axis.
            transform.Rotate(new Vector3(0f, 90f, 0f), Space.Self);
            anim.SetTrigger("IsAttack");
        }

    }

    public void FireArcher()
    {
        clone = Instantiate(arrowPFB, arrowSpawn.position, arrowSpawn.rotation);
        // Force is applied once at spawn; after that the arrow flies under physics alone.
        clone.AddForce(-arrowSpawn.transform.right * arrowSpeed);
    }
}
