/*
 * Empty base type shared by the enemy behaviours, adding nothing itself.
 */
using UnityEngine;

public class BarrageEnemyActive : MonoBehaviour {
}
