/*
 * Switches the player between a robot form and a flying-car form, and tracks which of the two
 * GameObjects is CurrentPlayer. The robot and fCar flags choose which branch of Update runs. The
 * switch methods turn one set of controls off and the other on, then place the new form at the old
 * form's position. The "SelectedVehicle" pref picks which car model, transform animation or jet
 * animation is used, and "player" is saved as 0 for robot and 1 for car.
 */
using UnityEngine;

using Invector.CharacterController;
public class PlayerControlsByPrivelix : MonoBehaviour
{
    public GameObject PlayerRobot;
    public GameObject[] PlayerRobotControls;
    public GameObject[] PlayerFlyingCarControls;
    public GameObject CurrentPlayer;
    public GameObject RobotPlayer;
    public GameObject FlyingCarPlayer;
    public bool flyingCar;
    public bool fCar, robot;
    /// <summary>
    /// Assigned again with FindObjectOfType on every robot-mode frame and in PlayerRobotMethod, so
    /// any value set in the Inspector gets replaced.
    /// </summary>
    public vThirdPersonMotor tps;
    /// <summary>
    /// PlayerRobotMethod clears this, and the first grounded robot-mode frame in Update sets it
    /// again. That frame is the one that hands CurrentPlayer back to the robot.
    /// </summary>
    public bool onGround;
    public GameObject[] flyingCarModel;
    public GameObject[] RobotsAnims;
    public GameObject[] jetRotateAnims;

    // Use this for initialization
    void Start()
    {

        fCar = false;
        robot = true;
        CurrentPlayer = RobotPlayer;
        PlayerPrefs.SetInt("player", 0);

    }

    // Update is called once per frame
    void Update()
    {

        if (robot)
        {


            // This scene search runs on every frame while in robot mode.
            tps = FindObjectOfType<vThirdPersonMotor>();

            if (tps.isGrounded && !onGround && robot)
            {
                // CurrentPlayer may still be the car at this point, so the car is moved onto the
                // robot before the reference changes.
                CurrentPlayer.transform.position = RobotPlayer.transform.position;
                CurrentPlayer = RobotPlayer;
                print("update");
                onGround = true;

            }
        }
        if (fCar)
        {

            // On the first car frame this moves the previous player to the car. On later frames
            // CurrentPlayer already is the car, so it is moved onto itself.
            CurrentPlayer.transform.position = FlyingCarPlayer.transform.position;
            CurrentPlayer = FlyingCarPlayer;

            // Unity's bool test on an object reference is false for a destroyed object, which ends
            // car mode.
            if (!FlyingCarPlayer || !CurrentPlayer)
            {
                fCar = false;
            }
        }




    }


    public void PlayerRobotMethod()
    {
        SoundManager.instance.LetsRock();
        PlayerPrefs.SetInt("player", 0);
        onGround = false;
        tps = FindObjectOfType<vThirdPersonMotor>();
        for (int i = 0; i < PlayerFlyingCarControls.Length; i++)
        {
            PlayerFlyingCarControls[i].SetActive(false);
        }
        // Child index 2 of PlayerRobot is toggled together with the collider, both here and in
        // PlayerFlyingCarMethod.
        PlayerRobot.GetComponent<CapsuleCollider>().enabled = true;
        PlayerRobot.transform.GetChild(2).gameObject.SetActive(true);
        for (int i = 0; i < PlayerRobotControls.Length; i++)
        {
            PlayerRobotControls[i].SetActive(true);
        }


        // Puts the robot 5 units above the current form, for example a car at y = 10 gives y = 15.
        // Only the yaw is kept, so the robot starts upright and lands back on the ground.
        RobotPlayer.transform.position = new Vector3(CurrentPlayer.transform.position.x, CurrentPlayer.transform.position.y + 5, CurrentPlayer.transform.position.z);
        RobotPlayer.transform.rotation = Quaternion.Euler(0, CurrentPlayer.transform.rotation.eulerAngles.y, 0);

        robot = true;
        fCar = false;
    }


    void SoundMethod()
    {
        SoundManager.instance.LetsRock();
        CancelInvoke("SoundMethod");
    }

    public void PlayerFlyingCarMethod()
    {
        PlayerPrefs.SetInt("player", 1);
        SoundManager.instance.IncreasingAgression();
        for (int i = 0; i < PlayerRobotControls.Length; i++)
        {
            PlayerRobotControls[i].SetActive(false);
        }
        PlayerRobot.GetComponent<CapsuleCollider>().enabled = false;
        PlayerRobot.transform.GetChild(2).gameObject.SetActive(false);
        for (int i = 0; i < PlayerFlyingCarControls.Length; i++)
        {
            PlayerFlyingCarControls[i].SetActive(true);
        }

        // Only the model whose index equals "SelectedVehicle" stays active. Any other value hides
        // every model.
        for (int i = 0; i < flyingCarModel.Length; i++)
        {
            if (i == PlayerPrefs.GetInt("SelectedVehicle"))
            {

                flyingCarModel[i].SetActive(true);
            }
            else
            {
                flyingCarModel[i].SetActive(false);
            }
        }
        // The car is placed 1 unit above the current form and takes its full rotation, not just
        // its yaw.
        FlyingCarPlayer.transform.position = new Vector3(CurrentPlayer.transform.position.x, CurrentPlayer.transform.position.y + 1, CurrentPlayer.transform.position.z);
        FlyingCarPlayer.transform.rotation = CurrentPlayer.transform.rotation;


        robot = false;
        fCar = true;

    }
    void Fly()
    {
        flyingCar = true;
    }
    public void RobotAnimation()
    {
        RobotPlayer.GetComponent<Animator>().SetBool("car", true);
        SoundManager.instance.TransformSound();
        // Clearing robot stops Update's grounding check while the transform animation plays.
        robot = false;
    }
    public void BackTOrobot()
    {
        SoundManager.instance.TransformSound();
        FlyingCarPlayer.SetActive(false);

        // Puts the jet animation for the selected vehicle at the current player's position and
        // rotation, and hides the others.
        for (int i = 0; i < jetRotateAnims.Length; i++)
        {
            if (i == PlayerPrefs.GetInt("SelectedVehicle"))
            {
                jetRotateAnims[PlayerPrefs.GetInt("SelectedVehicle")].SetActive(true);
                jetRotateAnims[PlayerPrefs.GetInt("SelectedVehicle")].transform.position = CurrentPlayer.transform.position;
                jetRotateAnims[PlayerPrefs.GetInt("SelectedVehicle")].transform.rotation = CurrentPlayer.transform.rotation;
            }
            else
            {
                jetRotateAnims[i].SetActive(false);
            }
        }

    }

    public void CarAnimation()
    {


        SoundManager.instance.TransformSound();
        RobotPlayer.SetActive(false);

        // Each of the five checks calls the same switch. Any "SelectedVehicle" value outside 0 to
        // 4 hides the robot without making the car.
        if (PlayerPrefs.GetInt("SelectedVehicle") == 0)
        {

            PlayerFlyingCarMethod();

        }

        if (PlayerPrefs.GetInt("SelectedVehicle") == 1)
        {
            print("2");
            PlayerFlyingCarMethod();
        }

        if (PlayerPrefs.GetInt("SelectedVehicle") == 2)
        {
            PlayerFlyingCarMethod();
        }
        if (PlayerPrefs.GetInt("SelectedVehicle") == 3)
        {
            PlayerFlyingCarMethod();
        }
        if (PlayerPrefs.GetInt("SelectedVehicle") == 4)
        {
            PlayerFlyingCarMethod();
        }
    }

    public void RobotAnims()
    {
        SoundManager.instance.TransformSound();
        // Places the transform animation for the selected vehicle at the current player's pose.
        // Values outside 0 to 4 show no animation.
        if (PlayerPrefs.GetInt("SelectedVehicle") == 0)
        {

            RobotsAnims[0].SetActive(true);
            RobotsAnims[0].transform.position = CurrentPlayer.transform.position;
            RobotsAnims[0].transform.rotation = CurrentPlayer.transform.rotation;


        }

        if (PlayerPrefs.GetInt("SelectedVehicle") == 1)
        {
            print("2");
            RobotsAnims[1].SetActive(true);
            RobotsAnims[1].transform.position = CurrentPlayer.transform.position;
            RobotsAnims[1].transform.rotation = CurrentPlayer.transform.rotation;
        }

        if (PlayerPrefs.GetInt("SelectedVehicle") == 2)
        {
            RobotsAnims[2].SetActive(true);
            RobotsAnims[2].transform.position = CurrentPlayer.transform.position;
            RobotsAnims[2].transform.rotation = CurrentPlayer.transform.rotation;
        }
        if (PlayerPrefs.GetInt("SelectedVehicle") == 3)
        {
            RobotsAnims[3].SetActive(true);
            RobotsAnims[3].transform.position = CurrentPlayer.transform.position;
            RobotsAnims[3].transform.rotation = CurrentPlayer.transform.rotation;
        }
        if (PlayerPrefs.GetInt("SelectedVehicle") == 4)
        {
            RobotsAnims[4].SetActive(true);
            RobotsAnims[4].transform.position = CurrentPlayer.transform.position;
            RobotsAnims[4].transform.rotation = CurrentPlayer.transform.rotation;
        }
    }
}
