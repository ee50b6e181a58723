/*
 * Builds the GamePlay level, which Program registers with Engine and Engine runs after a level
 * load has cleared the scene. Make names, tags and places each object. By reflection, the new
 * GameController gets a placeholder for each public Texture or GUIStyle field, then the objects
 * and clips it is wired to. The ball and the three pitchers are taken out of the running scene as
 * prefabs, so no frame steps them and FindWithTag misses them until Instantiate copies them.
 */
using System.Reflection;
using UnityEngine;

// Builds the GamePlay scene in code, as the Unity editor's scene would hold it, with blank placeholder
// art: each texture, style and clip is named after the field it fills.
public static class GamePlayScene
{
    /// <summary>
    /// The batter's spot, which also places the bat, the keeper, the aim box's x and the pitchers'
    /// height.
    /// </summary>
    public static readonly Vector3 batterPosition = new Vector3(25.35f, 0.13f, -12.2f);
    /// <summary>
    /// The pitch's release point: the ball starts here, and the pitchers take its x and z.
    /// </summary>
    static readonly Vector3 hand = new Vector3(13.35f, 1.2f, -12.2f);

    public static void Build()
    {
        GameObject controllerObj = Make("GameController", "GameController", Vector3.zero);
        GameController controller = controllerObj.AddComponent<GameController>();
        controllerObj.AddComponent<AudioSource>().clip = new AudioClip { name = "music" };
        // Type.GetFields() gives public fields only, and the match is on the exact declared type,
        // so every other field keeps its default.
        foreach (FieldInfo field in typeof(GameController).GetFields())
        {
            if (field.FieldType == typeof(Texture))
            {
                field.SetValue(controller, new Texture { name = field.Name });
            }
            else if (field.FieldType == typeof(GUIStyle))
            {
                field.SetValue(controller, new GUIStyle { name = field.Name });
            }
        }
        // An AudioClip field, which the loop above does not cover.
        controller.homeSound = new AudioClip { name = "homeSound" };

        GameObject mainCamera = Make("Main Camera", "MainCamera", new Vector3(35.35f, 3, -12.2f));
        mainCamera.transform.rotation = Quaternion.Euler(10, -90, 0);
        mainCamera.AddComponent<Camera>();
        // Disabled, so Engine sends it no LateUpdate until something enables it.
        mainCamera.AddComponent<SmoothFollow>().enabled = false;
        mainCamera.AddComponent<CameraScr>();
        Make("Pitch Camera", "camera2", new Vector3(14.7f, 1.1f, -13.67f));

        GameObject batter = Make("Batter", "Batter", batterPosition);
        batter.AddComponent<Player>();
        batter.AddComponent<Animator>().enabled = false;
        Make("Bat", "bat", batterPosition + new Vector3(0, 1, 0));
        Make("Ball In Hand", "offBall", hand).AddComponent<Renderer>();
        // The batter's x with the hand's height and depth: (25.35, 1.2, -12.2).
        Make("Aim", "dirBox", new Vector3(batterPosition.x, hand.y, hand.z));
        Make("Home", "home", new Vector3(-60, 0, -12.2f));
        Make("Ground", "ground", Vector3.zero);
        Make("Stands", "notHome", new Vector3(0, 0, 30));
        Make("Keeper", "keeper", batterPosition + new Vector3(3, 0, 0));
        // Program.Hit hands this Collider to Ball.OnTriggerEnter, while the other targets go in as
        // a Collision.
        Make("Foul Wall", "foulWall", new Vector3(10, 0, -40)).AddComponent<Collider>();
        controller.UadTarget = Make("Ad", "Untagged", Vector3.zero);
        controller.UadTarget.AddComponent<AdStandIn>();

        GameObject background = Make("Background", "Untagged", new Vector3(0, 0, 50));
        background.AddComponent<ScreenScaler>();
        background.AddComponent<tex_move>().ScrollMaterial = new Material { name = "background" };

        GameObject ball = Engine.MakePrefab(Make("Ball", "ball", hand));
        ball.AddComponent<Ball>().hitSound = new AudioClip { name = "hitSound" };
        Rigidbody body = ball.AddComponent<Rigidbody>();
        // Kinematic, so Rigidbody.Step leaves it where it is; the frozen Y zeroes vertical
        // velocity each step, so gravity cannot lower it once it does move.
        body.isKinematic = true;
        body.constraints = RigidbodyConstraints.FreezePositionY;
        ball.AddComponent<ConstantForce>().enabled = false;
        ball.AddComponent<Renderer>().enabled = false;
        ball.AddComponent<AudioSource>();
        controller.ballObj = ball;
        controller.pitcher1 = Pitcher("Pitcher1");
        controller.pitcher2 = Pitcher("Pitcher2");
        controller.pitcher3 = Pitcher("Pitcher3");
    }

    static GameObject Pitcher(string name)
    {
        // At (13.35, 0.13, -12.2): the hand's x and z at the batter's height.
        GameObject pitcher = Engine.MakePrefab(Make(name, "pitcher", new Vector3(hand.x, batterPosition.y, hand.z)));
        pitcher.AddComponent<Animator>().enabled = false;
        return pitcher;
    }

    static GameObject Make(string name, string tag, Vector3 position)
    {
        GameObject go = new GameObject(name);
        go.tag = tag;
        go.transform.position = position;
        return go;
    }
}
