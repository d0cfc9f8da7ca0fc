// Does the engine's part: builds the scenes, feeds input, delivers contacts and runs frames.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        // Each scene name maps to the method that fills the new, empty scene; Menu and End get
        // only the UI object, and every builder here makes one, so the lookup of UI below finds it
        // in any listed scene.
        SceneManager.buildSettings["Menu"] = Ui;
        SceneManager.buildSettings["End"] = Ui;
        SceneManager.buildSettings["Level01"] = Level<NoteCollection>;
        SceneManager.buildSettings["Level02"] = Level<NoteCollectionScene02>;
        SceneManager.buildSettings["Level03"] = Level<NoteCollectionScene03>;
        SceneManager.buildSettings["Level04"] = Level<NoteCollectionScene04>;
        // Application.Quit raises quitting, which sets quit; the loop then ends after reporting
        // the scene for the current line, so no later input is read.
        SceneManager.LoadScene("Menu");
        for (string line; !quit && (line = Console.ReadLine()) != null;)
        {
            // The line splits into at most two parts, the second keeping the rest of the line with
            // its spaces, so words[^1] is the whole argument; with no argument it is the command
            // word itself.
            string[] words = line.Split(' ', 2);
            GameObject ui = GameObject.Find("UI");
            if (words[0] == "goto")
            {
                ui.GetComponent<GoToScene>().GotoSceneNamed(words[^1]);
            }
            else if (words[0] == "quit")
            {
                ui.GetComponent<Quit>().QuitGame();
            }
            else if (words[0] == "touch")
            {
                // The && stops at a missing character, so only one notice is printed; Menu and End
                // have no CHARACTER.
                if (Named("CHARACTER") is GameObject character && Named(words[^1]) is GameObject other)
                {
                    Touch(character, other);
                }
            }
            else if (words[0] is not ("left" or "right" or "wait" or "jump"))
            {
                Console.WriteLine("nothing here is called " + words[0]);
            }
            else if (Named("CHARACTER") is GameObject character)
            {
                // Each of these four words runs exactly one frame.
                Frame(character, words[0]);
            }
            // Every line, known or not, ends with the name of the active scene, read after any
            // load the command caused.
            Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
        }
    }

    static GameObject Named(string name)
    {
        // Searches the active scene only; a miss prints a notice and still returns null for the
        // caller's pattern test.
        GameObject found = GameObject.Find(name);
        if (found == null)
        {
            Console.WriteLine("nothing here is called " + name);
        }
        return found;
    }

    /// <summary>
    /// PlayOneShot prints the clip name, which gives the "sound jump" and "sound note" lines.
    /// </summary>
    static AudioClip Clip(string name) => new AudioClip { name = name };

    static void Ui()
    {
        GameObject ui = new GameObject("UI");
        ui.AddComponent<GoToScene>();
        ui.AddComponent<Quit>();
    }

    /// <summary>
    /// T is the level's note-collecting behaviour; it must have a public field named clip, because
    /// that field is set by reflection and GetField gives null when there is none.
    /// </summary>
    static void Level<T>() where T : MonoBehaviour, new()
    {
        Ui();
        GameObject character = new GameObject("CHARACTER");
        character.AddComponent<Rigidbody2D>();
        character.AddComponent<AudioSource>();
        character.AddComponent<SpriteRenderer>();
        character.AddComponent<Animator>();
        character.AddComponent<PlayerMovement>().clip = Clip("jump");
        typeof(T).GetField("clip").SetValue(character.AddComponent<T>(), Clip("note"));
        character.AddComponent<BoxCollider2D>();
        // Start is sent here, after every component is on the character, so that Start can find
        // them; no other object gets Start.
        character.SendMessage("Start");
        // A centre of (-1.75, -1) and a size of 2.5 by 1 make the platform span x from -3 to -0.5
        // and y from -1.5 to -0.5.
        GameObject platform = Thing("Platform");
        platform.layer = LayerMask.NameToLayer("Platforms");
        platform.transform.position = new Vector3(-1.75f, -1, 0);
        platform.GetComponent<BoxCollider2D>().size = new Vector2(2.5f, 1);
        GameObject note = Thing("Note");
        note.tag = "note";
        // As a trigger, the note takes the trigger path in Touch rather than a two-sided
        // collision.
        note.GetComponent<Collider2D>().isTrigger = true;
        Thing("Goal").tag = "repeat";
        // Note, Goal and Spikes keep the default 1 by 1 box at the origin; their contacts come
        // only from touch commands.
        Thing("Spikes").AddComponent<RestartScene>();
    }

    static GameObject Thing(string name)
    {
        GameObject thing = new GameObject(name);
        thing.AddComponent<BoxCollider2D>();
        return thing;
    }

    /// <summary>
    /// A trigger tells the character; a collider tells both sides.
    /// </summary>
    static void Touch(GameObject character, GameObject other)
    {
        if (other.GetComponent<Collider2D>() is { isTrigger: true } trigger)
        {
            character.SendMessage("OnTriggerEnter2D", trigger);
            return;
        }
        // Each side is told about the other, so the RestartScene on Spikes sees the character and
        // the character's behaviours see the Goal.
        character.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = other });
        other.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = character });
    }

    static void Frame(GameObject character, string command)
    {
        // left gives -1 and right gives 1, while wait and jump give 0, so a jump frame has no
        // horizontal input.
        Input.axes["Horizontal"] = command == "left" ? -1 : command == "right" ? 1 : 0;
        // A new set is built for each frame, so a jump press lasts for one frame only.
        Input.buttonsDown = command == "jump" ? new() { "Jump" } : new();
        // The array is a copy taken before the frame, so FixedUpdate reaches the same objects as
        // Update even if Update changes the scene.
        GameObject[] objects = SceneManager.GetActiveScene().GetRootGameObjects();
        Array.ForEach(objects, o => o.SendMessage("Update"));
        Array.ForEach(objects, o => o.SendMessage("FixedUpdate"));
        // Each body moves by its velocity times 0.02: a speed of 2 gives x 0.04 after one frame.
        Physics2D.Simulate(Time.fixedDeltaTime);
        // The cast to Vector2 uses its two-decimal, invariant-culture format.
        Console.WriteLine($"at {(Vector2)character.transform.position} speed {character.GetComponent<Rigidbody2D>().velocity} flipX {character.GetComponent<SpriteRenderer>().flipX} walking {character.GetComponent<Animator>().GetBool("isWalking")}");
    }
}
