using UnityEngine;
using System.Collections;

public class spawnEnemy : MonoBehaviour {
    public GameObject[] enemy;
    public float[] TimeDelay;

    void Start () {
        for (int i = 0; i < TimeDelay.Length; i++) {
            StartCoroutine (spawn (i));
        }
    }

    IEnumerator spawn (int i) {
        while (true) {
            // Read anew each time, so a changed delay takes effect on the next wait.
            yield return new WaitForSeconds (TimeDelay [i]);
            Instantiate (enemy [i], transform.position, Quaternion.identity);
        }
    }
}
