using UnityEngine;
using Xunit;

// The engine stand-in's input, cursor and time are shared by every scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each job played through the example's scene, by its commands.
/// </summary>
public class JobTests
{
    static Scene Play(params string[] commands) => Run(new Scene(), commands.Prepend("").ToArray());

    static Scene Run(Scene scene, params string[] commands)
    {
        foreach (var command in commands) scene.Run(command);
        return scene;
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
}
