/*
 * Loads scene index 1 as soon as any collider enters this object's trigger.
 */
using UnityEngine;

public class DetectCollision : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(1);
    }
}
