using UnityEngine;

public class InputManager : MonoBehaviour {
    // Start is called before the first frame update
    void Start() { }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.S))
        {
            BroadcastMessage("CheckPunch", SendMessageOptions.DontRequireReceiver);
        }

        if (Input.GetKeyDown(KeyCode.D))
        {
            BroadcastMessage("CheckKick", SendMessageOptions.DontRequireReceiver);
        }
    }
}
