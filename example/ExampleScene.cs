// The example host: builds one small scene in code on the stand-in engine and plays it with fed
// input. The player walks through the sliding door's trigger, stops facing the safe and clicks.
using UnityEngine;

public class ExampleScene
{
    /// <summary>
    /// Seconds per simulated frame, so 20 frames a second: Engine.Play(1, FrameLength) runs
    /// Math.Round(1 / 0.05) = 20 frames.
    /// </summary>
    public const float FrameLength = 0.05f;

    public readonly SlidingDoor door;
    public readonly tressorPOI safe;
    public readonly AudioSource steps;
    /// <summary>
    /// Read once in Play, after the first second of walking, while the vertical axis is still 1.
    /// </summary>
    public bool footstepsHeard;

    public ExampleScene()
    {
        // Empties the object list, coroutines, input and time before anything is made, so objects
        // of an earlier scene are not found by Camera.main or the physics.
        Engine.NewScene();
        var player = MakePlayer();
        steps = player.GetComponent<AudioSource>();

        var doorFrame = Make("Door", new Vector3(0, 1.5f, 4));
        var doorZone = doorFrame.AddComponent<Collider>();
        doorZone.isTrigger = true;
        // The trigger spans x -2 to 2, y 0 to 3 and z 1 to 7. The player's 1-deep box starts at z
        // 0 and overlaps it once the player passes z 0.5.
        doorZone.size = new Vector3(4, 3, 6);
        door = doorFrame.AddComponent<SlidingDoor>();
        door.doorBody = Make("DoorBody", new Vector3(0, 0, 0), doorFrame.transform).transform;
        door.doorSound = Make("DoorSound", new Vector3(0, 0, 0), doorFrame.transform);
        door.doorSound.AddComponent<AudioSource>();

        // Camera.main finds only an active, enabled camera tagged MainCamera, which MakePlayer
        // made. Without it, this line throws.
        safe = Camera.main.gameObject.AddComponent<tressorPOI>();
        safe.tressorPOITrigger = Make("SafeTrigger", new Vector3(0, 1.6f, 10));
        safe.tressorPOITrigger.AddComponent<Collider>().isTrigger = true;
        safe.tressorCompleteObejct = Make("Safe", new Vector3(0, 1, 10));
        safe.tressorAnimation = Make("SafeAnimation", new Vector3(0, 1, 10));
        safe.poiLightObject = Make("SafeLight", new Vector3(0, 3, 10));
        safe.poiLight = safe.poiLightObject.AddComponent<Light>();
    }

    // A floor on layer 8; on it the player, named and tagged Player, walking with PlayerMovement and
    // stepping with FootStep; under it the main camera with MouseLook.
    public static GameObject MakePlayer()
    {
        var floor = Make("Floor", new Vector3(0, -0.5f, 5));
        floor.layer = 8;
        // Centred at y -0.5 and 1 high, so its top is at y 0, where the 2-high player centred at y
        // 1 stands.
        floor.AddComponent<Collider>().size = new Vector3(40, 1, 40);

        var player = Make("Player", new Vector3(0, 1, 0));
        player.tag = "Player";
        var controller = player.AddComponent<CharacterController>();
        controller.size = new Vector3(1, 2, 1);
        var movement = player.AddComponent<PlayerMovement>();
        movement.controller = controller;
        // Local y -1 puts the check at the player's feet, on the floor's top. The mask 1 << 8 =
        // 256 matches the floor's layer.
        movement.groundCheck = Make("GroundCheck", new Vector3(0, -1, 0), player.transform).transform;
        movement.groundMask = 1 << floor.layer;
        movement.speed = 4;
        var steps = player.AddComponent<AudioSource>();
        steps.playOnAwake = false;
        player.AddComponent<FootStep>().stepSound = steps;

        var camera = Make("Main Camera", new Vector3(0, 0.6f, 0), player.transform);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<MouseLook>().playerBody = player.transform;
        return player;
    }

    public static GameObject Make(string name, Vector3 localPosition, Transform parent = null)
    {
        var made = new GameObject(name);
        made.transform.parent = parent;
        made.transform.localPosition = localPosition;
        return made;
    }

    public void Play()
    {
        // Walks forward 1.5 seconds in all, stands for 1 second, then holds the left button for
        // one frame. SetMouseButton marks the button down, that Frame reports it through
        // GetMouseButtonDown, and the Frame then clears it.
        Input.SetAxis("Vertical", 1);
        Engine.Play(1, FrameLength);
        footstepsHeard = steps.isPlaying;
        Engine.Play(0.5f, FrameLength);
        Input.SetAxis("Vertical", 0);
        Engine.Play(1, FrameLength);
        Input.SetMouseButton(0, true);
        Engine.Frame(FrameLength);
        Input.SetMouseButton(0, false);
    }

    static void Main()
    {
        var scene = new ExampleScene();
        scene.Play();
        System.Console.WriteLine();
        System.Console.WriteLine("door open: " + scene.door.open + ", door body raised to " + scene.door.doorBody.localPosition.y.ToString("F2"));
        System.Console.WriteLine("safe animation shown: " + scene.safe.tressorAnimation.activeSelf + ", complete safe shown: " + scene.safe.tressorCompleteObejct.activeSelf);
        System.Console.WriteLine("footsteps heard: " + scene.footstepsHeard);
        System.Console.WriteLine("cursor: " + Cursor.lockState + ", visible: " + Cursor.visible);
    }
}
