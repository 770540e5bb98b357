/*
 * Spawns enemy prefabs at a child spawn point at a fixed interval while the player is within
 * range. Update recomputes the in-range flag each frame from the distance. The SpawnEnemies
 * coroutine reads that flag: it spawns one enemy and waits timeBtwSpawn seconds, or waits a single
 * frame when out of range or after game over.
 */
using System.Collections;
using UnityEngine;

public class EnemySpawner : MonoBehaviour
{
    [SerializeField]
    private float range = 15f;
    [SerializeField]
    private float timeBtwSpawn = 1.7f;
    private GameObject player;
    private bool playerInRange;
    public Transform[] gateComp;
    public Transform enemySpwan;
    public Rigidbody enemyPref;
    private Rigidbody clone;

    // Start is called before the first frame update
    void Start()
    {
        gateComp = GetComponentsInChildren<Transform>();
        player = gameManager.instance.Player;
        // The coroutine runs up to its first yield right away, before Update has set
        // playerInRange; the flag is still false, so that first pass spawns nothing.
        StartCoroutine(SpawnEnemies());

        foreach (Transform child in gateComp)
        {
            if (child.tag == "SpawnInit")
            {
                enemySpwan = child.transform;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        float distance = Vector3.Distance(transform.position, player.transform.position);

        if (distance < range)
        {
            playerInRange = true;
        }
        else
        {
            playerInRange = false;
        }
    }
    public IEnumerator SpawnEnemies()
    {
        if (playerInRange && !gameManager.instance.Gameover)
        {
            clone = Instantiate(enemyPref, enemySpwan.position, enemySpwan.rotation);
            yield return new WaitForSeconds(timeBtwSpawn);
        }
        yield return null;
        // Each pass starts a fresh coroutine instead of looping, so the chain continues until the
        // object is deactivated or destroyed.
        StartCoroutine(SpawnEnemies());
    }
}
