/*
 * Each test builds a fresh Scene and plays it with the same typed commands the console loop uses.
 * It then checks the scene's public objects, the engine's static state (such as Cursor.visible) or
 * the job scripts' fields. Play starts with an empty frame so every shown behaviour gets its Start
 * before the first real command. Run continues an existing scene, so one test can check in
 * between. Visits and Near shorten the house walks and the checks on float vectors.
 */
using UnityEngine;
using Xunit;

// The engine stand-in's input, cursor and time are shared by every scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each job played through the example's scene, by its commands.
/// </summary>
public class JobTests
{
    /// <summary>
    /// The leading empty command is a frame with no input, in which only Start and Update run.
    /// </summary>
    static Scene Play(params string[] commands) => Run(new Scene(), commands.Prepend("").ToArray());

    static Scene Run(Scene scene, params string[] commands)
    {
        foreach (var command in commands) scene.Run(command);
        return scene;
    }

    /// <summary>
    /// Each house is entered, its exit left, then entered again; this is the order the exit needs
    /// before it finishes the area. For example, Visits(2) gives "enter house2", "leave exit2",
    /// "enter exit2".
    /// </summary>
    static string[] Visits(params int[] houses) =>
        houses.SelectMany(h => new[] { $"enter house{h}", $"leave exit{h}", $"enter exit{h}" }).ToArray();

    /// <summary>
    /// Positions and angles come from sines and cosines, so they are compared to three decimal
    /// places, not exactly.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.Equal(expected.x, actual.x, 3);
        Assert.Equal(expected.y, actual.y, 3);
        Assert.Equal(expected.z, actual.z, 3);
    }

    [Fact]
    public void TutorialAdvancesOnKeyThenLookThenPath()
    {
        var scene = Play();
        Assert.StartsWith("Welkom bij", scene.text.text);
        scene.Run("key");
        Assert.StartsWith("Probeer eerst eens rond te kijken", scene.text.text);
        scene.Run("mouse 1 0");
        Assert.StartsWith("Probeer eerst eens rond te kijken", scene.text.text);
        scene.Run("mouse 2 0");
        Assert.StartsWith("Heel goed. Probeer nu eens naar voren te lopen", scene.text.text);
        scene.Run("enter path");
        Assert.StartsWith("Dit portfolio is een interactieve ervaring", scene.text.text);
    }

    /// <summary>
    /// At rotateSpeed 100 and deltaTime 0.1, one mouse unit turns the camera 10 degrees. The x
    /// moves add up to 2, so the yaw is 20. The y moves add up to 1, so the pitch is -10, which
    /// Quaternion.Euler wraps to 350.
    /// </summary>
    [Fact]
    public void MouseTurnsCamera()
    {
        var scene = Play("mouse 2 -1", "mouse 0 2");
        Near(new Vector3(350, 20, 0), scene.camera.rotation.eulerAngles);
    }

    /// <summary>
    /// At moveSpeed 10 and deltaTime 0.1, one unit of walking moves one unit. At yaw 0, forward is
    /// (0, 0, 1). After "mouse 9 0" the yaw is 90, so forward is (1, 0, 0) and right is (0, 0, -1).
    /// Adding both to (0, 0, 1) gives (1, 0, 0).
    /// </summary>
    [Fact]
    public void WalkingFollowsTheCamerasForwardAndRight()
    {
        var scene = Play("walk 0 1");
        Near(new Vector3(0, 0, 1), scene.player.transform.position);
        Run(scene, "mouse 9 0", "walk 1 1");
        Near(new Vector3(1, 0, 0), scene.player.transform.position);
    }

    [Fact]
    public void EscapeOpensQuitScreenUntilResumedOrQuit()
    {
        var scene = Play("esc");
        Assert.Equal((false, false, true, true), (scene.playerUI.activeSelf, scene.objectives.activeSelf, scene.quitScreen.activeSelf, Cursor.visible));
        scene.Run("click resume");
        Assert.Equal((true, true, false, false), (scene.playerUI.activeSelf, scene.objectives.activeSelf, scene.quitScreen.activeSelf, Cursor.visible));
        Run(scene, "esc", "click quit");
        Assert.True(scene.quit);
    }

    [Fact]
    public void HouseExitIsArmedOnlyAfterLeavingIt()
    {
        // Left once before the visit, so only the house's entry can disarm the exit.
        var scene = Play("leave exit2");
        // A new object's tag is "Untagged", so neither trigger treats this collider as the player.
        var ball = new GameObject("Ball").AddComponent<Collider>();
        scene.triggers["house2"].SendMessage("OnTriggerEnter", ball);
        scene.triggers["exit2"].SendMessage("OnTriggerEnter", ball);
        Assert.Equal(new Vector3(0, 0, 0), scene.player.transform.position);
        // Index 1 is house 2, because each exit's areaNum is its house number minus one.
        Assert.False(scene.story.areaCompleted[1]);

        var house = scene.triggers["house2"].GetComponent<House1Trig>();
        var exit = scene.triggers["exit2"].GetComponent<Exit1>();
        // The exit was last left before this house entry, so entering it again does not yet finish
        // the area.
        Run(scene, "enter house2", "enter exit2");
        Assert.Equal(house.destination.position, scene.player.transform.position);
        Assert.Equal(house.houseText, scene.text.text);
        Assert.False(scene.story.areaCompleted[1]);

        Run(scene, "leave exit2", "enter exit2");
        Assert.Equal(exit.destination.position, scene.player.transform.position);
        Assert.Equal(new Color(0, 1, 0), scene.signs[1].color);
        Assert.Equal(exit.newObj, scene.objective.text);
        Assert.StartsWith("Hopelijk heb je goed opgelet", scene.text.text);
        Assert.Equal(new[] { false, true, false, false }, scene.story.areaCompleted);
    }

    [Fact]
    public void AllFourHousesOpenTheEndTest()
    {
        // Three houses are not enough, so the end screen stays hidden.
        var scene = Play(Visits(1, 2, 3));
        Assert.False(scene.endUI.activeSelf);
        Run(scene, Visits(4));
        Assert.Equal((true, false, true), (scene.endUI.activeSelf, scene.playerUI.activeSelf, Cursor.visible));
    }

    [Fact]
    public void EndTestScoresAnswersIntoAGrade()
    {
        var scene = Play(Visits(1, 2, 3, 4).Append("click notyet").ToArray());
        Assert.Equal((false, true), (scene.endUI.activeSelf, scene.playerUI.activeSelf));
        // Visiting a house again brings the end screen back. Without that, "click start" would be
        // refused, since its panel would be hidden.
        Run(scene, Visits(1).Append("click start").ToArray());
        Assert.Equal((false, true), (scene.panels[0].activeSelf, scene.panels[1].activeSelf));

        // The right answer of question Q is answer Q % 3; a wrong one after it takes the point back.
        scene.Run("answer 1 0 0");
        Assert.Contains("Answers: BAAD75 807235 BAAD75", scene.Run("answer 1 0 1"));
        Assert.Equal(0, scene.endTest.points1[0]);
        for (int p = 1; p <= 5; p++)
        {
            // Answer 1 is right for question 1 and answer 2 for question 2, since Q % 3 picks the
            // right one. An empty command is just a frame. The points are 2 on each of the first
            // three panels and 1 on the last two, 8 in all; question 0 of panel 1 was taken back
            // to 0. The 16 possible points are the question counts 4+3+3+3+3.
            Run(scene, $"answer {p} 1 1", p <= 3 ? $"answer {p} 2 2" : "", $"click submit{p}");
            Assert.Equal((false, true), (scene.panels[p].activeSelf, scene.panels[p + 1].activeSelf));
        }
        scene.Run("click submit");
        Assert.Equal((false, true), (scene.panels[6].activeSelf, scene.panels[7].activeSelf));
        Assert.Equal("Uw totale eindscore is 8 van de 16 punten. \n Hiermee is uw cijfer een 5.5", scene.endTest.uitslagText.text);
        scene.Run("click close");
        Assert.True(scene.quit);
    }
}
