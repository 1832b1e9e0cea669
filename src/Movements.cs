/*
 * Drives the runner. Each frame it moves the player forward by speed times frame time, keeps the
 * camera level with it on x, and raises speed by a fixed increment. Space jumps only near the
 * terrain top, and Left Shift in the air slams the player downward. While the player falls,
 * detected by comparing against the previous frame's y, extra downward acceleration applies.
 */
using UnityEngine;


public partial class Movements : MonoBehaviour
{
    public float speed;
    private float increment;
    private float jumpForce;
    public Rigidbody rb;
    public Transform player;
    public Transform cam;
    public BoxCollider terrainCollider;
    private float preY;

    public Movements()
    {
        speed = 2f;
        increment = 0.00056f;
        jumpForce = 8f;
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space) && canJump())
        {
            rb.AddForce(Vector3.up * jumpForce, ForceMode.Impulse);
        }

        // preY holds last frame's height, so this pull applies only while the player is
        // descending.
        if (preY > player.position.y)
        {
            rb.AddForce(Vector3.down, ForceMode.Acceleration);
        }

        if (Input.GetKeyDown(KeyCode.LeftShift) && !canJump())
        {
            rb.AddForce(Vector3.down * 15, ForceMode.Impulse);
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }

        player.position = new Vector3(player.position.x + speed * Time.deltaTime, player.position.y, player.position.z);
        cam.position = new Vector3(player.position.x, cam.position.y, cam.position.z);

        // The identity quaternion is assigned each frame to cancel rotation from collisions.
        player.rotation = new Quaternion(0f, 0f, 0f, 1f);

        speed += increment;

        preY = player.position.y;
    }

    bool canJump()
    {
        return transform.position.y < terrainCollider.size.y + terrainCollider.transform.position.y + 0.05f;
    }
}
