/*
 * A ground enemy that plays the enemyground animation, snaps to y = -4 on start and then drifts
 * along x at speed units per smoothed second.
 */
using UnityEngine;

public class Enemy4Control : EnemyControl {
    public float speed;
    protected override void DoStart ()
    {
        base.DoStart ();
        _ani.Play ("enemyground", 0, 0);
        this.transform.position = new Vector2 (this.transform.position.x, -4);
    }

    protected override void DoUpdate ()
    {
        base.DoUpdate ();
        this.transform.position += new Vector3 (1f, 0, 0) * speed * Time.smoothDeltaTime;
    }
}
