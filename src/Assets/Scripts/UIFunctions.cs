using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIFunctions : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
        if (Input.GetKeyDown(KeyCode.Escape))
        {
			SceneManager.LoadScene("MainMenu");
        }
	}

	public void RestartGame()
	{
		SceneManager.LoadScene("Level_1");
	}
	public void QuitGame()
	{
		Application.Quit();
	}

}
