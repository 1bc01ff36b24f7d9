/*
 * Spawns enemies on a timer: Start launches a coroutine that waits startWait seconds, then
 * repeatedly instantiates a random prefab at a random spot around this object until stop is set.
 */
using System.Collections;
using UnityEngine;

public class IntenTiatingScript : MonoBehaviour
{
    public GameObject[] enemies;

    public Vector3 spwanValues;

    public float spwanWait;

    public float spwanMostWait;

    public float spwanLeastWait;

    public int startWait;

    public bool stop;

    private int randomEnemy;

    void Start()
    {

        StartCoroutine(waitSpwaner());
    }

    void Update()
    {
        // This is re-rolled every frame, so each pause uses whatever value was current when the
        // spawn finished.
        spwanWait = Random.Range(spwanLeastWait, spwanMostWait);
    }

    IEnumerator waitSpwaner()
    {
        yield return new WaitForSeconds(startWait);
        while (!stop)
        {

            // The integer overload excludes the maximum, so only enemies[0] or enemies[1] is ever
            // picked.
            randomEnemy = Random.Range(0, 2);

            Vector3 spwanPosition = new
                Vector3(Random.Range(-spwanValues.x, spwanValues.x), 1.0f, Random.Range(-spwanValues.z, spwanValues.z));
            // TransformPoint(0, 0, 0) is this object's world position, so the spawn box is centred
            // on the spawner.
            Instantiate(enemies[randomEnemy], spwanPosition + transform.TransformPoint(0, 0, 0), gameObject.transform.rotation);
            yield return new WaitForSeconds(spwanWait);
        }
    }
}
