// A plain stand-in for the Unity engine, no engine: just the members that src/ and example/ call.
namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 up => new Vector3(0f, 1f, 0f);
        public static Vector3 down => new Vector3(0f, -1f, 0f);

        public static Vector3 operator *(Vector3 v, float d) => new Vector3(v.x * d, v.y * d, v.z * d);
    }

    public record struct Quaternion(float x, float y, float z, float w);

    public class Component
    {
        public Transform transform;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        public Quaternion rotation;
    }

    public class MonoBehaviour : Component
    {
    }

    public class Collider : Component
    {
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1f, 1f, 1f);
    }

    public enum ForceMode
    {
        Impulse,
        Acceleration
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        public void AddForce(Vector3 force, ForceMode mode)
        {
            float scale = mode == ForceMode.Impulse ? 1f : Time.deltaTime;
            velocity = new Vector3(velocity.x + force.x * scale, velocity.y + force.y * scale, velocity.z + force.z * scale);
        }
    }

    public enum KeyCode
    {
        Space,
        LeftShift,
        Escape
    }

    public static class Input
    {
        public static string[] keys = new string[0];

        public static bool GetKeyDown(KeyCode key)
        {
            return System.Array.IndexOf(keys, key.ToString()) >= 0;
        }
    }

    public static class Time
    {
        /// <summary>
        /// Time.deltaTime is fixed at 1/60 here, unlike Unity, where it is the measured length of
        /// the last frame.
        /// </summary>
        public static float deltaTime = 1f / 60f;
    }

    public static class Random
    {
        private static System.Random generator = new System.Random();

        public static float Range(float min, float max)
        {
            return min + (float)generator.NextDouble() * (max - min);
        }
    }

    public static class Application
    {
        public static bool quitRequested;

        public static void Quit()
        {
            quitRequested = true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static int sceneToLoad = -1;

        /// <summary>
        /// LoadScene only records the index for Host to load at frame end, unlike Unity, which
        /// loads the scene itself.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            sceneToLoad = sceneBuildIndex;
        }
    }
}
