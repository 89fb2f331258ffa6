/*
 * When the object starts, it finds the scene's PlayerControlsByPrivelix and plays the transform
 * sound through the shared SoundManager instance. RobotToBike deactivates this object.
 */
using UnityEngine;
using UnityEngine.UI;
public class RobotToBikeTransform: MonoBehaviour
{
    public PlayerControlsByPrivelix playerControls;
    void Start ()
    {
        playerControls = FindObjectOfType<PlayerControlsByPrivelix>();

        StartSound();
    }
    void Update ()
    {
        
    }

    public void RobotToBike()
    {
        this.gameObject.SetActive(false);
    }

    public void StartSound()
    {
        SoundManager.instance.TransformSound();
    }
}
