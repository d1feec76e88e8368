// The example's part, which Unity plays in the game: the scene wired as the inspector would wire it,
// and its frames, each driven by one typed command.
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every object is made through Make, so Run can reach all of them in creation order. Tests and the
/// console loop read the public fields to see the scene's state.
/// </summary>
public class Scene
{
    public readonly GameObject player, playerUI, objectives, quitScreen, endUI;
    public readonly GameObject[] panels; // StartPanel, the five question panels, LaatstePanel, Uitslag
    public readonly Transform camera;
    public readonly Text text, objective;
    /// <summary>
    /// Sign i of house i is at index i - 1, the same index as that exit's areaNum.
    /// </summary>
    public readonly Image[] signs = new Image[4];
    public readonly StoryHandler story;
    public readonly EndTest endTest;
    /// <summary>
    /// The keys are "path", "exit1" to "exit4" and "house1" to "house4". These are the names the
    /// enter and leave commands take.
    /// </summary>
    public readonly Dictionary<string, GameObject> triggers = new();
    public bool quit;

    /// <summary>
    /// Start and Update are sent in this order, so objects made earlier act first within a frame.
    /// </summary>
    readonly List<GameObject> objects = new();
    /// <summary>
    /// An object joins this set in the first frame it is active in the hierarchy. Objects hidden at
    /// first, such as quitScreen, endUI and the later panels, get their Start only when first
    /// shown.
    /// </summary>
    readonly HashSet<GameObject> started = new();
    /// <summary>
    /// The key is the whole command text. A second AddButton with the same command would replace
    /// the first.
    /// </summary>
    readonly Dictionary<string, (GameObject button, Action click)> clicks = new();
    /// <summary>
    /// Trigger messages pass this collider, so the triggers see the "Player" tag through
    /// Component.tag.
    /// </summary>
    readonly Collider playerCollider;

    public Scene()
    {
        // With the invariant culture, "mouse 0.5 0" parses to 0.5 on any machine, and printed
        // floats use a point.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Every Run is a frame of 0.1 seconds, so the tests' moves and turns are exact.
        Time.deltaTime = 0.1f;
        // Application.Quit from any script sets quit. That ends Program's loop and adds the last
        // line of Run's output.
        Application.quitting += () => quit = true;

        player = Make("Player");
        player.tag = "Player";
        playerCollider = player.AddComponent<Collider>();
        var playerChar = player.AddComponent<PlayerChar>();
        playerChar.moveSpeed = 10;
        var mainCamera = Make("Main Camera");
        Camera.main = mainCamera.AddComponent<Camera>();
        mainCamera.AddComponent<CameraMove>().rotateSpeed = 100;
        camera = mainCamera.transform;

        playerUI = Make("PlayerUI");
        var playerCanvas = playerUI.AddComponent<Canvas>();
        var ui = playerUI.AddComponent<UIHandler>();
        text = ui.textElement = Make("Text", playerUI).AddComponent<Text>();
        objectives = Make("Objectives");
        objective = objectives.AddComponent<Text>();
        objective.text = "Volg het pad en vind de vier huisjes.";
        quitScreen = Make("QuitScreen");
        // While hidden, the quit screen gets no Start or Update, and its resume and quit buttons
        // refuse clicks.
        quitScreen.SetActive(false);
        (playerChar.playerUI, playerChar.objectives, playerChar.quitScreen) = (playerUI, objectives, quitScreen);
        AddButton("click resume", quitScreen, playerChar.Cancel);
        AddButton("click quit", quitScreen, playerChar.Quit);

        endUI = Make("EndUI");
        endUI.SetActive(false);
        story = Make("StoryHandler").AddComponent<StoryHandler>();
        (story.screenText, story.PlayerUI, story.EndUI, story.allTexts) = (ui, playerCanvas, endUI.AddComponent<Canvas>(), new List<string>());
        triggers["path"] = Make("path");
        triggers["path"].AddComponent<Trig1>().storyHandler = story;

        foreach (int i in Enumerable.Range(1, 4))
        {
            var sign = Make($"Sign{i}").AddComponent<Canvas>();
            signs[i - 1] = Make("Image", sign.gameObject).AddComponent<Image>();
            var exit = Make($"exit{i}").AddComponent<Exit1>();
            (exit.destination, exit.areaNum, exit.storyHandler, exit.player, exit.ui, exit.sign, exit.objective) =
                (Point($"Outside{i}", new Vector3(10 * i, 0, 10)), i - 1, story, player, ui, sign, objective);
            exit.newObj = $"Huisje {i} is klaar. Vind de andere huisjes.";
            var house = Make($"house{i}").AddComponent<House1Trig>();
            (house.destination, house.player, house.ui, house.exit1) = (Point($"Inside{i}", new Vector3(100 * i, 0, 100)), player, ui, exit);
            house.houseText = $"Welkom in huisje {i}.";
            (triggers[$"exit{i}"], triggers[$"house{i}"]) = (exit.gameObject, house.gameObject);
        }

        // endUI is hidden here, so EndTest gets its Start only in the first frame endUI is shown.
        endTest = endUI.AddComponent<EndTest>();
        endTest.PlayerUI = playerCanvas;
        panels = new[] { "StartPanel", "AttitudePanel", "VaardighedenPanel", "InfoPanel", "Didactisch1Panel", "Didactisch2Panel", "LaatstePanel", "Uitslag" }
            .Select(name => Make(name, endUI)).ToArray();
        // Only StartPanel starts visible, so only its two buttons can be clicked until a panel is
        // switched.
        foreach (var panel in panels.Skip(1)) panel.SetActive(false);
        (endTest.StartPanel, endTest.AttitudePanel, endTest.VaardighedenPanel, endTest.InfoPanel) = (panels[0], panels[1], panels[2], panels[3]);
        (endTest.Didactisch1Panel, endTest.Didactisch2Panel, endTest.LaatstePanel, endTest.Uitslag) = (panels[4], panels[5], panels[6], panels[7]);
        endTest.uitslagText = Make("UitslagText", panels[7]).AddComponent<Text>();
        AddButton("click notyet", panels[0], endTest.NotYet);
        AddButton("click start", panels[0], endTest.StartTest);
        Action[] submits = { endTest.Inleveren1, endTest.Inleveren2, endTest.Inleveren3, endTest.Inleveren4, endTest.Inleveren5 };
        // These are the questions per panel: four on the first and three on the others, 16 in all.
        int[] questions = { 4, 3, 3, 3, 3 };
        foreach (int p in Enumerable.Range(1, 5))
        {
            AddButton($"click submit{p}", panels[p], submits[p - 1]);
            foreach (int q in Enumerable.Range(0, questions[p - 1]))
            {
                // The lambdas below capture row. It is filled before any click can run, so row[a]
                // is set when a click happens.
                var row = new Button[3];
                foreach (int a in Enumerable.Range(0, 3))
                    row[a] = AddButton($"answer {p} {q} {a}", panels[p], () => row[a].gameObject.SendMessage(a == q % 3 ? "CorrectClick" : "WrongClick", q));
                foreach (int a in Enumerable.Range(0, 3))
                {
                    // Answer Q % 3 is the right one: the example's choice.
                    dynamic script = row[a].gameObject.AddComponent(typeof(EndTest).Assembly.GetType((a == q % 3 ? "PlusButton" : "MinusButton") + p));
                    script.endTest = endTest;
                    script.correctOne = row[a];
                    // correctOne is always this button. The other two follow in row order; for a =
                    // 2, they are row[0] and then row[1].
                    script.falseOne = row[(a + 1) % 3];
                    script.falseTwo = row[(a + 2) % 3];
                }
            }
        }
        AddButton("click submit", panels[6], endTest.Inleveren);
        AddButton("click close", panels[7], endTest.Afsluiten);
    }

    /// <summary>
    /// A null parent leaves the object at the root, where activeInHierarchy depends only on its own
    /// flag.
    /// </summary>
    GameObject Make(string name, GameObject parent = null)
    {
        var made = new GameObject(name);
        made.transform.SetParent(parent?.transform);
        objects.Add(made);
        return made;
    }

    /// <summary>
    /// An object used only as a position marker for the teleports.
    /// </summary>
    Transform Point(string name, Vector3 position)
    {
        var point = Make(name).transform;
        point.position = position;
        return point;
    }

    // A button under its panel, clicked by its command as its OnClick would be.
    Button AddButton(string command, GameObject panel, Action click)
    {
        // The button is a child of its panel, so hiding the panel also refuses its click.
        var button = Make(command, panel);
        // The Image goes first on the object, so Button.image finds it and Run can read its color
        // after an answer.
        button.AddComponent<Image>();
        clicks[command] = (button, click);
        return button.AddComponent<Button>();
    }

    /// <summary>
    /// One frame: Start on each newly active behaviour, then the command's input or event, then
    /// Update on each active behaviour. Returns what the player sees after it.
    /// </summary>
    public string Run(string command)
    {
        // Input holds only for its own frame: one "walk 0 1" moves the player once, not every
        // frame after it.
        Input.axes.Clear();
        Input.buttons.Clear();
        Input.anyKey = false;
        foreach (var o in objects)
            if (o.activeInHierarchy && started.Add(o)) o.SendMessage("Start");

        string said = "";
        // Empty entries are dropped, so "click  start" with two spaces still matches once the
        // words are joined again below.
        var words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            // An empty command is a frame with no input; Program and the tests use it for the
            // first frame.
            case null:
                break;
            case "key":
                Input.anyKey = true;
                break;
            case "esc":
                Input.buttons.Add("Cancel");
                break;
            // If the guard fails, for example for "walk 1", the command falls to default and is
            // reported as unknown.
            case "mouse" or "walk" when words.Length == 3 && float.TryParse(words[1], out float x) && float.TryParse(words[2], out float y):
                Input.axes[words[0] == "mouse" ? "Mouse X" : "Horizontal"] = x;
                Input.axes[words[0] == "mouse" ? "Mouse Y" : "Vertical"] = y;
                break;
            case "enter" or "leave" when words.Length == 2 && triggers.TryGetValue(words[1], out var trigger):
                trigger.SendMessage(words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", playerCollider);
                break;
            case "click" or "answer" when clicks.TryGetValue(string.Join(' ', words), out var pressed):
                if (!pressed.button.activeInHierarchy)
                {
                    said = $"The button of '{command}' isn't shown: no click.\n";
                    break;
                }
                pressed.click();
                if (words[0] == "answer")
                    said = "Answers: " + string.Join(" ", Enumerable.Range(0, 3).Select(a => Hex(clicks[$"answer {words[1]} {words[2]} {a}"].button.GetComponent<Image>().color))) + "\n";
                break;
            default:
                said = $"Unknown command: {command}\n";
                break;
        }

        foreach (var o in objects)
            if (o.activeInHierarchy && started.Contains(o)) o.SendMessage("Update");
        return said + State() + (quit ? "\nApplication.Quit: the game ends." : "");
    }

    string State()
    {
        // These are names only, in this fixed order, filtered to what is visible now.
        var shown = new[] { playerUI, objectives, quitScreen, endUI }.Concat(panels).Where(o => o.activeInHierarchy).Select(o => o.name);
        return $"Text: {text.text}\nObjective: {objective.text}\nSigns: {string.Join(" ", signs.Select(s => Hex(s.color)))}\n"
            + $"Player: {player.transform.position}  Camera: {camera.rotation.eulerAngles}\nCursor: {(Cursor.visible ? "shown" : "hidden")}\n"
            + $"Active: {string.Join(", ", shown)}" + (panels[7].activeInHierarchy ? $"\nResult: {endTest.uitslagText.text}" : "");
    }

    /// <summary>
    /// Each channel from 0 to 1 becomes two uppercase hex digits, and alpha is dropped.
    /// Color.green, for example, gives "00FF00".
    /// </summary>
    static string Hex(Color c) => string.Concat(new[] { c.r, c.g, c.b }.Select(v => ((int)Math.Round(v * 255)).ToString("X2")));
}
