using UnityEngine;

public class GamePlayController : MonoBehaviour
{
    public GameObject gameOverPanel;

    /// <summary>
    /// The game-over panel shows 2 s of game time later.
    /// </summary>
    public void WaitForGameOver()
    {
        Invoke("GameOver", 2f);
    }

    void GameOver()
    {
        gameOverPanel.SetActive(true);
    }
}
