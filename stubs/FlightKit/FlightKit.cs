// Stand-in for the third-party flight kit, which no registry serves: FlightOnDead, which the kit
// calls when an aircraft is destroyed and PlayerDead extends, and the kit's GameManager.
using UnityEngine;

public class FlightOnDead : MonoBehaviour
{
    public virtual void OnDead(GameObject killer)
    {
        Debug.Log(name + " destroyed by " + killer.name);
    }
}

public class GameManager : MonoBehaviour
{
    public void GameOver()
    {
        Debug.Log("game over");
    }
}
