/*
 * A flying enemy that picks a random target to its left with y between -4 and 4. It heads there at
 * constant speed and, on arrival, waits 0.2 to 1 s before picking the next target.
 */
using UnityEngine;

public class EnemyDiskControl : EnemyControl {
    public float speed;
    Vector3 PosTarget;
    Vector3 directionMove;
    bool _isnext;
    protected override void DoStart ()
    {
        base.DoStart ();
        _ani.Play ("enemydisk" + Random.Range (1, 3), 0, 0);
        _isnext = false;
        Move ();
    }
    void Move(){
        _isnext = false;
        PosTarget = new Vector3 (Random.Range (this.transform.position.x - 1, this.transform.position.x - 4), Random.Range (-4f, 4f), 0);
        directionMove = Vector3.Normalize (PosTarget - this.transform.position);
    }
    protected override void DoUpdate ()
    {
        base.DoUpdate ();
        this.transform.position+= directionMove * speed * Time.smoothDeltaTime;
        // Arrival means the remaining distance is no more than one frame's step; for example,
        // speed 3 at 0.02 s gives a 0.06 threshold. The enemy keeps moving during the wait.
        if (Vector3.Distance(this.transform.position,PosTarget)<=Vector3.Distance(directionMove*speed*Time.smoothDeltaTime,Vector3.zero)) {
            // _isnext blocks repeated Invoke calls on each frame inside the threshold until Move
            // clears it.
            if (!_isnext) {
                _isnext = true;
                Invoke ("Move", Random.Range (0.2f, 1f));
            }
        }
    }

}
