/*
 * Applies damage to the player's health, which is stored on the PlayerHealthManager found at
 * Start, and updates the health bar and the low-health fire effect. When health reaches zero it
 * stops both player modes, tells every ground and flying enemy the player is dead, spawns
 * DeadPlayer and starts game over.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerHealth : MonoBehaviour
{

    public float HP;
    public Image healthbar;
    public GamePlayController gamePlayController;
    public PlayerControlsByPrivelix playerControls;
    public GameObject DeadPlayer;
    public GameObject[] OrignalPlayer;
    public GameObject Onfire;

    PlayerHealthManager healthManager;

    void Start()
    {
        playerControls = FindObjectOfType<PlayerControlsByPrivelix>();

        healthManager = FindObjectOfType<PlayerHealthManager>();
    }

    void Update()
    {


    }


    public void ApplyDamagePlayer(int damage)
    {

        // Health exactly 0 still takes damage, but the object is deactivated when health reaches
        // 0, so later calls do not reach this component.
        if (healthManager.Health < 0)
        {
            return;
        }

        print(damage);
        healthManager.Health = healthManager.Health - damage;

        HP = healthManager.Health;
        // The bar assumes a maximum of 100. For example, HP 45 gives a fill of 0.45.
        healthbar.fillAmount = HP / 100;

        // Below 20 the fire effect is shown. Health at 20 or above hides it.
        if (healthManager.Health < 20)
        {
            Onfire.SetActive(true);
        }
        else
        {
            Onfire.SetActive(false);
        }
        if (healthManager.Health <= 0)
        {


            // Clearing both flags stops both branches of the controls' Update before its object is
            // deactivated.
            playerControls.fCar = false;
            playerControls.robot = false;

            EnemiesController[] groundEnemies = FindObjectsOfType<EnemiesController>();
            for (int i = 0; i < groundEnemies.Length; i++)
            {
                groundEnemies[i].playerDead = true;
                print("ground enemies");
            }


            FlyingCarEnemies[] flyingEnemies = FindObjectsOfType<FlyingCarEnemies>();
            for (int i = 0; i < flyingEnemies.Length; i++)
            {
                flyingEnemies[i].playerDead = true;
                print("flying enemies");
            }
            playerControls.gameObject.SetActive(false);

            Instantiate(DeadPlayer, transform.position, transform.rotation);
            gamePlayController.WaitForGameOver();
            gameObject.SetActive(false);


        }
    }
}
