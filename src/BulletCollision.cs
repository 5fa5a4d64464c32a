/*
 * Ends a bullet when it hits named scene objects: a box is destroyed with a particle effect, the
 * target gets only an effect, and grass just removes the bullet.
 */
using UnityEngine;

public class BulletCollision : MonoBehaviour
{
    public GameObject BoxParticle;
    public GameObject TargetParticle;

    // Start is called before the first frame update
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
    }

    public void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.name == "Box" || collision.gameObject.name == "Box (1)" ||
            collision.gameObject.name == "Box (2)" || collision.gameObject.name == "Box (3)" ||
            collision.gameObject.name == "Box (4)" || collision.gameObject.name == "Box (5)")
        {
            Destroy(collision.gameObject);
            // Destroy takes effect at the end of the frame, so the box's transform can still be
            // read here to place the effect.
            Instantiate(BoxParticle, collision.transform.position, collision.transform.rotation);
            Destroy(gameObject);
        }

        if (collision.gameObject.name == "Grass") Destroy(gameObject);

        if (collision.gameObject.name == "Target")
        {
            Instantiate(TargetParticle, collision.transform.position, collision.transform.rotation);
            Destroy(gameObject);
        }
    }
}
