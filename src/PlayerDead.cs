/*
 * On the player's death, clears the fCar and robot flags on the scene's player controls and ends
 * the game through the scene's GameManager.
 */
using UnityEngine;

public class PlayerDead : FlightOnDead
{
    // Use this for initialization
    void Start()
    {
        
    }

    public override void OnDead(GameObject killer)
    {
        GameManager gm = FindObjectOfType<GameManager>();

        PlayerControlsByPrivelix pControl = FindObjectOfType<PlayerControlsByPrivelix>();
        pControl.fCar = false;
        pControl.robot = false;
        gm.GameOver();

        // The inherited death handling runs last, after game over has been triggered.
        base.OnDead(killer);
    }
}
