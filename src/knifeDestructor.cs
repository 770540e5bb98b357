using UnityEngine;

public class knifeDestructor : MonoBehaviour {
    private float lifeSpam = 1f;

    void Start() {
        // Chequea si el gameobject fue generado por el jugador para eliminar antes
        if (this.gameObject.tag == "player_weapon") {
            // Player knives live 0.35 s, others 1 s. The delay is fixed here, so setting LifeSpam
            // later has no effect.
            lifeSpam = 0.35f;
        }

        // Elimina el objeto de la escena despues n segundos
        Destroy(this.gameObject, lifeSpam);
    }

    void Update() {
    }

    // Chequea las colisiones del knife con un macro destructor
    private void OnTriggerEnter(Collider other) {
        // Any trigger contact destroys the knife.
        if (other.gameObject)
        {
            Destroy(this.gameObject); // destruye el knife
        }
    }

    /** Asignando getters && setters a campos **/
    public float LifeSpam { get { return lifeSpam; } set { lifeSpam = value; } }
}
