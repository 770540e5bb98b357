using UnityEngine;

/// <summary>
/// The player's lives. Taking the last one ends the game.
/// </summary>
public class LiveManager : MonoBehaviour {
    [SerializeField]
    private int lifeCount = 3;

    public void TakeLife () {
        lifeCount--;
        if (lifeCount <= 0) {
            gameManager.instance.Gameover = true;
        }
    }

    public void GiveLife () {
        lifeCount++;
    }

    public int LifeCount { get { return lifeCount; } }
}
