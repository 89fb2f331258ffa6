/*
 * Enemy component with no behaviour, only a public playerDead flag.
 */
using UnityEngine;

public class EnemiesController : MonoBehaviour
{
    public bool playerDead;
}
