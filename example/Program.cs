using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: loads scene 0, then runs typed commands, one a line, until the input ends or the game
/// quits. An unknown command or path ends the run with exit code 1.
/// </summary>
public static class Program
{
    public static int Main()
    {
        Scenes.Install();
        Host.Load(0);
        string line;
        while (!Host.quit && (line = Console.ReadLine()) != null)
        {
            if (!Run(line))
                return 1;
        }
        return 0;
    }

    /// <summary>
    /// Runs one command and reports it; false, after saying so, when the command or its path is unknown.
    /// A click, move or trigger is followed by one frame, a key tap by two.
    /// </summary>
    public static bool Run(string line)
    {
        Console.WriteLine("> " + line);
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || line.StartsWith('#'))
            return true;
        GameObject found = words.Length > 1 ? Host.Find(words[1], true) : null;
        float[] xyz = words.Skip(2).Select(w => float.TryParse(w, out float f) ? f : float.NaN).ToArray();
        switch (words[0] + words.Length)
        {
            case "wait2" when float.TryParse(words[1], out float seconds):
                for (int i = 0; i < seconds / Host.Frame && !Host.quit; i++)
                    Host.Step();
                return true;
            case "key2" when words[1] == "Escape":
                Host.Tap(KeyCode.Escape);
                return true;
            case "pref3":
                if (int.TryParse(words[2], out int number))
                    PlayerPrefs.SetInt(words[1], number);
                else
                    PlayerPrefs.SetString(words[1], words[2]);
                goto case "pref2";
            case "pref2":
                string text = PlayerPrefs.GetString(words[1]);
                Console.WriteLine(words[1] + " = " + (!PlayerPrefs.HasKey(words[1]) ? "(none)" : text != "" ? text : PlayerPrefs.GetInt(words[1]).ToString()));
                return true;
            case "show2" when found != null:
                Console.WriteLine(Describe(found));
                return true;
            case "click2" when found?.GetComponent<Button>() != null:
                found.GetComponent<Button>().Click();
                break;
            case "move5" when found != null && !xyz.Any(float.IsNaN):
                found.transform.position = new Vector3(xyz[0], xyz[1], xyz[2]);
                break;
            case "trigger2" when found != null:
                found.SendMessage("OnTriggerEnter", Host.Find("Car", true).GetComponent<Collider>());
                break;
            default:
                Console.WriteLine("unknown command or path: " + line);
                return false;
        }
        Host.Step();
        return true;
    }

    /// <summary>Whether the object is shown, where, and what its text, button or slider shows.</summary>
    public static string Describe(GameObject shown)
    {
        string said = shown.name + ": " + (shown.activeInHierarchy ? "active" : "inactive") + " at " + shown.transform.position;
        if (shown.GetComponent<Text>() != null)
            said += ", text \"" + shown.GetComponent<Text>().text + "\"";
        if (shown.GetComponent<Button>() != null)
            said += ", interactable " + shown.GetComponent<Button>().interactable;
        if (shown.GetComponent<Slider>() != null)
            said += ", value " + shown.GetComponent<Slider>().value;
        return said;
    }
}
