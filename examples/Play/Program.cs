// The start: a short host that does the engine's part. It loads build index 0, builds each scene's
// objects as it loads (SceneBuilder), and reads one command a line: "wait S" runs S seconds of frames,
// "OBJECT.METHOD [N]" sends a button press or an animation event, "OBJECT on|off" (de)activates an
// object, "hold KEY" / "release KEY" holds or lets go of a key. After each it prints a status line;
// at the end of input it quits, so progress is saved.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

Application.persistentDataPath = args.Length > 0 ? args[0] : Environment.CurrentDirectory;
SceneManager.sceneLoaded += SceneBuilder.Build;
SceneManager.LoadScene(0);
string line;
while (!Host.Quitted && (line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    int errors = Host.Errors.Count;
    var target = GameObject.Find(words[0].Split('.')[0]);
    if (words[0] == "wait") Host.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
    else if (words[0] == "hold") Host.Hold(Enum.Parse<KeyCode>(words[1]));
    else if (words[0] == "release") Host.Release(Enum.Parse<KeyCode>(words[1]));
    else if (target == null) Console.WriteLine("no object " + words[0]);
    else if (words.Length > 1 && (words[1] == "on" || words[1] == "off")) target.SetActive(words[1] == "on");
    else target.SendMessage(words[0].Substring(target.name.Length + 1), words.Length > 1 ? int.Parse(words[1]) : null);
    var player = UnityEngine.Object.FindObjectOfType<PlayerMovementScript>();
    var level = UnityEngine.Object.FindObjectOfType<LevelManager>();
    Console.WriteLine($"{line,-24} | {SceneManager.GetActiveScene().name} player {(player ? player.transform.position.ToString() : "-")}"
        + $" coins {level?.coinCollected} hearts {level?.heart} key {player?.hasKey} timeScale {Time.timeScale}"
        + string.Concat(Host.Errors.Skip(errors).Select(e => " | error " + e)));
}
Application.Quit();
