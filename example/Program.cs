/*
 * Runs the game without a renderer, driven by text commands on standard input. It sets
 * Scenes.Build as the engine's scene builder, loads MainMenu and advances one frame before reading
 * lines. Each command does one of three things: it calls a public script method, sets the first
 * slider, or sends trigger or collision messages; wait only advances frames, and show prints the
 * active object tree with global settings. Click and the touch commands each end with one
 * Engine.Frame of Step seconds, so their effects are visible to the next line. A command that
 * throws is printed with its line, and reading continues.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Fixed frame delta; Wait divides seconds by it, so one second is 50 frames.
    /// </summary>
    public const float Step = 0.02f;

    public static void Main()
    {
        Engine.sceneBuilder = Scenes.Build;
        // When the quitting event fires, the process ends with code 0 even if input lines remain.
        Application.quitting += () => Environment.Exit(0);
        Engine.LoadScene("MainMenu");
        Engine.Frame(Step);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Runs of spaces give no empty words, and a blank line gives none at all, so the check
            // before Run skips it.
            string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            try
            {
                if (words.Length > 0) Run(words);
            }
            catch (Exception e)
            {
                // Missing arguments (index past the array) and unparsable numbers land here as
                // "line: message".
                Console.WriteLine(line + ": " + e.Message);
            }
        }
    }

    static void Run(string[] words)
    {
        switch (words[0])
        {
            // Every argument after the method name is parsed as an int and boxed, so "click Play
            // 3" passes a single argument, 3.
            case "click": Click(words[1], words.Skip(2).Select(word => (object)int.Parse(word)).ToArray()); break;
            // With no Slider in the scene, indexing [0] throws and Main reports it.
            case "slide": UnityEngine.Object.FindObjectsOfType<Slider>()[0].value = float.Parse(words[1]); break;
            case "wait": Wait(float.Parse(words[1])); break;
            case "enter": Touch(words[1], "OnTriggerEnter", words[2]); break;
            // The optional fourth word is a repeat count, default 1; each Touch advances a frame,
            // so "stay Cart Coin 3" sends three messages over three frames, and a count of 0 sends
            // none.
            case "stay": for (int i = words.Length > 3 ? int.Parse(words[3]) : 1; i > 0; i--) Touch(words[1], "OnTriggerStay", words[2]); break;
            case "exit": Touch(words[1], "OnTriggerExit", words[2]); break;
            case "hit": Touch(words[1], "OnCollisionEnter", words[2]); break;
            case "show": Show(); break;
            default: Console.WriteLine("unknown command " + words[0]); break;
        }
    }

    static void Click(string method, object[] args)
    {
        // DeclaredOnly means inherited methods don't count; the first script whose own type
        // declares the method is chosen.
        MonoBehaviour script = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>()
            .FirstOrDefault(s => s.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) != null);
        if (script == null) Console.WriteLine("no script here has a public method " + method);
        else Engine.Call(script, method, args);
        // The frame advances even when no script matched.
        Engine.Frame(Step);
    }

    public static void Wait(float seconds)
    {
        // Seconds are rounded to whole frames: 0.5 gives 25, while 0.005 rounds to 0 and advances
        // nothing.
        for (int frame = (int)Math.Round(seconds / Step); frame > 0; frame--) Engine.Frame(Step);
    }

    public static void Touch(string name, string message, string tag)
    {
        // The tag only picks the other object; Scenes.Make gives every tagged object a Collider,
        // which the trigger messages pass.
        GameObject obj = GameObject.Find(name), other = GameObject.FindWithTag(tag);
        if (!obj) Console.WriteLine("no active object named " + name);
        else if (!other) Console.WriteLine("no active object tagged " + tag);
        else obj.SendMessage(message, message == "OnCollisionEnter" ? (object)new Collision(other) : other.GetComponent<Collider>());
        // A frame passes even if either lookup failed.
        Engine.Frame(Step);
    }

    static void Show()
    {
        foreach (GameObject obj in Engine.objects.Where(o => o.transform.parent == null)) Show(obj, "");
        float music;
        Console.WriteLine("timeScale " + Time.timeScale);
        Console.WriteLine("skybox " + (RenderSettings.skybox ? RenderSettings.skybox.name : "none") + ", fog " + RenderSettings.fog + ", ambientIntensity " + RenderSettings.ambientIntensity);
        // If Music was never set, GetFloat fails and music stays 0.
        Scenes.mixer.GetFloat("Music", out music);
        Console.WriteLine("Music " + music);
        Console.WriteLine("PlayerPrefs " + string.Join(", ", PlayerPrefs.saved.Select(p => p.Key + "=" + p.Value)));
    }

    static void Show(GameObject obj, string indent)
    {
        // Returning here also skips every child, so an inactive parent hides its whole subtree.
        if (!obj.activeSelf) return;
        string line = indent + obj.name + (obj.tag != "Untagged" ? " #" + obj.tag : "");
        // Objects at the origin print no position.
        if (obj.transform.position.magnitude > 0) line += " at " + obj.transform.position;
        foreach (Component component in obj.components.Where(c => !(c is Transform) && !(c is Collider)))
        {
            line += " | " + component.GetType().Name;
            if (component is Behaviour && !((Behaviour)component).enabled) line += " disabled";
            line += State(component);
        }
        Console.WriteLine(line);
        foreach (Transform child in obj.transform.children) Show(child.gameObject, indent + "  ");
    }

    static string State(Component component)
    {
        switch (component)
        {
            case Text text: return " \"" + text.text + "\"";
            case Button button: return button.interactable ? " interactable" : " not interactable";
            case Image image: return image.sprite ? " " + image.sprite.name : "";
            case Slider slider: return " " + slider.value;
            // Each bool parameter is printed as " name=value", in the order the animator holds
            // them.
            case Animator animator: return string.Concat(animator.bools.Select(b => " " + b.Key + "=" + b.Value));
            case Rigidbody body: return " " + body.constraints;
            case AudioSource source: return source.isPlaying ? " playing" : "";
            default: return "";
        }
    }
}
