using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuButtons : MonoBehaviour
{
	public int openScene;     

	// Start is called before the first frame update
	void Start()
	{
		Button btn = GetComponent<Button>();
		btn.onClick.AddListener(PlayOnClick);
	}

	private void PlayOnClick()
	{
		if (openScene != -1) {
			SceneManager.LoadScene (openScene);
		} else {
			Application.Quit ();
		}
	}

}
