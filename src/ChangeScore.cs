/*
 * Adds each ChangeScoreG amount to score; Awake publishes this component as Instance.
 */
using UnityEngine;

public class ChangeScore : MonoBehaviour {
    public static ChangeScore Instance;
    public int score;

    void Awake () {
        Instance = this;
    }

    public void ChangeScoreG (int point) {
        score += point;
    }
}
