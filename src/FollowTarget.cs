using UnityEngine;

public class FollowTarget : MonoBehaviour
{
    public Transform target;
    public string tagF;
    // Start is called before the first frame update
    void Start()
    {
       // tagF must match an object present at Start, or this lookup throws.
       target = GameObject.FindGameObjectWithTag(tagF).transform;
    }
    void FixedUpdate()
    {
        TrackTarget();
    }

    void TrackTarget()
    {
        // The Vector2 conversion sets z to zero.
        transform.position = new Vector2(target.position.x, target.position.y);
    }
}
