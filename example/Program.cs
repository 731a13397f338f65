// The Unity host's part: one scene, wired as the Inspector would.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds one fixed scene and drives it by text commands; the order in which objects are added is
/// the order in which they receive messages and are printed.
/// </summary>
public class Scene
{
    readonly List<GameObject> objects = new();
    readonly Text body;

    public Scene()
    {
        GameObject player = Add("Player"), cam = Add("Camera"), car = Add("Car"), carCam = Add("CarCam"), npc = Add("NPC"), panel = Add("Panel"), bubble = Add("Bubble");
        Add("Menu").AddComponent<MenuScript>();
        player.AddComponent<CharacterController>();
        TPMPlayerMove move = player.AddComponent<TPMPlayerMove>();
        move.Speed = 5;
        move.Cam = cam.transform;
        TPMCameraMove orbit = cam.AddComponent<TPMCameraMove>();
        orbit.lookAt = orbit.Player = player.transform;
        // Only bit 8 is set, so camera rays hit only walls on layer 8, such as the one at z = -6
        // listed next.
        orbit.collisionLayer = new() { value = 1 << 8 };
        Physics.walls = new() { (-6, 8) };
        // SetParent keeps world position, so placing the camera on the car first gives it a zero
        // offset from the car.
        car.transform.position = carCam.transform.position = new(10, 0, 0);
        carCam.transform.SetParent(car.transform);
        ActivateCar activate = car.AddComponent<ActivateCar>();
        Car_Controls controls = car.AddComponent<Car_Controls>();
        activate.player = controls.player = player;
        activate.cam = controls.cam = carCam;
        controls.enabled = false;
        DialogueScript dialogue = npc.AddComponent<DialogueScript>();
        dialogue.dialoguePanel = panel;
        dialogue.bodyText = body = panel.AddComponent<Text>();
        dialogue.dialogueText = "Take the car by the road.";
        npc.AddComponent<HoverInteract>().interactBubble = bubble;
        // Inactive objects receive no messages, not even the Start sent below, and are left out of
        // Run's output.
        carCam.SetActive(false);
        panel.SetActive(false);
        bubble.SetActive(false);
        SceneManager.loadedScene = null;
        Send("Start");
    }

    GameObject Add(string name)
    {
        objects.Add(new GameObject(name));
        return objects[^1];
    }

    /// <summary>
    /// Every object receives one message before the next message is sent, so all FixedUpdate calls
    /// of a frame come before any Update.
    /// </summary>
    void Send(params string[] messages) => messages.ToList().ForEach(m => objects.ForEach(o => o.SendMessage(m)));

    public string Run(string command)
    {
        string[] words = command.Split(' ');
        // A command such as '50 W Vertical=1' holds W and sets axis Vertical to 1 for 50 frames,
        // with underscores standing for spaces in axis names. A non-numeric first word instead
        // names an object and a method to call.
        if (int.TryParse(words[0], out int frames))
        {
            Input.held = words.Skip(1).Where(w => !w.Contains('=')).Select(Enum.Parse<KeyCode>).ToHashSet();
            Input.axes = words.Skip(1).Select(w => w.Split('=')).Where(a => a.Length == 2).ToDictionary(a => a[0].Replace('_', ' '), a => float.Parse(a[1]));
            for (int i = 0; i < frames; i++)
            {
                // Keys count as pressed only in the first frame, so GetKeyDown fires once per
                // command while GetKey stays true throughout.
                Input.pressed = i == 0 ? Input.held : new();
                Send("FixedUpdate", "Update", "RunCoroutines", "LateUpdate");
            }
        }
        else
        {
            objects.Find(o => o.name == words[0]).SendMessage(words[1], words.ElementAtOrDefault(2));
        }
        // The dialogue text shows only while its panel is active, and the scene name only after a
        // load; OfType<string> drops the nulls.
        string[] shown = { body.gameObject.activeSelf ? body.text : null, SceneManager.loadedScene };
        return string.Join(" | ", objects.Where(o => o.activeSelf).Select(o => $"{o.name} {o.transform.position}").Concat(shown).OfType<string>());
    }

    public static void Main()
    {
        Scene scene = new();
        string line;
        while (!string.IsNullOrWhiteSpace(line = Console.ReadLine()))
        {
            Console.WriteLine(scene.Run(line));
        }
    }
}
