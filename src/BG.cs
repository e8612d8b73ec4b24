using UnityEngine;

public class BG : MonoBehaviour
{
    public GameObject player;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The background sits 9 units above the player and follows only the player's height.
        transform.position = new Vector2(0, player.transform.position.y + 9);
    }
}
