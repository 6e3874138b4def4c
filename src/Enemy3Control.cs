/*
 * A ground enemy pinned to y = -4 that slides along x every frame. A self-restarting coroutine
 * fires a bullet from PosAtAttack every 1 to 2 seconds while the renderer is visible to a camera.
 */
using UnityEngine;
using System.Collections;

public class Enemy3Control : EnemyControl {
    public float speed;
    public Transform PosAtAttack;
    public GameObject _bullet;
    public MeshRenderer _render;
    protected override void DoStart ()
    {
        base.DoStart ();
        _ani.Play ("enemygroundgun" + Random.Range (1, 3), 0, 0);
        StartCoroutine ("spawnBullet");
        this.transform.position = new Vector2 (this.transform.position.x, -4);
    }

    protected override void DoUpdate ()
    {
        base.DoUpdate ();
        this.transform.position += new Vector3 (1f, 0, 0) * speed * Time.smoothDeltaTime;
    }

    IEnumerator spawnBullet(){
        yield return new WaitForSeconds (Random.Range (1f, 2f));
        // When not visible, the shot is skipped but the next wait still starts.
        if (_render.isVisible) {
            Instantiate (_bullet, PosAtAttack.position, Quaternion.identity);
            AudioControl.Instance.OpenSound ("enemy_fire");
        }
        // Each round starts a fresh coroutine, so every shot waits a new random delay.
        StartCoroutine ("spawnBullet");
    }
}
