using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
	[SerializeField]
	private GameObject player;
	[SerializeField]
	private Image playerHealthBar;

	private DamageController damageController;

	// Use this for initialization
	void Start ()
	{
		damageController = player.GetComponentInChildren<DamageController> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		playerHealthBar.fillAmount = damageController.HealthRatio;
	}
}
