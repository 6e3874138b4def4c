/*
 * Plays one of two randomly chosen animations, then moves the enemy each frame along a random
 * leftward, slightly sloped direction, bouncing its vertical motion between y = -4 and y = 4.
 */
using UnityEngine;

public class Enemy1Control : EnemyControl {
    public float speed;
    Vector3 directionMove;
    protected override void DoStart ()
    {
        base.DoStart ();
        _ani.Play ("enemy" + Random.Range (1, 3), 0, 0);
        directionMove = new Vector3 (Random.Range (-2f, -1f), Random.Range (-0.5f, 0.5f), 0);
    }

    protected override void DoUpdate ()
    {
        base.DoUpdate ();
        this.transform.position += directionMove * speed * Time.smoothDeltaTime;
        if (this.transform.position.y < -4) {
            // Setting the sign instead of negating keeps the enemy from flipping every frame while
            // it stays past the edge.
            directionMove = new Vector3 (directionMove.x, Mathf.Abs (directionMove.y), 0);
        } else if (this.transform.position.y > 4) {
            directionMove = new Vector3 (directionMove.x, -Mathf.Abs (directionMove.y), 0);
        }
        
    }
}
