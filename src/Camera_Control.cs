using UnityEngine;

public class Camera_Control : MonoBehaviour
{
    public GameObject player;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Keeps the camera 20 units ahead of the player on x only, so the vertical wave stays
        // fixed on screen.
        transform.position = new Vector3(player.transform.position.x + 20f, transform.position.y, transform.position.z);
    }
}
