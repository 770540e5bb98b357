using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Player controller; input is read in Update only while health is above 0, and velocity is applied
/// in FixedUpdate.
/// </summary>
public class characterMove : MonoBehaviour {
    // Campos privados y públicos
    private float maxSpeed = 8.2f;
    private float jumpSpeed = 600f;
    private float knifeSpeed = 735.2f;
    private bool doubleJm = false;
    private AudioSource audio;

    private Vector3 dirFrom;
    // Identificadores serializados por inspector
    [SerializeField] private GameObject zombieAVA; // ref al avatar del zombie

    public float moveDirect; // direccion horizontal preeminente
    public bool faceRh = true;
    private float moveVer; // direccion vertical
    private Rigidbody cRiBd; // identificador de cuerpo rigido
    private Animator cAnimator; // identificador de animador

    // knif variables
    public AudioClip knifeAudio;

    // Ground variables
    public bool grounded; // estado de piso
    public Transform groundCheck; // piso de persona
    public float groundRadius = 0.2f; // radio de esfera de deteccion piso
    public LayerMask whatIsGrnd; // identificador de capa

    // Knife variables
    public Transform knife_spw; // identificador de lugar donde se lanza la daga 
    private void Awake() {
        groundCheck = GameObject.Find("GroundCheck").transform;
        knife_spw = GameObject.Find("Knife_spawn").transform;
    }
    public Rigidbody knife_pre; // prefabricado de daga
    private Rigidbody clone; // clon de daga

    // PlayerHealthScript variables
    private playerHealth playerHTVal; // ref a componente de playerHealth

    // Usados en habilidades especiales
    private float timerDash = 0f;

    public bool isGrabNow; // nos dice si estas colgado del borde
    private bool startZM; // nos dice si la animación de muerte se activo default(false)


    // Inicializando randos
    private void Start() {
        cRiBd = GetComponent<Rigidbody>();
        cAnimator = GetComponent<Animator>();
        audio = GetComponent < AudioSource >();
        playerHTVal = GetComponent<playerHealth>();


        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
    }

    // Comprobacion de metodos
    private void Update() {
        // Reloj interno
        timerDash += Time.deltaTime;

        // La vida no es 0 retorna el control al player
        if (playerHTVal.CurHealth > 0) {
            grounded = Physics.CheckSphere(groundCheck.position, groundRadius, whatIsGrnd);
            moveDirect = Input.GetAxis("Horizontal");
            moveVer = Input.GetAxis("Vertical");

            // Meleee
            if (Input.GetButtonDown("Fire1") && !startZM && !isGrabNow) {
                Attack();
            }

            // Jump
            if (Input.GetButtonDown("Jump")) {
                JumpController();
            }

            // With isGrabNow already true, GrabEdge takes its release branch, so pressing up only
            // clears inGrab and the point argument is unused.
            if (isGrabNow && moveVer > 0) {
                GrabEdge();
            }
        }
    }

    // Comprueba la obtencion de fisicas deltas
    private void FixedUpdate() {
        // Sets velocity at the physics rate from the input sampled in Update.
        MoveController();
    }

    // Plataformas moviles
    private void OnTriggerStay(Collider other) {
        // dirFrom keeps the last platform direction until OnTriggerExit clears it.
        if (other.tag == "movPlat") {
            dirFrom = other.GetComponent<HMovement>().setPlayerDir;
        }
        else if (other.tag == "verTag") {
            dirFrom = other.GetComponent<VMovement>().setPlayerUp;
        }

        // Equals compares exactly, so only exact down, right or left vectors move the player, at
        // 3.5 units per second; an upward direction is never added here.
        if (!dirFrom.Equals(new Vector3(0, 0, 0))) {
            if (dirFrom.Equals(Vector3.down) || dirFrom.Equals(Vector3.right) || dirFrom.Equals(Vector3.left)) {
                transform.position += dirFrom * Time.deltaTime * 3.5f;
            }
        }

        // GrabLT leaves the player facing right and GrabRT facing left before snapping to the
        // ledge.
        if (other.tag == "GrabLT" || other.tag == "GrabRT") {
            if (!isGrabNow) {
                if (other.tag == "GrabLT" && !faceRh) {
                    Flip();
                }
                else if (other.tag == "GrabRT" && faceRh) {
                    Flip();
                }

                // Stops Update and FixedUpdate, so no input or velocity while hanging. Trigger
                // messages still reach a disabled component, so the snap repeats until
                // ValidateGrab sets isGrabNow.
                enabled = false;
                GrabEdge(other.transform.position);
            }
        }
    }

    private void OnTriggerExit(Collider other) {
        if (other.tag == "movPlat" || other.tag == "verTag") {
            dirFrom = new Vector3(0, 0, 0);
        }
    }

    // Controlador de flip en ambos lados
    public void Flip() {
        faceRh = !faceRh;
        // Rotating instead of scaling keeps knife_spw.transform.right pointing where the player
        // faces.
        transform.Rotate(Vector3.up, 180f);
    }

    // Método para controlar el movimiento horizontal
    private void MoveController() {
        // El control solo al mover en horizontal en el aire
        cRiBd.velocity = startZM ? new Vector2(0, cRiBd.velocity.y) : new Vector2(moveDirect * maxSpeed, cRiBd.velocity.y);

        // Control del flip para los costados
        if (!startZM && !isGrabNow && moveDirect > 0 && !faceRh) {
            // No flip while hanging or in the death state; zero input keeps the current facing.
            Flip();
        }
        else if (!startZM && !isGrabNow && moveDirect < 0 && faceRh) {
            Flip();
        }

        // Metodo para controlar la animacion de correr
        cAnimator.SetFloat("Speed", Mathf.Abs(moveDirect));
    }

    // Controlador de salto
    private void JumpController() {
        // Single jump only; doubleJm is not read. jumpSpeed is a force, so jump height depends on
        // the body's mass.
        if (grounded && !isGrabNow && !startZM) {
            cAnimator.SetTrigger("IsJump");
            cRiBd.AddForce(new Vector2(0, jumpSpeed));
        }
    }

    // Método que permite apilarnos o no sobre un borde
    private void GrabEdge(Vector3 point = new Vector3()) {
        // For a ledge at (10, 5, 0) facing right, the player lands at (9.6, 3.8, 0). Kinematic
        // stops gravity until ResetMove or ReUp turns it off.
        switch (isGrabNow) {
            case false:
                // Iniciamos la animacion
                cAnimator.SetBool("inGrab", true);

                // Nos movemos a la posición relativa al objetivo con el grab
                transform.position = faceRh ? (point + new Vector3(-0.4f, -1.2f, 0)) : (point + new Vector3(0.4f, -1.2f, 0));


                // Quitamos la gravedad y ponemos estático
                cRiBd.isKinematic = true;
                break;
            default:
                cAnimator.SetBool("inGrab", false);
                break;
        }
    }

    // Metodo para desactivar zombie y al mismo tiempo player
    public void TurnOffZombie() {
        // Blocks attack, jump, flip and horizontal speed until ReMove clears it.
        startZM = true; // es como un switch entre el control del player y la animacion de muerte
        zombieAVA.SetActive(false); // apagamos el avatar funciona como despawn en 1 animacion
    }

    // Resetea al jugador para continuar su camino, será usado para cuelogues y respawns
    public void ResetMove() {
        cRiBd.isKinematic = false;
        cAnimator.SetBool("inGrab", false);
        cAnimator.SetTrigger("startSP");
        isGrabNow = false;
    }

    // Metodo para ataque de daga
    private void Attack() {
        cAnimator.SetTrigger("Attacking");
    }

    /** (DEPRECATED) Metodo para realizar ataque delantero **/
    private void FireKnife() {
        clone = Instantiate(knife_pre, knife_spw.position, knife_spw.rotation);
        // Flies along the spawn point's right axis, which follows facing.
        clone.AddForce(knife_spw.transform.right * knifeSpeed);
        audio.PlayOneShot(knifeAudio);
    }

    /** (DEPRECATED) Anim Respawn: Elimina al jugador y cuenta un delay **/
    private void InGround() {
        cAnimator.SetTrigger("TestGN");
        zombieAVA.SetActive(false);
        StartCoroutine(ReUp());
    }

    /** Acción de respawn sobre el eje de la ventana **/
    private void SetInit() {
        zombieAVA.SetActive(true);

        // Respawn always faces right; control returns 1.7 s later through ReMove.
        if (!faceRh) {
            Flip();
        }
        StartCoroutine(ReMove());
    }

    /** Activacion de colider de grab exhibir mas tarde **/
    private void ValidateGrab() {
        // isGrabNow is set before enabling so the next trigger stay does not snap again.
        isGrabNow = true;
        enabled = true;
    }

    /** Implementación del poder de súper salto con templado **/
    public void PowerJump() {
        // Raises only from 600 or less, once: the normal 600 becomes 900.
        if (jumpSpeed <= 600f) {
            jumpSpeed += 300;
        }
    }

    /** Delay para mover nuevamente luego del Awake **/
    private IEnumerator ReMove() {
        yield return new WaitForSeconds(1.7f);
        startZM = false;
        playerHTVal.enabled = true;
    }

    /** (EN DEPRECACIÓN) Delay para matar al player **/
    private IEnumerator ReUp() {
        yield return new WaitForSeconds(0.23f);
        // Facing right, the climb moves the player by (1.5, 1.35, 0); isGrabNow clears 0.12 s
        // after the body becomes dynamic.
        Vector3 climb = faceRh ? (new Vector3(1.5f, 1.35f, 0)) : (new Vector3(-1.5f, 1.35f, 0));
        transform.position += climb;
        cRiBd.isKinematic = false;
        zombieAVA.SetActive(true);
        yield return new WaitForSeconds(0.12f);
        isGrabNow = false;
    }

    /** Asignando getters && setters a campos **/
    public float MaxSpeed { get { return maxSpeed; } set { maxSpeed = value; } }
    /// <summary>
    /// No limit here; PowerJump's check only guards its own increment.
    /// </summary>
    public float JumpSpeed { get { return jumpSpeed; } set { jumpSpeed = value; } }
    public bool DoubleJm { get { return doubleJm; } set { doubleJm = value; } }
    public float KnifeSpeed { get { return knifeSpeed; } set { knifeSpeed = value; } }
}
