using UnityEngine;

/// <summary>
/// Camera that follows the player smoothly, keeping its starting offset. It holds its place while the
/// boss camera is active, and stops following while disabled.
/// </summary>
public class smoothFollow : MonoBehaviour {
    [SerializeField]
    private float smoothSpeed = 5f;
    public bool bossCamActive;
    private Transform target;
    private Vector3 offset;

    void Start () {
        target = gameManager.instance.Player.transform;
        offset = transform.position - target.position;
    }

    void LateUpdate () {
        if (!bossCamActive) {
            transform.position = Vector3.Lerp(transform.position, target.position + offset, smoothSpeed * Time.deltaTime);
        }
    }
}
