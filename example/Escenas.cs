/*
 * Builds the game's three scenes in code. Registrar makes the shared pieces once, then gives the
 * engine a build method for each scene name, and that method runs on every load of the scene. The
 * pieces live in static fields as assets outside any scene, so each load of the game scene
 * receives the same prefab arrays. The menu wires one hidden text panel into its credits, ranking
 * and close scripts. The game scene builds its logic, hint markers, effects, sounds and a
 * 60-second timer. Game over adds the ranking input and its buttons.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the part of the engine's scene files: builds each scene's objects and sets their public
/// fields. Art is a plain named object; each piece's name shows its key.
/// </summary>
public static class Escenas
{
    /// <summary>
    /// Prefabs fills these once and they last the whole run; a null here is what tells Registrar
    /// the pieces still need making.
    /// </summary>
    static item[] recipientes;
    static item[][] liquidos = new item[3][];
    static item[][] elementosP = new item[3][];
    /// <summary>
    /// Nine rows, one for each pair of container and primary, and each row holds one piece per
    /// container.
    /// </summary>
    static item[][] elementosS = new item[9][];
    static ParticleSystem humo;
    static AudioClip perder;

    public static void Registrar()
    {
        // Registrar can run more than once, since each test calls it, so this guard keeps the
        // assets from being made twice; registering again only replaces the same three names.
        if (recipientes == null) Prefabs();
        Engine.Register("menu", Menu);
        Engine.Register("main", Juego);
        Engine.Register("gameOver", FinDeJuego);
    }

    /// <summary>
    /// Made once, as the engine's assets are: containers Q W E, liquids A S D, primary elements
    /// Z X C, and secondary elements J K L, whose ordered one takes the key of the primary's place.
    /// </summary>
    static void Prefabs()
    {
        string[] nombres = { "vaso", "taza", "jarra" };
        recipientes = new item[3];
        for (int c = 0; c < 3; c++)
        {
            // The enum arithmetic relies on Q W E, A S D, Z X C and J K L each being consecutive
            // in KeyCode; container 1 gets W.
            recipientes[c] = Pieza(nombres[c], KeyCode.Q + c);
            liquidos[c] = new item[3];
            elementosP[c] = new item[3];
            for (int i = 0; i < 3; i++)
            {
                // Names are 1-based: c = 0 and i = 2 give "liquido 1.3" with key D.
                liquidos[c][i] = Pieza("liquido " + (c + 1) + "." + (i + 1), KeyCode.A + i);
                elementosP[c][i] = Pieza("elemento " + (c + 1) + "." + (i + 1), KeyCode.Z + i);
            }
        }
        // Row container*3 + primary holds one entry per container, as GameLogig reads it.
        for (int r = 0; r < 9; r++)
        {
            elementosS[r] = new item[3];
            for (int c = 0; c < 3; c++)
            {
                // The offset rotates within a row, so each row's three keys are J, K and L once
                // each. The +3 keeps the sum from going negative before %: r = 6, c = 0 gives (0 +
                // 0 - 2 + 3) % 3 = 1, which is K. When c is the row's container, r / 3, the result
                // is r % 3: row 5 with c = 1 gives L, the third primary's place.
                elementosS[r][c] = Pieza("extra " + (r + 1) + "." + (c + 1), KeyCode.J + (r % 3 + c - r / 3 + 3) % 3);
            }
        }
        GameObject efecto = new GameObject("humo");
        // The smoke is taken out of the scene like the pieces, so only copies of it appear; in the
        // smoke test a copy lasts this one second.
        humo = Engine.Asset(efecto.AddComponent<ParticleSystem>());
        humo.startLifetime = 1;
        perder = new AudioClip("perder");
    }

    static item Pieza(string nombre, KeyCode key)
    {
        // The label in brackets is the key's enum name, as in "vaso [Q]", so the text view shows
        // which key takes each piece.
        item pieza = new GameObject(nombre + " [" + key + "]").AddComponent<item>();
        pieza.key = key;
        // Each piece carries its own sound, named after the piece.
        pieza.gameObject.AddComponent<AudioSource>().clip = new AudioClip(nombre);
        // The piece is removed from the scene, so no frame runs it and no scene load destroys it;
        // the scenes only hand out these references.
        return Engine.Asset(pieza);
    }

    static void Menu()
    {
        // One panel and one Text serve credits, ranking and the close button. Both start hidden
        // and disabled, and the scripts given them turn them on.
        GameObject papiro = new GameObject("papiro");
        Text texto = papiro.AddComponent<Text>();
        texto.enabled = false;
        papiro.SetActive(false);
        new GameObject("Comenzar").AddComponent<Comenzar>();
        new GameObject("MenuScripting").AddComponent<MenuScripting>();
        mostraCreditos creditos = new GameObject("Creditos").AddComponent<mostraCreditos>();
        creditos.texto = texto;
        creditos.papiro = papiro;
        mostrarEscenaRanking ranking = new GameObject("Ranking").AddComponent<mostrarEscenaRanking>();
        ranking.ranking = texto;
        ranking.papiro = papiro;
        new GameObject("Salir").AddComponent<codigoSalir>();
        mostrarInstrucciones cerrar = new GameObject("Cerrar").AddComponent<mostrarInstrucciones>();
        cerrar.texto = texto;
        cerrar.papiro = papiro;
        // Parenting puts Cerrar under the panel, so the text view lists it only while the panel is
        // active.
        cerrar.transform.parent = papiro.transform;
    }

    static void Juego()
    {
        GameLogig logica = new GameObject("GameLogig").AddComponent<GameLogig>();
        // Every load of the game scene gets the same prefab arrays, one field for each row in row
        // order.
        logica.recipientes = recipientes;
        logica.liquidos1 = liquidos[0];
        logica.liquidos2 = liquidos[1];
        logica.liquidos3 = liquidos[2];
        logica.elementosP1 = elementosP[0];
        logica.elementosP2 = elementosP[1];
        logica.elementosP3 = elementosP[2];
        logica.elementosS1 = elementosS[0];
        logica.elementosS2 = elementosS[1];
        logica.elementosS3 = elementosS[2];
        logica.elementosS4 = elementosS[3];
        logica.elementosS5 = elementosS[4];
        logica.elementosS6 = elementosS[5];
        logica.elementosS7 = elementosS[6];
        logica.elementosS8 = elementosS[7];
        logica.elementosS9 = elementosS[8];
        // Four hint markers, all hidden at the start.
        logica.posit = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            logica.posit[i] = new GameObject("posit" + (i + 1));
            logica.posit[i].SetActive(false);
        }
        logica.correcto = new GameObject("correcto").AddComponent<Efects>();
        // Both effects share the one smoke prefab.
        logica.correcto.smokeEffect = humo;
        logica.incorrecto = new GameObject("incorrecto").AddComponent<Efects>();
        logica.incorrecto.smokeEffect = humo;
        logica.audioSourceSolution = new GameObject("audioSourceSolution").AddComponent<AudioSource>();
        logica.lose = new GameObject("lose").AddComponent<AudioSource>();
        logica.lose.clip = perder;
        Temporizador temporizador = new GameObject("Temporizador").AddComponent<Temporizador>();
        temporizador.tiempo = temporizador.gameObject.AddComponent<Text>();
        // The shown text and the count are set together, and the timer test sees game over load
        // after these 60 seconds.
        temporizador.tiempo.text = "Time: 60";
        temporizador.timeLeft = 60;
        new GameObject("verGameOver").AddComponent<verGameOver>();
    }

    static void FinDeJuego()
    {
        new GameObject("gameOver").AddComponent<gameOver>();
        // The name field is a bare object, and the host's name command only works while it is
        // active.
        new GameObject("rankingInput").AddComponent<rankingInput>().ifield = new GameObject("nombre");
        new GameObject("Retry").AddComponent<codigoRetry>();
        new GameObject("Menu").AddComponent<codigoMenu>();
    }
}
