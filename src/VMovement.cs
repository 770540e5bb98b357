/*
 * Moves a platform up and down between two local heights at speedPlat, exposing the current
 * direction in setPlayerUp. Each Move coroutine runs until it is within 0.2 units of its target on
 * y. It then waits 0.05 seconds and starts a new coroutine toward the other end.
 */
using UnityEngine;
using System.Collections;

public class VMovement : MonoBehaviour {


    [SerializeField]
    private Vector3 topPost;

    [SerializeField]
    private Vector3 bottomPost;

    [SerializeField]
    private float speedPlat;

    public Vector3 setPlayerUp;

    void Start () {

        StartCoroutine(Move(bottomPost));

    }

    IEnumerator Move (Vector3 target) {

        while (Mathf.Abs((target - transform.localPosition).y) > 0.2f) {
            Vector3 direction = target.y == topPost.y ? Vector3.up : Vector3.down;
            setPlayerUp = direction;
            transform.localPosition += direction * Time.deltaTime * speedPlat;
            // If the world y drifts more than 5 units past either end, the platform snaps to 1.5
            // units below topPost and holds for 0.7 seconds.
            if (transform.position.y < bottomPost.y - 5f || transform.position.y > topPost.y + 5f) {
                transform.position = new Vector3(transform.position.x, topPost.y - 1.5f, transform.position.z);
                yield return new WaitForSeconds(0.7f);
            }

            yield return null;
        }

        yield return new WaitForSeconds(0.05f);
        Vector3 nextTarget = target.y == topPost.y ? bottomPost : topPost;

        StartCoroutine(Move(nextTarget));
    }
}
