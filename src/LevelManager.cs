/*
 * Runs checkpoints, respawns and scene changes for a level, using the player, camera follower,
 * audio, life counter and enemy spawner cached in Start. A respawn waits 1.2 seconds, resets the
 * music and takes a life. Only if lives remain does it restore control, respawn enemies, move the
 * player to curCheckPoint with health 100 and re-enable camera follow. EndLevel waits 2.2 seconds
 * before playing the victory audio and animation.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour {
    public GameObject curCheckPoint;
    private GameObject player;
    private playerHealth playerHT;
    private characterMove charMove;
    public Animator anim;
    private LiveManager lifeSys;
    private GameObject mainCam;
    private smoothFollow camPlayerSmt;
    private AudioManager audio;
    private GeneralSpwaner generalSpw;

    void Start () {
        player = gameManager.instance.Player;
        playerHT = player.GetComponent<playerHealth>();
        charMove = player.GetComponent<characterMove>();
        anim = player.GetComponent<Animator>();
        lifeSys = FindObjectOfType<LiveManager>();
        mainCam = GameObject.FindGameObjectWithTag("MainCamera");
        camPlayerSmt = mainCam.GetComponent<smoothFollow>();
        audio = FindObjectOfType<AudioManager>();
        generalSpw = GameObject.Find("EnemyManager").GetComponent<GeneralSpwaner>();
    }

    public void RespwanPlayer () {
        StartCoroutine(RespwanPlayerRt());
    }

    public void EndDemo (bool showVideo) {
        // VideoEnd plays its video only when this key holds "SETMC"; any other value goes straight
        // to the credits.
        PlayerPrefs.SetString("showVideo", showVideo ? "SETMC" : "SETNMC");
        SceneManager.LoadScene("DemoVideo");
    }

    public void NextLvl (string scene) {
        SceneManager.LoadScene(scene);
    }

    public void EndLevel () {
        StartCoroutine(EndlevelRt());
    }

    IEnumerator EndlevelRt () {
        yield return new WaitForSeconds(2.2f);
        audio.PlayVictory();
        anim.Play("Blend Tree");
    }

    IEnumerator RespwanPlayerRt(){
        yield return new WaitForSeconds(1.2f);
        audio.ChangeMusic(null);        
        lifeSys.TakeLife();
        if (lifeSys.LifeCount > 0) {
            charMove.enabled = true;
            charMove.TurnOffZombie();
            generalSpw.ReSpawnEnemy();
            // curCheckPoint has to be set, by a CheckPoint trigger or in the inspector, before the
            // first respawn reaches this line.
            player.transform.position = curCheckPoint.transform.position;
            charMove.ResetMove();
            playerHT.CurHealth = 100;
            playerHT.HealthSl.value = playerHT.CurHealth;
            anim.Play("Blend Tree");
            camPlayerSmt.enabled = true;
        }
    }
}
