/*
 * Init restarts the Animator at state "boss" plus the mode, from time zero.
 */
using UnityEngine;

public class BosControl : MonoBehaviour {
    public Animator _ani;

    public void Init (int mode) {
        _ani.Play ("boss" + mode, 0, 0);
    }
}
