using UnityEngine;

/// <summary>
/// The player's health, shared by the robot and the flying vehicle.
/// </summary>
public class PlayerHealthManager : MonoBehaviour
{
    public float Health = 100;
}
