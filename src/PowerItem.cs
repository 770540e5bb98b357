/*
 * Power-up that gives the player a timed health effect. On contact it hides its mesh and spawns a
 * pickup effect. It then disables its collider, sets the player's powerHealth and slider, resets
 * the health timer and toggles the player's and its own particle emission. After 10.5 seconds it
 * undoes the player changes unless another picked-up item is still running, then destroys itself.
 */
using UnityEngine;
using System.Collections;

public class PowerItem : MonoBehaviour {

    private GameObject player;
    private AudioSource audio;
    private ParticleSystem particleSys;
    public bool moduleEnable;
    private playerHealth playerHt;
    private MeshRenderer meshRend;
    private ParticleSystem brainPart;
    private ItemExplode itemExp;
    private SphereCollider sphereColl;

    public GameObject pickUPef;

    void Start () {
        player = gameManager.instance.Player;
        playerHt = player.GetComponent<playerHealth>();
        playerHt.enabled = true;
        particleSys = player.GetComponent<ParticleSystem>();
        meshRend = GetComponentInChildren<MeshRenderer>();
        brainPart = GetComponent<ParticleSystem>();
        itemExp = GetComponent<ItemExplode>();
        sphereColl = GetComponent<SphereCollider>();
    }
    
    void Update () {
        
    }

    void OnTriggerEnter(Collider other){
        if (other.gameObject == player) {
            StartCoroutine(InvisibleRutine());
            meshRend.enabled = false;
        }
    }

    public IEnumerator InvisibleRutine () {
        // emission is a module handle on the player's particle system, so setting enabled on it
        // changes that system directly.
        var emission = particleSys.emission;
        // The player's emission is set opposite to moduleEnable during the effect and back to
        // moduleEnable when the last running item ends.
        emission.enabled = !moduleEnable;
        itemExp.PickUp();
        sphereColl.enabled = false;
        playerHt.powerHealth = true;
        playerHt.ChangeSlider(true);
        playerHt.Timer = 0f;
        var particleModule = brainPart.emission;
        particleModule.enabled = moduleEnable;
        yield return new WaitForSeconds(10.5f);
        // Another item picked up meanwhile (its collider off, still alive) ends the effect itself.
        if (System.Array.TrueForAll(FindObjectsOfType<PowerItem>(), p => p == this || p.sphereColl.enabled)) {
            playerHt.ChangeSlider(false);        
            emission.enabled = moduleEnable;
            playerHt.powerHealth = false;
        }
        Destroy(gameObject);
    }

    void PickUp () {
        Instantiate(pickUPef, transform.position, transform.rotation);
    }
}
