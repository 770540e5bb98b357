/*
 * Extra-life pickup. On player contact it plays its lifeUp clip, calls GiveLife, hides its sprite
 * and disables its collider. It destroys itself after 1.7 seconds.
 */
using UnityEngine;
using System.Collections;

public class LifeItem : MonoBehaviour {

    private GameObject player;
    private AudioSource audio;
    private LiveManager lifePlus;
    private SpriteRenderer spriteRender;
    private BoxCollider boxCollider;
    public AudioClip lifeUp;

    void Start () {
        player = gameManager.instance.Player;
        lifePlus = FindObjectOfType<LiveManager>();
        spriteRender = GetComponent<SpriteRenderer>();
        boxCollider = GetComponent<BoxCollider>();
        audio = this.gameObject.GetComponent<AudioSource>();
        audio.clip = lifeUp;
    }

    void OnTriggerEnter(Collider other){
        if (other.gameObject == player) {
            StartCoroutine(PickLife());
        }
    }

    public IEnumerator PickLife () {
        audio.Play();
        lifePlus.GiveLife();
        spriteRender.enabled = false;
        boxCollider.enabled = false;
        // Destroying the object at once would stop its own AudioSource, so the clip gets 1.7
        // seconds to play.
        yield return new WaitForSeconds(1.7f);
        Destroy(gameObject);
    }
}
