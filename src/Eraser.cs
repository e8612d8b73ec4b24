using UnityEngine;

public class Eraser : MonoBehaviour
{
    public GameObject manager;
    // Start is called before the first frame update
    void Start()
    {
        // An object that never touches anything is still removed after 12 seconds.
        Destroy(gameObject, 12f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // Any trigger other than the player removes this object at once.
        if (!collision.CompareTag("Player"))
        {
            Destroy(gameObject);
        }
    }
}
