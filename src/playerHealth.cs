using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Health, damage cooldowns, the health bar, death, and the unhurt bonus check.
/// </summary>
public class playerHealth : MonoBehaviour {
    [SerializeField] private int startHealth = 100; // cuanta vida inicia
    [SerializeField] private int curHealth; // cuanta vida posee actualmente
    [SerializeField] private Slider healtSl; // slider que representa la vida

    // Indica los tiempos de bono de mecánicas
    [SerializeField] private float timeLastHit = 1.4f;
    [SerializeField] private float timeLastPart = 0.85f;
    private Color regularHT = new Color(241f / 255f, 175f / 255f, 56f / 255f);
    private Color invicble = new Color(131f / 255f, 12f / 255f, 243f / 255f);

    // Identificadores de un tipo
    private characterMove charMove;
    private smoothFollow camPlayer;
    private float timer;
    private float timerPart;
    private Animator anim;
    private ParticleSystem particleSys;
    private bool show;
    private bool firstHit;

    // Campos de sonidos
    private AudioSource audio;
    public AudioClip hurtAudio;
    public AudioClip deadAudio;
    public AudioClip healthUP;

    // Indica si la mecanica esta activa en el inspector
    public bool moduleEn;
    public bool powerHealth;

    // Manager de lvl
    private LevelManager lvlManager;

    [SerializeField] private GameObject pauseClue;
    private Text pauseTxt;

    private void Awake()
    {
        // Identificando el objetivo del pauseCl para el menu del easter egg
        pauseTxt = pauseClue.GetComponent<Text>();
    }
    // Start is called before the first frame update
    void Start() {
        // Identificando believe
        firstHit = show = false;
        anim = GetComponent<Animator>();
        // The slider is not set here, only after the first change.
        curHealth = startHealth;
        charMove = GetComponent<characterMove>();

        // Indentificando el sonido
        audio = GetComponent < AudioSource >();

        // Identificando let's see
        particleSys = GetComponent<ParticleSystem>();

        var emission = particleSys.emission;
        // Particle emission follows the moduleEn inspector flag.
        emission.enabled = moduleEn;

        lvlManager = FindObjectOfType<LevelManager>();
        camPlayer = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<smoothFollow>();
    }

    // Update is called once per frame
    void Update()
    {  // Reloj interno
        timer += Time.deltaTime;
        timerPart += Time.deltaTime;
    }

    // Listen to particle collisions based on coll mat
    private void OnParticleCollision(GameObject other)
    {
        // Si la vida no es 0 entonces calcula los daños sufridos
        if (!gameManager.instance.Gameover && other.tag == "Weapon" && timerPart >= timeLastPart && curHealth > 0)
        {
            TakeHit(false); // no estas recibiendo danio masivo
            timerPart = 0f; // reinicia
        }
    }

    // Ataque exclusivo del boss del juego
    private void OnTriggerStay(Collider other) {
        // Si la vida no es 0 entonces calcula los daños sufridos
        if (!gameManager.instance.Gameover && other.tag == "BossCP" && timer >= timeLastHit && curHealth > 0)
        {
            TakeHit(false); // no estas recibiendo danio masivo
            timer = 0f; // reinicia
        }
    }

    // Listen to collisions en trigger del mapa
    private void OnTriggerEnter(Collider other) {
        if (!gameManager.instance.Gameover) {
            // Si la vida no es 0 y el timer es igual a el tiempo sin danio, entonces respeta el danio
            if (other.tag == "Weapon" && timer >= timeLastHit && curHealth > 0) {
                // Weapon triggers cost 10; particle and boss hits cost 5, so 100 health lasts 10
                // or 20 hits.
                TakeHit(true); // si estas recibiendo danio masivo
                timer = 0f; // reinicia
            }
            else if (other.gameObject.name == "HealthWing_EE") {

                // Identificadores de los sprites
                SpriteRenderer sF = GameObject.Find("EasterFail").GetComponent<SpriteRenderer>();
                SpriteRenderer s1 = GameObject.Find("Easter1").GetComponent<SpriteRenderer>();

                // firstHit is set by any TakeHit call, even one blocked by powerHealth or hanging.
                if (firstHit) {
                    // recibiste un golpe antes de llegar y por ende no se libera la llave
                    sF.enabled = true;
                    pauseTxt.text = "¡Fail ahí! ya la regaste, bien manco cómo Estudio Ejemplo si o no!";
                }
                else {
                    // No recivio hits y puede desbloquear la "llave"
                    s1.enabled = true;
                    show = true;
                    pauseTxt.text = "¡Súper!, desbloqueaste un video, pero de los GOD";
                }
                
            }
            else if (other.tag == "FinalLvl") {
                // Stops movement, then EndDemoKill reports show to the level manager after 3.95 s.
                charMove.enabled = false;
                anim.Play("ghoulIdle");
                StartCoroutine(EndDemoKill());
            }
        }
    }

    /** Método que mide el coste del ataque **/
    private void TakeHit(bool all) {
        // Inicia la animacion de taked damage
        if (curHealth > 0 && !powerHealth && !charMove.isGrabNow){
            curHealth -= (all) ? 10 : 5;
            anim.Play("murderer_hurt");
            healtSl.value = curHealth;
            audio.PlayOneShot(hurtAudio);
            // Acts only once health reaches 0.
            PlayerKill();
        }

        if (!firstHit) {
            firstHit = true;
        }
    }

    // Change Slider color whene is invicble or not
    public void ChangeSlider(bool invicible)
    {
        // Cambia el color del slider si es invicble o no
        healtSl.gameObject.transform.Find("Fill Area").Find("Fill").GetComponent<Image>().color = (invicible) ? invicble : regularHT;
        // While invincible the bar shows 100 regardless of curHealth.
        healtSl.value = (invicible) ? 100f : curHealth;
    }

    // Powerup Heart retorna vida excepto que sea >= 80
    public void PowerUpHt() {
        // At or below 80 adds 10 (80 becomes 90); above 80 tops up to startHealth (85 becomes
        // 100).
        if (curHealth <= 80) {
            curHealth += 10;
        }
        else if (curHealth < startHealth) {
            curHealth = startHealth;
        }

        healtSl.value = curHealth;
        audio.PlayOneShot(healthUP);
    }

    /** Mata al jugador (instantaneo) al caer de la caja **/
    public void KillBox() {
        curHealth = 0;
        healtSl.value = curHealth;
        PlayerKill();
    }

    /** Metodo para manejar la muerte del jugador **/
    public void PlayerKill()
    {
        if (curHealth <= 0) {
            // Camera follow and movement stop before the respawn request.
            camPlayer.enabled = false;
            charMove.enabled = false;
            anim.SetTrigger("isDead");
            audio.PlayOneShot(deadAudio);
            lvlManager.RespwanPlayer();
        }     
    }

    /** Métodos de retardo **/

    /** Retrasa la muerte del jugador y manda a mostrar el prox menu **/
    private IEnumerator EndDemoKill() {
        yield return new WaitForSeconds(0.45f);
        anim.SetTrigger("isDead");

        yield return new WaitForSeconds(3.5f);
        lvlManager.EndDemo(show);
    }

    /** Asignando getters && setters a campos **/
    public int CurHealth { get { return curHealth; } set { curHealth = (value < 0) ? 0 : value; } }
    public Slider HealthSl { get { return healtSl; } }
    /// <summary>
    /// The assigned value is ignored; setting always resets to 0.
    /// </summary>
    public float Timer { get { return timer; } set { timer = 0f; } }
}
