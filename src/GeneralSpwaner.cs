/*
 * Records every enemy tagged "EnemySP" present at Awake so dead ones can be recreated. SetRPList
 * gives each such enemy an index, detects its kind from its health component, and stores position,
 * index and kind. enemy01Health marks its entry dead by index when killed. ReSpawnEnemy
 * instantiates a fresh prefab for each dead entry at the stored position and reassigns the same
 * index.
 */
using System.Collections.Generic;
using UnityEngine;

public class GeneralSpwaner : MonoBehaviour
{
    /// <summary>
    /// The index stored in each enemy's health component equals its entry's position in this list.
    /// </summary>
    public List<EnemyList> reSPlist = new List<EnemyList>();
    [SerializeField]
    private GameObject[] enemys;
    private GameObject[] preList;

    /// <summary>
    /// Awake runs before any Start, so the list and indices are in place when enemies begin.
    /// </summary>
    private void Awake()
    {
        SetRPList();
    }

    /// <summary>
    /// With type -1 the kind is detected from the components. Any other value is taken as the kind,
    /// and the matching component must exist. An object with none of the three components gets type
    /// 0 and no index.
    /// </summary>
    int SetIndexType(GameObject enem, int index, int type)
    {
        int tipo = 0;

        if(type == -1)
        { 
            if (enem.GetComponent<enemy01Health>() != null)
            {
                tipo = 0;
                enem.GetComponent<enemy01Health>().index = index;
            }
            else if (enem.GetComponent<Enemy02Health>() != null)
            {
                tipo = 1;
                enem.GetComponent<Enemy02Health>().index = index;
            }
            else if (enem.GetComponent<SpawnerHealth>() != null)
            {
                tipo = 2;
                enem.GetComponent<SpawnerHealth>().index = index;
            }
        }
        else
        {
            tipo = type;
            switch (type)
            {
                case 0:
                    enem.GetComponent<enemy01Health>().index = index;
                    break;
                case 1:
                    enem.GetComponent<Enemy02Health>().index = index;
                    break;
                case 2:
                    enem.GetComponent<SpawnerHealth>().index = index;
                    break;
            }
        }

        return tipo;
    }
    private void SetRPList()
    {
        int indexa = 0;

        preList = GameObject.FindGameObjectsWithTag("EnemySP");

        foreach(GameObject enem in preList)
        {
            int tipo = SetIndexType(enem, indexa, -1);
            reSPlist.Add(new EnemyList() { enemCoord = enem.transform.position, index = indexa, type = tipo, isDead = false });
            indexa++;
        }
    }

    public void ReSpawnEnemy()
    {
        foreach (EnemyList enem in reSPlist)
        {
            if (enem.isDead)
            {
                enem.isDead = false;
                // Respawned enemies use the stored starting position with identity rotation.
                SetIndexType(Instantiate(enemys[enem.type], enem.enemCoord, Quaternion.identity), enem.index, enem.type);

            }
        }
    }
}
