// The host's part of the frame loop and input: each typed command stands for a tap, a key, a wait
// or an event of the physics that is not here, and then runs at least one frame.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    const string Usage = "commands: tap PATH METHOD [ARG] | key Escape | wait SECONDS | force PATH X Y Z | hit PATH OTHER | enter PATH OTHER | steer PATH V | gas PATH V | pro on|off | show";

    public static void Start()
    {
        Scenes.Register();
        SceneManager.LoadScene((int)GameContants.SceneNames.MainMenu);
        Engine.Step(2 * Engine.FrameTime);
    }

    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        try
        {
            switch (words[0])
            {
                case "tap":
                    Engine.Find(words[1]).SendMessage(words[2], words.Length > 3 ? Argument(words[3]) : null);
                    break;
                case "key":
                    Engine.PressKey(Enum.Parse<KeyCode>(words[1]));
                    break;
                case "wait":
                    Engine.Step(Number(words[1]));
                    return;
                case "force":
                    Engine.Find(words[1]).GetComponent<HingeJoint>().currentForce = new Vector3(Number(words[2]), Number(words[3]), Number(words[4]));
                    break;
                case "hit":
                    Engine.Find(words[1]).SendMessage("OnCollisionEnter", new Collision(Engine.Find(words[2])));
                    break;
                case "enter":
                    Engine.Find(words[1]).SendMessage("OnTriggerEnter", Engine.Find(words[2]).GetComponent<Collider>());
                    break;
                case "steer":
                case "gas":
                    RCC_CarControllerV3 car = Engine.Find(words[1]).GetComponent<RCC_CarControllerV3>();
                    if (!car.enabled || !car.canControl)
                    {
                        Console.WriteLine(words[1] + " can't be driven now");
                    }
                    else if (words[0] == "steer")
                    {
                        car.steerInput = Number(words[2]);
                    }
                    else
                    {
                        car.gasInput = Number(words[2]);
                    }
                    break;
                case "pro":
                    GameContants.isProModeEnabled = words[1] == "on";
                    break;
                case "show":
                    foreach (GameObject go in Engine.ActiveObjects())
                    {
                        Text text = go.GetComponent<Text>();
                        Console.WriteLine(Engine.PathOf(go) + (text != null && text.enabled ? ": " + text.text : string.Empty));
                    }
                    return;
                default:
                    Console.WriteLine(Usage);
                    return;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException || e is NullReferenceException)
        {
            Console.WriteLine(e is NullReferenceException ? "no such object or component" : Usage);
            return;
        }
        Engine.Step(Engine.FrameTime);
    }

    static object Argument(string word)
    {
        if (int.TryParse(word, NumberStyles.Integer, CultureInfo.InvariantCulture, out int whole))
        {
            return whole;
        }
        if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float number))
        {
            return number;
        }
        return Engine.Find(word) ?? throw new NullReferenceException();
    }

    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }
}
