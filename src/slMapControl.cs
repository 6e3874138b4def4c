using UnityEngine;

// The chosen map's settings.
public class slMapControl : MonoBehaviour {
    public static int modePlay;
    public static int countEnemyOri;
    public static int modeBoss;
}
