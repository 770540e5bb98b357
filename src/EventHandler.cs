/*
 * Hands control back when the boss battle begins. EnableBossBt marks the boss controller as in
 * battle, re-enables the player movement that BossCheck disabled and returns the player animator
 * to its "Blend Tree" state.
 */
using UnityEngine;

public class EventHandler : MonoBehaviour
{
    private characterMove charMove;
    private GameObject playerGRal;
    private Animator anim;
    private BossController bossCont;
    // Start is called before the first frame update
    void Start()
    {
        playerGRal = GameObject.FindGameObjectWithTag("Player");
        charMove = playerGRal.GetComponent<characterMove>();
        anim = GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>();
        bossCont = GameObject.FindGameObjectWithTag("Boss").GetComponent<BossController>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Setting inBattle here is what lets BossHealth start taking damage from weapon hits.
    /// </summary>
    void EnableBossBt()
    {
        bossCont.inBattle = true;
        charMove.enabled = true;
        anim.Play("Blend Tree");
    }
}
