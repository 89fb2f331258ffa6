using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Applies damage and updates the health bar. At zero health it ends the run.
/// </summary>
public class PlayerHealth : MonoBehaviour
{

    public float HP;
    public Image healthbar;
    public GamePlayController gamePlayController;
    public PlayerControlsByPrivelix playerControls;
    public GameObject DeadPlayer;
    public GameObject[] OrignalPlayer;
    public GameObject Onfire;

    PlayerHealthManager healthManger;

    void Start()
    {
        playerControls = FindObjectOfType<PlayerControlsByPrivelix>();

        healthManger = FindObjectOfType<PlayerHealthManager>();
    }

    void Update()
    {


    }


    public void ApplyDamagePlayer(int damage)
    {

        // Once health is negative, further damage is ignored.
        if (healthManger.Health < 0)
        {
            return;
        }

        print(damage);
        healthManger.Health = healthManger.Health - damage;

        HP = healthManger.Health;
        // The bar assumes a maximum of 100, so a health of 35 fills it to 0.35.
        healthbar.fillAmount = HP / 100;

        if (healthManger.Health < 20)
        {
            Onfire.SetActive(true);
        }
        else
        {
            Onfire.SetActive(false);
        }
        if (healthManger.Health <= 0)
        {


            // Clearing both flags stops the controller's Update from moving CurrentPlayer.
            playerControls.fCar = false;
            playerControls.robot = false;

            EnemiesController[] en = FindObjectsOfType<EnemiesController>();
            for (int i = 0; i < en.Length; i++)
            {
                en[i].playerDead = true;
                print("ground enemies");
            }
            FlyingCarEnemies flyingCarEnemy = FindObjectOfType<FlyingCarEnemies>();
            if (flyingCarEnemy) flyingCarEnemy.playerDead = true;


            FlyingCarEnemies[] enF = FindObjectsOfType<FlyingCarEnemies>();
            for (int i = 0; i < enF.Length; i++)
            {
                enF[i].playerDead = true;
                print("flying enemies");
            }
            // The controls are disabled and the corpse is spawned at this pose before game over is
            // requested. This object is hidden last.
            playerControls.gameObject.SetActive(false);

            GameObject deadPlayer = Instantiate(DeadPlayer, transform.position, transform.rotation) as GameObject;
            gamePlayController.WaitForGameOver();
            gameObject.SetActive(false);


        }
    }
}
