using UnityEngine;

public partial class MapMovements : MonoBehaviour
{
    public Transform player;
    private float initX;

    // Start is called before the first frame update
    void Start()
    {
        initX = transform.position.x;
    }

    // Update is called once per frame
    void Update()
    {
        // Keeps the background at its starting offset minus 10 from the player, e.g. initX 15 and
        // player x 3 gives 8.
        transform.position = new Vector3(player.position.x + initX - 10, transform.position.y, transform.position.z);
    }
}
