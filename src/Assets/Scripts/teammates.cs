/*
 * Shows the team object while a pointer is held down on this UI element and hides it again when
 * the pointer is released.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class teammates : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public GameObject team;

	public void OnPointerDown(PointerEventData eventData)
    {
        team.SetActive(true);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        team.SetActive(false);
    }
}
