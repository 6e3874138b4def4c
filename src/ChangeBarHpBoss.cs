/*
 * This declares no members; only its GameObject's active state is used.
 */
using UnityEngine;

public class ChangeBarHpBoss : MonoBehaviour {
}
