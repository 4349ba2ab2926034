using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: loads the menu, then reads one command a line and shows the screen as text.
/// </summary>
class Program
{
    static void Main()
    {
        Escenas.Registrar();
        SceneManager.LoadScene("menu");
        Engine.Frame(0);
        Stopwatch reloj = Stopwatch.StartNew();
        string linea = "";
        do
        {
            // Game time follows the clock between lines too.
            Engine.Run((float)reloj.Elapsed.TotalSeconds);
            reloj.Restart();
            Ejecutar(linea.Trim());
            // One more frame draws what the screen shows: the GUI buttons, a scene just loaded.
            Engine.Frame(0);
            Mostrar();
        }
        while (!Engine.Quit && (linea = Console.ReadLine()) != null);
    }

    static void Ejecutar(string linea)
    {
        string[] partes = linea.Split(' ', 2);
        string resto = partes.Length > 1 ? partes[1] : "";
        if (partes[0] == "wait" && float.TryParse(resto, NumberStyles.Float, CultureInfo.InvariantCulture, out float segundos))
        {
            Engine.Run(segundos);
        }
        else if (partes[0] == "click" && (Engine.Objects.Any(o => o.activeSelf && o.name == resto) || Engine.Buttons.Contains(resto)))
        {
            Engine.Frame(0, KeyCode.None, resto);
        }
        else if (partes[0] == "name" && Engine.Objects.Select(o => o.GetComponent<rankingInput>()).FirstOrDefault(r => r != null) is rankingInput ranking && ranking.ifield.activeSelf)
        {
            ranking.onNameEnter2(resto);
        }
        else if (linea != "None" && Enum.GetNames(typeof(KeyCode)).Contains(linea))
        {
            Engine.Frame(0, Enum.Parse<KeyCode>(linea));
        }
        else
        {
            Console.WriteLine("Takes a key (Q W E, A S D, Z X C, J K L, Colon), click NAME of a shown object or button, wait SECONDS, name TEXT where the name field shows.");
        }
    }

    /// <summary>
    /// The scene's active objects, children under their parent, with each shown text and GUI button.
    /// </summary>
    static void Mostrar()
    {
        Console.WriteLine("== " + Engine.Scene);
        foreach (GameObject go in Engine.Objects.Where(o => o.transform.parent == null).ToList()) Mostrar(go, "  ");
        foreach (string boton in Engine.Buttons) Console.WriteLine("  [" + boton + "]");
    }

    static void Mostrar(GameObject go, string sangria)
    {
        if (!go.activeSelf) return;
        Text texto = go.GetComponent<Text>();
        Console.WriteLine(sangria + go.name + (texto != null && texto.enabled ? ": " + texto.text.TrimEnd().Replace("\n", " / ") : ""));
        foreach (GameObject hijo in Engine.Objects.Where(o => o.transform.parent == go.transform).ToList()) Mostrar(hijo, sangria + "  ");
    }
}
