// Example host: plays the part of the Unity engine and of the game's scene file, which are not here.
// It builds the scene in code, then runs one frame for each line of standard input and prints the
// game's state after it.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        // LoadScene empties the object list and then calls sceneLoaded, so the hook must be set
        // before the first load.
        SceneManager.sceneLoaded = Build;
        SceneManager.LoadScene("Nivel1");
        // Reads until end of input and prints one status line per input line, after the "scene"
        // line that Build prints.
        for (string line; (line = Console.ReadLine()) != null;) Console.WriteLine(Frame(line));
    }

    static GameObject New(string name, float x = 0, float y = 0, float z = 0)
    {
        var go = new GameObject(name);
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    // The scene's object of that name, active or not.
    public static GameObject Get(string name) => SceneManager.objects.Find(go => go.name == name);

    /// <summary>
    /// Creates every object before sending Start, so a Start handler can find objects made later in
    /// this method.
    /// </summary>
    public static void Build(string scene)
    {
        var player = New("Player");
        player.tag = "Player";
        player.AddComponent<Collider>();
        var move = player.AddComponent<PlayerMove1>();
        move.jumpHeight = 3;
        move.jumpSpeed = 0.5f;
        move.laneSpeed = 100;
        player.AddComponent<ContadorPuntos>().countText = New("Marcador").AddComponent<Text>();
        New("CV").tag = "CV";
        var roca = New("Roca", 0, 0, 10);
        roca.AddComponent<Collider>();
        roca.AddComponent<Obstaculo>();
        foreach (var name in new[] { "Moneda1", "Moneda2" })
        {
            var coin = New(name, 0, 0, 5);
            coin.tag = "Puntos";
            coin.AddComponent<Collider>();
            coin.AddComponent<RotarObjeto>();
        }
        var floor = New("Suelo").AddComponent<Bloque>();
        floor.bloque1 = New("Bloque1", 0, 0, 174);
        // Bloque2 starts 357.4 behind Bloque1, at z -183.4.
        floor.bloque2 = New("Bloque2", 0, 0, 174 - 357.4f);
        var platform = New("Plataforma", 0, 1);
        var mover = platform.AddComponent<MovePlataforma>();
        mover.plataforma = platform.AddComponent<Rigidbody>();
        mover.velocidad = 5;
        mover.plataformaposition = new[] { New("Punto0", 0, 1).transform, New("Punto1", 1, 1).transform, New("Punto2", 1, 2).transform };
        var menu = New("Menu");
        menu.AddComponent<Pause>();
        menu.AddComponent<LevelMgr>();
        Console.WriteLine($"scene {scene}");
        // The snapshot keeps the loop valid if a Start handler creates or destroys objects.
        foreach (var go in SceneManager.objects.ToArray()) go.SendMessage("Start");
    }

    // One frame: a line of key names, "touch NAME" or "click SCENE", with its physics steps.
    public static string Frame(string line, int fixedSteps = 1)
    {
        // Every word, including "touch", "click" and their argument, counts as a pressed key for
        // the whole frame until the next call replaces it.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        Input.keysDown = words;
        if (line.StartsWith("touch "))
        {
            // Find skips inactive objects and Destroy removes them from the list, so touching a
            // coin already taken sends nothing.
            GameObject runner = GameObject.Find("Player"), other = GameObject.Find(words[1]);
            if (runner != null && other != null)
            {
                runner.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
                other.SendMessage("OnTriggerEnter", runner.GetComponent<Collider>());
            }
        }
        else if (line.StartsWith("click ")) Get("Menu").GetComponent<LevelMgr>().CargarNivel(words[1]);
        // timeScale is checked before each step, so a step that pauses skips the rest; Update is
        // still sent while paused.
        for (int i = 0; i < fixedSteps && Time.timeScale != 0; i++) Send("FixedUpdate");
        Send("Update");

        // Get also returns inactive objects, so "gone" appears only once the player has been
        // removed from the list.
        var player = Get("Player");
        var floor = Get("Suelo").GetComponent<Bloque>();
        return FormattableString.Invariant($"player {(player == null ? "gone" : $"{player.transform.position} health {player.GetComponent<PlayerMove1>().health}")} score \"{Get("Marcador").GetComponent<Text>().text}\" CV {(Get("CV").activeSelf ? "shown" : "hidden")} timeScale {Time.timeScale} floor {floor.bloque1.transform.position.z:F2} {floor.bloque2.transform.position.z:F2} platform {Get("Plataforma").transform.position} coin {Get("Moneda1").transform.eulerAngles.y:F2}");
    }

    /// <summary>
    /// Only active objects get the message, and the snapshot means objects created during the pass
    /// first hear from the next one.
    /// </summary>
    static void Send(string message)
    {
        foreach (var go in SceneManager.objects.ToArray())
            if (go.activeSelf) go.SendMessage(message);
    }
}
