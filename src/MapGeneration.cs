/*
 * Recycles a fixed pool of cactus transforms ahead of the player along x. Start spaces them out
 * from the first cactus with random gaps and heights. Each frame, any cactus more than 12.5 units
 * behind the player is moved past the current frontmost one, which getLastCactus finds. The
 * minimum gap grows with the speed read from playerMovements, so faster runs get wider spacing.
 */
using System;
using UnityEngine;

public partial class MapGeneration : MonoBehaviour
{
    public Transform[] cactus;
    public Transform player;
    public Movements playerMovements;
    private float speed;

    // Start is called before the first frame update
    void Start()
    {
        for (int i = 1; i < cactus.Length; i++)
        {
            // Each gap is measured from the previous array element, so array order sets the
            // starting order, and cactus[0] keeps its scene position.
            cactus[i].position = new Vector3(cactus[i - 1].position.x + UnityEngine.Random.Range(7.8125f, 21f), cactus[i].position.y, cactus[i].position.z);

            // About 55% of cacti get a random height scale between 0.3 and 0.75, and the rest get
            // 0.6.
            if (UnityEngine.Random.Range(0f, 1f) >= 0.45f)
            {
                cactus[i].localScale = new Vector3(cactus[i].localScale.x, UnityEngine.Random.Range(0.3f, 0.75f), cactus[i].localScale.z);
            }
            else
            {
                cactus[i].localScale = new Vector3(cactus[i].localScale.x, 0.6f, cactus[i].localScale.z);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

        speed = playerMovements.speed;

        for (int i = 0; i < cactus.Length; i++)
        {
            if (cactus[i].position.x < player.position.x - 12.5f)
            {
                Transform lastCactus = getLastCactus();

                // The minimum gap is 6.25 + 1.25 × speed, so at the starting speed of 2 the gap
                // falls between 8.75 and 21.
                cactus[i].position = new Vector3(lastCactus.position.x + UnityEngine.Random.Range(6.25f + speed * 1.25f, 21f), cactus[i].position.y, cactus[i].position.z);

                if (UnityEngine.Random.Range(0f, 1f) >= 0.45f)
                {
                    cactus[i].localScale = new Vector3(cactus[i].localScale.x, UnityEngine.Random.Range(0.3f, 0.75f), cactus[i].localScale.z);
                }
                else
                {
                    cactus[i].localScale = new Vector3(cactus[i].localScale.x, 0.6f, cactus[i].localScale.z);
                }
            }
        }
    }

    /// <summary>
    /// A linear scan for the cactus with the largest x; on a tie, the lower index is kept.
    /// </summary>
    private Transform getLastCactus()
    {
        Transform last = cactus[0];

        for (int i = 1; i < cactus.Length; i++)
        {
            if (cactus[i].position.x > last.position.x)
            {
                last = cactus[i];
            }
        }

        return last;
    }
}
