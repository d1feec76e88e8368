// Plays the portfolio from typed commands, one a frame; see the README for the commands.
var scene = new Scene();
Console.WriteLine(scene.Run(""));
for (string line; !scene.quit && (line = Console.ReadLine()) != null;)
    Console.WriteLine($"\n> {line}\n{scene.Run(line)}");
