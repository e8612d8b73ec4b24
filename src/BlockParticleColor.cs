/*
 * Spawns a two-second particle burst tinted with this object's sprite color when a Player-tagged
 * collider enters its trigger or a bomb calls BombCollision.
 */
using UnityEngine;

public class BlockParticleColor : MonoBehaviour
{
    public GameObject barricade;
    public GameObject particle;
    public bool collisionOn = true;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D collision)
    {


        if (collision.CompareTag("Player") && collisionOn)
        {
            // The color is set on the referenced particle object before cloning, so the clone
            // inherits it.
            particle.GetComponent<ParticleSystem>().startColor = this.gameObject.GetComponent<SpriteRenderer>().color;

            Destroy(Instantiate(particle, new Vector3(collision.transform.position.x, collision.transform.position.y + 1, 10), Quaternion.identity), 2f);
        }

    }

    public void BombCollision()
    {
        if (collisionOn)
        {
            particle.GetComponent<ParticleSystem>().startColor = this.gameObject.GetComponent<SpriteRenderer>().color;

            // Uses this object's position, since a bomb hit has no colliding player.
            Destroy(Instantiate(particle, new Vector3(transform.position.x, transform.position.y + 1, 10), Quaternion.identity), 2f);
        }
        

    }
}
