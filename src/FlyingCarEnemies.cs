/*
 * Holds only a public playerDead flag; GameTests expects death to set it.
 */
using UnityEngine;

public class FlyingCarEnemies : MonoBehaviour
{
    public bool playerDead;
}
