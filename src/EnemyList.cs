/*
 * Plain data record for one spawned enemy: its position, list index, type and dead flag.
 */
using UnityEngine;

public class EnemyList {
    public Vector3 enemCoord { get; set; }= new Vector3(0f, 0f, 0f);
    public int index { get; set; }
    public int type { get; set; }
    public bool isDead { get; set; }
}
