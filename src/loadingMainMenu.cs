/*
 * After a one-second delay, advances a counter and loading bar every 0.05 seconds, then loads the
 * MainMenu scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class loadingMainMenu : MonoBehaviour {

    public Image loadingbar;
    public float count = 0;
    public Text counterText;

	void Start () {
        InvokeRepeating("LoadingMainMenu" , 1f , 0.05f);
    }
	
	void Update () {
	
	}

    public void LoadingMainMenu()
    {
        count += 1;
        counterText.text = count.ToString();
        loadingbar.fillAmount = count / 100f;
        // Count is 101 here, so the label is reset to 100 before repeating stops.
        if (count > 100)
        {
            counterText.text = 100.ToString();
            CancelInvoke("LoadingMainMenu");
            SceneManager.LoadScene("MainMenu");
        }
    }
}
