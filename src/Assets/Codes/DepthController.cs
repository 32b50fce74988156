/*
 * Fakes depth from local z each frame. The sprite is raised by z times 0.3 and scaled by 1 minus z
 * times 0.03, so z 10 gives y 3 and scale 0.7.
 */
using UnityEngine;

public class DepthController : MonoBehaviour {
    const float zDepthFactor = 0.3f;
    const float scaleDepthFactor = 0.03f;
    [SerializeField] private GameObject sprite;

    void Start() { }

    // Update is called once per frame
    void Update()
    {
        sprite.transform.SetPosY(transform.localPosition.z * zDepthFactor);
        var newScale = 1f - (transform.localPosition.z * scaleDepthFactor);
        sprite.transform.localScale = new Vector3(newScale, newScale, 1);
    }
}
