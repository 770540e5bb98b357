/*
 * Moves a platform back and forth along x between two local positions at speedPlat, exposing the
 * current direction in setPlayerDir. Each Move coroutine runs until it is within 0.2 units of its
 * target. It then waits 0.05 seconds and starts a new coroutine toward the other end.
 */
using UnityEngine;
using System.Collections;

public class HMovement : MonoBehaviour {

    [SerializeField]
    private Vector3 topPost;

    [SerializeField]
    private Vector3 bottomPost;

    [SerializeField]
    private float speedPlat;

    public Vector3 setPlayerDir;



    void Start () {

        StartCoroutine(Move(bottomPost));

    }

    IEnumerator Move (Vector3 target) {

        while (Mathf.Abs((target - transform.localPosition).x) > 0.2f) {
            Vector3 direction = target.x == topPost.x ? Vector3.right : Vector3.left;
            setPlayerDir = direction;

            transform.localPosition += direction * Time.deltaTime * speedPlat;

            // If the world x drifts more than 5 units past either end, the platform snaps to 1.5
            // units short of topPost and holds for 0.7 seconds.
            if (transform.position.x < bottomPost.x - 5f || transform.position.x > topPost.x + 5f ) {
                transform.position = new Vector3(topPost.x - 1.5f, transform.position.y, transform.position.z);
                yield return new WaitForSeconds(0.7f);
            }

            yield return null;
        }

        yield return new WaitForSeconds(0.05f);


        Vector3 nextTarget = target.x == topPost.x ? bottomPost : topPost;

        StartCoroutine(Move(nextTarget));
    }

}
