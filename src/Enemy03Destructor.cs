using UnityEngine;

public class Enemy03Destructor : MonoBehaviour
{
    public float lifeSpan = 5.5f;

    // Start is called before the first frame update
    void Start()
    {
        // Removed after lifeSpan seconds (5.5 by default) even if never hit.
        Destroy(gameObject, lifeSpan);
    }
}
