/*
 * Builds the two scenes in code and serves as the scene builder that Program hands to the engine.
 * Each scene is made of named, often tagged GameObjects carrying the game's scripts, with public
 * fields filled in. Make creates every GameObject here and gives each tagged one a Collider, so
 * Touch can find it by tag. Inactive and Buttons build numbered arrays. Wire then fills the public
 * fields still null by matching names, reusing or creating objects, so it must run after fields
 * are set explicitly. The shared mixer goes to any AudioMixer field and is where Program reads
 * Music.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using ZenFulcrum.Track;

public static class Scenes
{
    /// <summary>
    /// One instance serves both scenes and the show command, so a mixer value set in one scene is
    /// still there in the next.
    /// </summary>
    public static readonly AudioMixer mixer = new AudioMixer { name = "audio" };

    public static void Build(string scene)
    {
        // An unknown name only prints a message and builds nothing.
        if (scene == "MainMenu") MainMenu();
        else if (scene == "GamePlay") GamePlay();
        else Console.WriteLine("no scene named " + scene);
    }

    static void MainMenu()
    {
        GameObject canvas = Make("Canvas");
        canvas.AddComponent<AudioSource>();
        MainMenu menu = canvas.AddComponent<MainMenu>();
        menu.LevelButtons = Buttons("LevelButtons", 29);
        // Each of the 29 level buttons gets an active, untagged LockImage child.
        foreach (Button button in menu.LevelButtons) Make("LockImage", null, button.gameObject);
        menu.Enviromentsbuttons = Buttons("Enviromentsbuttons", 4);
        menu.Enviroments = Inactive("Enviroments", 6);
        menu.GamesLinksButtons = Inactive("GamesLinksButtons", 4);
        // Among fields Wire has to create as new GameObjects, only MainMenuPanel and AddButton
        // start active.
        Wire(menu, "MainMenuPanel", "AddButton");
    }

    static void GamePlay()
    {
        GameObject canvas = Make("Canvas");
        canvas.AddComponent<AudioSource>();
        // An inactive child of the canvas, not a field, so Wire would not create it.
        Make("StarSound", null, canvas, false);
        PlayUI ui = canvas.AddComponent<PlayUI>();

        // The tag Cart1 also adds a Collider, so "enter Cart CoinTrigger"-style messages can name
        // the Cart as the other object by its tag.
        GameObject cart = Make("Cart", "Cart1");
        cart.AddComponent<Rigidbody>();
        cart.AddComponent<TrackCart>();
        GamePlay gamePlay = cart.AddComponent<GamePlay>();
        // Effect objects start as inactive children of the cart.
        foreach (string child in new[] { "Rain", "Snow", "CoinParticle" }) Make(child, null, cart, false);
        for (int i = 2; i <= 4; i++)
        {
            GameObject car = Make("Cart" + i, "Cart" + i);
            car.AddComponent<Rigidbody>();
            car.AddComponent<TrackCart>();
            car.AddComponent<FixedJoint>();
        }

        // Set before Wire(gamePlay), which skips fields that are already non-null.
        gamePlay.MainCam = Make("Main Camera");
        gamePlay.MainCam.AddComponent<Animator>();
        GameObject backCam = Make("BackCam", null, null, false);
        backCam.AddComponent<DirtyLensFlare>().enabled = false;
        backCam.AddComponent<SunEffec>();
        Make("AboveCamPos").transform.position = new Vector3(0, 12, -4);
        Make("BackCamPos").transform.position = new Vector3(0, 3, -8);
        Make("AnimatedHand", null, null, false).AddComponent<Animator>();

        GameObject stunts = Make("Stunts");
        string[] obstacles = { "Spinner", "Spinner1", "Spinner2", "Darwaza", "Darwaza1", "Darwaza2", "Darwaza3", "Darwaza4", "DumDum", "AXE", "Container1", "Container2" };
        // Obstacles are inactive children of Stunts; each is tagged with its own name except the
        // two containers, which get no tag and no Collider.
        ui.Stunts = obstacles.Select(name => Make(name, name.StartsWith("Container") ? null : name, stunts, false)).ToArray();
        // Skip(10) leaves Container1 and Container2, which get Door children tagged
        // Container1Darwaza and Container2Darwaza.
        foreach (GameObject container in ui.Stunts.Skip(10)) Make("Door", container.name + "Darwaza", container);

        Make("Turn", "Turn", Make("TurnColliders"));
        Make("Pillers");
        GameObject birds = Make("Birds");
        foreach (string bird in new[] { "Crow", "Eagle" })
        {
            GameObject flier = Make(bird, null, birds);
            flier.AddComponent<Animator>();
            flier.AddComponent<Flying>().enabled = false;
        }
        Make("BirdTrigger", "Bird", birds);
        Make("EagleTrigger", "Eagle", birds);
        foreach (string trigger in new[] { "Coin", "SlowDown", "CoasterStop", "Barrier" }) Make(trigger + "Trigger", trigger);
        // WaterTrigger is active itself but sits under the inactive Water, so show prints neither.
        Make("WaterTrigger", "Water", Make("Water", null, null, false));
        GameObject tutorial = Make("TutorialCollider", null, null, false);
        // The three tutorial triggers sit under the inactive TutorialCollider.
        foreach (string trigger in new[] { "SpeedLimit", "StopAnimatedHand", "EndTutorial" }) Make(trigger, trigger, tutorial);

        Type[] passengers = { typeof(MoveTowardsCoaster1), typeof(MoveTowardsCoaster2), typeof(MoveTowardsCoaster3), typeof(MoveTowardsCoaster4) };
        for (int i = 1; i <= 4; i++)
        {
            // For i = 3, the target is at (6,1,0) and Passenger3 stands 6 units away at (6,1,6)
            // with MoveTowardsCoaster3.
            Make("Coaster" + i + "Target").transform.position = new Vector3(2 * i, 1, 0);
            GameObject passenger = Make("Passenger" + i);
            passenger.transform.position = new Vector3(2 * i, 1, 6);
            passenger.AddComponent<Animator>();
            passenger.AddComponent(passengers[i - 1]);
        }
        GameObject balloon = Make("Balloon");
        balloon.AddComponent<Rigidbody>();
        balloon.AddComponent<MoveUp>().BallonUpSpeed = 2;

        ui.LevelSetup = Inactive("LevelSetup", 5);
        ui.LEvelObjects = Inactive("LEvelObjects", 4);
        ui.SantaLevels = Inactive("SantaLevels", 5);
        gamePlay.StarsPAnels = Inactive("StarsPAnels", 3);
        // TCollider, Station1 and Station2 start active if Wire has to create them.
        Wire(ui, "TCollider", "Station1", "Station2");
        // Copied after Wire(ui), so GamePlay gets whatever Wire put into ui.SpeedSlider, not its
        // earlier value.
        gamePlay.Speed = ui.SpeedSlider;
        Wire(gamePlay, "RotatingCam");
    }

    static GameObject Make(string name, string tag = null, GameObject parent = null, bool active = true)
    {
        GameObject obj = new GameObject(name);
        if (tag != null)
        {
            obj.tag = tag;
            // Every tagged object gets a Collider: Touch passes it as the other collider, and show
            // leaves it out of the listing.
            obj.AddComponent<Collider>();
        }
        if (parent != null) obj.transform.parent = parent.transform;
        // Activation is set last, after parenting.
        obj.SetActive(active);
        return obj;
    }

    static GameObject[] Inactive(string name, int count)
    {
        // Inactive("LevelSetup", 5) gives roots LevelSetup[0] to LevelSetup[4], all inactive.
        return Enumerable.Range(0, count).Select(i => Make(name + "[" + i + "]", null, null, false)).ToArray();
    }

    static Button[] Buttons(string name, int count)
    {
        Button[] buttons = new Button[count];
        for (int i = 0; i < count; i++)
        {
            GameObject obj = Make(name + "[" + i + "]");
            obj.AddComponent<Image>();
            buttons[i] = obj.AddComponent<Button>();
            // Buttons start active but not interactable.
            buttons[i].interactable = false;
        }
        return buttons;
    }

    static void Wire(MonoBehaviour script, params string[] active)
    {
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            Type type = field.FieldType;
            // Fields already holding a value are left alone, and arrays are skipped because they
            // need explicit building.
            if (field.GetValue(script) != null || type.IsArray) continue;
            // The first object whose name equals the field name is reused.
            GameObject obj = Engine.objects.FirstOrDefault(o => o.name == field.Name);
            // AudioMixer fields get the shared mixer. GameObject fields get the found object or a
            // new root, inactive unless its name is in active.
            if (type == typeof(AudioMixer))
                field.SetValue(script, mixer);
            else if (type == typeof(GameObject))
                field.SetValue(script, obj ?? Make(field.Name, null, null, active.Contains(field.Name)));
            else if (type.IsSubclassOf(typeof(Component)))
            {
                // Component fields without a matching object get a new active one.
                obj = obj ?? Make(field.Name);
                // Buttons get an Image so their image property finds one.
                if (type == typeof(Button)) obj.AddComponent<Image>();
                // A component of that type already on the object is reused; otherwise one is
                // added.
                field.SetValue(script, obj.GetComponent(type) ?? obj.AddComponent(type));
            }
            else if (type.IsSubclassOf(typeof(UnityEngine.Object)))
            {
                // Other UnityEngine.Object types get a fresh instance named after the field, which
                // needs a public parameterless constructor.
                UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
                asset.name = field.Name;
                field.SetValue(script, asset);
            }
        }
    }
}
