using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    public float moveSpeed = 2f; //Set this to whatever you want the Player's movement speed to be.

    // Start is called before the first frame update
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
        // Scaling by deltaTime keeps the speed at moveSpeed units per second at any frame rate.
        // Holding both arrows cancels out.
        if (Input.GetKey(KeyCode.LeftArrow)) transform.Translate(Vector3.left * moveSpeed * Time.deltaTime);

        if (Input.GetKey(KeyCode.RightArrow)) transform.Translate(Vector3.right * moveSpeed * Time.deltaTime);
    }
}
