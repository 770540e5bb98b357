using UnityEngine;

/// <summary>
/// Scene-wide state: the player object and whether the game is over.
/// </summary>
public class gameManager : MonoBehaviour {
    public static gameManager instance;
    private GameObject player;
    private bool gameover;

    /// <summary>
    /// Set in Awake so every Start can read the player.
    /// </summary>
    void Awake () {
        instance = this;
        player = GameObject.FindGameObjectWithTag("Player");
    }

    public GameObject Player { get { return player; } }
    /// <summary>
    /// True once the player has no lives left; enemies and the spawner stop.
    /// </summary>
    public bool Gameover { get { return gameover; } set { gameover = value; } }
}
