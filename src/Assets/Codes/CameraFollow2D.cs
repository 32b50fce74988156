using UnityEngine;

public class CameraFollow2D : MonoBehaviour {
    [SerializeField] protected Transform m_Target; // The position that that camera will be following.

    [SerializeField] private bool m_AutoTargetPlayer = true; // Whether the rig should automatically target the player.

    [SerializeField]
      private float m_MoveSpeed = 3; // How fast the rig will move to keep up with the target's position.

    private Vector3 targetPositon;
    
    private Transform m_Cam; // the transform of the camera

    private Camera cam;

    protected Vector3 m_LastTargetPosition; // The last target's position.

    private bool FollowActive;
    
    [SerializeField] private float AdequatelyCenterViewportX;
    
    [SerializeField] private float MaxViewportX;

    private void Awake()
    {
        // find the camera in the object hierarchy
        m_Cam = gameObject.GetComponentInChildren<Camera>().transform;
        cam = m_Cam.GetComponent<Camera>();
    }

    private void Start() {}

    private void Update() { }

    private void FixedUpdate() {
        if (m_AutoTargetPlayer) {
            if (m_Target == null || !m_Target.gameObject.activeSelf) {
                FindAndTargetPlayer();
            }
        }

        FollowTarget(Time.deltaTime);
    }

    void FindAndTargetPlayer() {
        var targetObj = GameObject.FindGameObjectWithTag("Player");
        if (targetObj) {
            SetTarget(targetObj.transform);
        }
    }


    void SetTarget(Transform newTransform) {
        m_Target = newTransform;
    }


    void FollowTarget(float deltaTime) {
        if (deltaTime <= 0 || m_Target == null) {
            return;
        }
        targetPositon = transform.position;
        targetPositon.x = m_Target.position.x;

        var viewpointPosition = cam.WorldToViewportPoint(m_Target.position);
        
        if(viewpointPosition.x > MaxViewportX)
            FollowActive = true;
        
        else if (viewpointPosition.x <= AdequatelyCenterViewportX)
            FollowActive = false;
        
        Lebug.Log("m_Target.position", m_Target.position, "Camera");
        Lebug.Log("viewpointPosition", viewpointPosition.x, "Camera");
        Lebug.Log("FollowActive", FollowActive, "Camera");

        
        if (!FollowActive)
           return;

        
        // Change the rigs position to be just at the target's position.
        transform.position = Vector3.Lerp(transform.position , targetPositon, deltaTime * m_MoveSpeed);
    }
}
