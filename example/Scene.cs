// The start: it does the engine's part for the scripts in src/. It builds the scene, then plays one
// frame a line read from standard input and prints the state after each.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Scene {

    public readonly GameObject eventSystem = new GameObject(), building = new GameObject(), model = new GameObject(),
        view = new GameObject(), canvas = new GameObject(), menu = new GameObject(), joystick = new GameObject(),
        infoPanel = new GameObject(), closeIPButton = new GameObject(), splash = new GameObject();
    private readonly GameObject[] objects;

    public Scene() {
        eventSystem.AddComponent<EventSystem>();
        building.AddComponent<ManipulateBuildingScript>();
        model.AddComponent<ManualManipulate>().objectToRotate = view;
        UIScript ui = canvas.AddComponent<UIScript>();
        ui.menuCanvas = menu;
        ui.joystick = joystick;
        ui.infoPanel = infoPanel;
        ui.closeIPButton = closeIPButton;
        ui.splash = splash;
        infoPanel.AddComponent<ScrollRect>();
        infoPanel.active = false;

        // Start and Update reach the objects in this order. Start runs once, before any frame.
        objects = new[] { eventSystem, building, model, view, canvas, menu, joystick, infoPanel, closeIPButton, splash };
        foreach (GameObject o in objects) o.SendMessage("Start");
    }

    // touch X Y DX DY [X Y DX DY], stick H V, scroll V, click NAME, or an empty line.
    public void Frame(string line) {
        // Repeated spaces give no empty words, and a blank line is an empty frame that still runs
        // Update.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length == 0 ? "" : words[0];
        // A click's word is a method name, not a number. The invariant culture reads 0.2 alike in
        // every locale.
        float[] numbers = command == "click" ? new float[0]
            : words.Skip(1).Select(word => float.Parse(word, CultureInfo.InvariantCulture)).ToArray();
        bool known = command == "" || command == "click" && words.Length == 2 || command == "scroll" && numbers.Length == 1
            || command == "stick" && numbers.Length == 2 || command == "touch" && (numbers.Length == 4 || numbers.Length == 8);
        // This check comes before any state changes, so a rejected line leaves the scene untouched
        // and runs no Update.
        if (!known) throw new FormatException("not a frame: " + line);

        // Fingers and stick last this frame only.
        Input.touches = new Touch[command == "touch" ? numbers.Length / 4 : 0];
        // Each finger takes four numbers, position then delta, so 8 numbers give two touches.
        for (int i = 0; i < Input.touches.Length; i++) {
            Input.touches[i] = new Touch {
                position = new Vector2(numbers[4 * i], numbers[4 * i + 1]),
                deltaPosition = new Vector2(numbers[4 * i + 2], numbers[4 * i + 3])
            };
        }
        // Cleared each frame, so a stick lasts one frame and reads 0 while the joystick is hidden.
        SimpleInput.axes.Clear();
        if (command == "stick" && joystick.active) {
            SimpleInput.axes["Horizontal"] = Math.Clamp(numbers[0], -1, 1);
            SimpleInput.axes["Vertical"] = Math.Clamp(numbers[1], -1, 1);
        }
        if (command == "scroll") infoPanel.GetComponent<ScrollRect>().verticalNormalizedPosition = numbers[0];
        // The word is sent as a method name to the canvas scripts, and an unknown name does
        // nothing.
        if (command == "click") canvas.SendMessage(words[1]);

        foreach (GameObject o in objects) o.SendMessage("Update");
    }

    public string State() {
        return "building " + Show(building.transform.position) + " scale " + Show(building.transform.localScale.x)
            + " | model turn " + Show(model.transform.rotation.eulerAngles.y) + " scale " + Show(model.transform.localScale.x)
            + " | view tilt " + Show(view.transform.rotation.eulerAngles.x) + " " + Show(view.transform.position)
            + " | menu " + Show(menu.active) + " joystick " + Show(joystick.active) + " info " + Show(infoPanel.active)
            + " splash " + Show(splash.active) + " scroll " + Show(infoPanel.GetComponent<ScrollRect>().verticalNormalizedPosition);
    }

    /// <summary>
    /// At most three decimals: 1.23456 shows as 1.235, and 0.900 as 0.9.
    /// </summary>
    private static string Show(float f) { return f.ToString("0.###", CultureInfo.InvariantCulture); }
    private static string Show(Vector3 v) { return "(" + Show(v.x) + ", " + Show(v.y) + ", " + Show(v.z) + ")"; }
    private static string Show(bool shown) { return shown ? "on" : "off"; }

    public static void Main() {
        Scene scene = new Scene();
        string line;
        // Only a FormatException skips a line; any other exception ends the program.
        while ((line = Console.ReadLine()) != null) {
            try {
                scene.Frame(line);
                Console.WriteLine(scene.State());
            } catch (FormatException e) {
                Console.Error.WriteLine(e.Message);
            }
        }
    }
}
