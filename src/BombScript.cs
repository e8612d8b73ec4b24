/*
 * When a Player-tagged collider enters the trigger, every ObjectInBarricade-tagged object within 8
 * units plays its particles and is deactivated, then the bomb destroys itself.
 */
using UnityEngine;

public class BombScript : MonoBehaviour {
    

	// Use this for initialization
	void Start () {
		
	}
	
	void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            DestroyAll();
        }
    }

    void DestroyAll()
    {
        Vector3 tExplosionPos = new Vector2(transform.position.x, transform.position.y);

        Transform[] trs = GameObject.FindObjectsOfType<Transform>();
        foreach (Transform tr in trs)
        {
            if (Vector2.Distance(tr.position, tExplosionPos) <= 8 && tr.gameObject.tag == "ObjectInBarricade")
            {
                // Particles are spawned before deactivation so the burst appears at the block's
                // position.
                tr.gameObject.GetComponent<BlockParticleColor>().BombCollision();
                
                tr.gameObject.SetActive(false);
            }
        }

        Destroy(this.gameObject);
    }
}
