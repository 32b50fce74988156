/*
 * Tracks the player's lives and mirrors them in the HUD. Start sets the count to three and takes
 * the first three children of the object named LifeIconsWrapper as icons, so the wrapper needs at
 * least three. Each "PlayerLostLife" event, heard only while enabled, lowers the count, requests
 * the GameOver scene at zero, and then shows one icon per remaining life.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


public class PlayerLifeController : MonoBehaviour
{
    private int LifeCount;
    private int MaxLifeCount = 3;

    private GameObject LifeIconsWrapper;
    private List<GameObject> LifeIcons;

    // Start is called before the first frame update
    void Start()
    {
        LifeCount = MaxLifeCount;
        LifeIcons = new List<GameObject>();
        LifeIconsWrapper = GameObject.Find("LifeIconsWrapper");
        for (int i = 0; i < MaxLifeCount; i++) {
            LifeIcons.Add(LifeIconsWrapper.transform.GetChild(i).gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {
        Lebug.Log("LifeCount", LifeCount, "Health");
    }

	private void OnEnable ()
	{
		EventManager.StartListening("PlayerLostLife", PlayerLostLife);
	}

	void OnDisable ()
	{
		EventManager.StopListening("PlayerLostLife", PlayerLostLife);
	}

    private void PlayerLostLife()
    {
        Debug.Log("PlayerLostLife");
        LifeCount--;
        if (LifeCount <= 0) {
            SceneManager.LoadScene("GameOver");
        }

        // Remove one life icon
        for (int i = 0; i < MaxLifeCount; i++) {
            // Example: with LifeCount 1, only index 0 stays active, and indices 1 and 2 are
            // hidden.
            if (i <= LifeCount - 1) {
                LifeIcons[i].SetActive(true);
            } else {
                LifeIcons[i].SetActive(false);
            }
        }
    }
}
