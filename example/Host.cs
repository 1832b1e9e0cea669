// Does Unity's part: builds the two scenes in code and runs a frame for each input line, which names
// its keys.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Host
{
    public int scene;
    public Movements movements;
    public MapGeneration map;
    public MapMovements background;
    private MonoBehaviour[] behaviours;

    public static void Main()
    {
        Host host = new Host();
        host.Load(0);
        // Stops at end of input or after a frame in which Application.Quit was called, once that
        // frame's state is printed.
        for (string line; (line = Console.ReadLine()) != null;)
        {
            host.Frame(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            Console.WriteLine(host);
            if (Application.quitRequested)
            {
                Console.WriteLine("quit");
                return;
            }
        }
    }

    public void Load(int index)
    {
        scene = index;
        // Clears the request that led here; otherwise every later Frame would load this scene
        // again.
        SceneManager.sceneToLoad = -1;
        behaviours = new MonoBehaviour[] { new GameOver() };
        if (index == 0)
        {
            // Its top, position.y + size.y, is the floor at y 0.
            BoxCollider terrain = new BoxCollider { transform = new Transform { position = Vector3.down } };
            Transform player = new Transform();
            // One player Transform is shared by Movements, MapGeneration and MapMovements, so each
            // sees the others' moves within the frame.
            movements = new Movements { transform = player, player = player, rb = new Rigidbody(), cam = new Transform(), terrainCollider = terrain };
            map = new MapGeneration { cactus = new Transform[6], player = player, playerMovements = movements };
            for (int i = 0; i < 6; i++)
            {
                map.cactus[i] = new Transform { position = new Vector3(10f, 0f, 0f), localScale = new Vector3(0.5f, 0.6f, 0.5f) };
            }
            background = new MapMovements { transform = new Transform { position = new Vector3(15f, 0f, 0f) }, player = player };
            // Update order is array order, and Frame sends collisions to index 3, which must stay
            // DetectCollision.
            behaviours = new MonoBehaviour[] { movements, map, background, new DetectCollision() };
        }
        foreach (MonoBehaviour behaviour in behaviours)
        {
            Call(behaviour, "Start");
        }
    }

    public void Frame(params string[] keys)
    {
        // The keys stay set until the next Frame, so every Update in this frame sees the same
        // list.
        Input.keys = keys;
        foreach (MonoBehaviour behaviour in behaviours)
        {
            Call(behaviour, "Update");
        }
        if (scene == 0)
        {
            Transform player = movements.player;
            BoxCollider terrain = movements.terrainCollider;
            float floor = terrain.transform.position.y + terrain.size.y;
            // The new velocity moves the player, and each frame takes 0.1635 off it. Resting on
            // the floor, y would drop to about -0.0027, so it is put back to 0 with velocity 0.
            float velocity = movements.rb.velocity.y - 9.81f * Time.deltaTime;
            float y = player.position.y + velocity * Time.deltaTime;
            if (y <= floor)
            {
                y = floor;
                velocity = 0f;
            }
            movements.rb.velocity = new Vector3(0f, velocity, 0f);
            player.position = new Vector3(player.position.x, y, player.position.z);

            // Boxes have their pivot at the bottom centre and their localScale as size.
            foreach (Transform box in map.cactus)
            {
                // Overlap in x means the centres are closer than half the summed widths; in y the
                // two bottom-up spans must cross. For example, a cactus at x 0.5 with width 0.5,
                // against a player of width 1 at x 0, gives 0.5 < 0.75.
                if (Math.Abs(box.position.x - player.position.x) < (box.localScale.x + player.localScale.x) / 2f
                    && box.position.y < y + player.localScale.y && y < box.position.y + box.localScale.y)
                {
                    Call(behaviours[3], "OnTriggerEnter", new BoxCollider { transform = box });
                }
            }
        }
        // This runs after all updates and collisions, so the switch happens at frame end and the
        // next Frame uses the new behaviours.
        if (SceneManager.sceneToLoad >= 0)
        {
            Load(SceneManager.sceneToLoad);
        }
    }

    public override string ToString()
    {
        if (scene == 1)
        {
            return "game over: Space plays again, Escape quits";
        }
        Vector3 player = movements.player.position;
        string line = $"x {player.x:F2} y {player.y:F2} speed {movements.speed:F4} camera {movements.cam.position.x:F2} background {background.transform.position.x:F2} cacti";
        foreach (Transform cactus in map.cactus)
        {
            line += $" {cactus.position.x:F2}/{cactus.localScale.y:F2}";
        }
        return line;
    }

    private static void Call(MonoBehaviour behaviour, string name, params object[] args)
    {
        // GetMethod finds only non-public instance methods; a behaviour without the method, or
        // with a public one, is skipped without error.
        behaviour.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(behaviour, args);
    }
}
