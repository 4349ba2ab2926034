/*
 * Runs a keyboard matching game. Each round picks a random four-part target from pools filled in
 * the inspector (recipientes, liquidos, elementosP and elementosS) and shows it, and the player
 * must press each part's key in order. Update checks every counted key press against the current
 * step, plays that part's sound and builds a copy of the chosen item under a solution object. A
 * wrong key or a completed target starts tiempoEspera, which locks input for half a second and
 * then calls generateObjective to begin the next round. clientes counts completed targets, and the
 * ranking code reads it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameLogig : MonoBehaviour
{
    /// <summary>
    /// Counts completed targets. It is static so the ranking scripts can read it after a scene
    /// change, and Start resets it to zero.
    /// </summary>
    public static int clientes = 0;
    public item[] recipientes;
    public item[] liquidos1;
    public item[] elementosP1;
    public item[] liquidos2;
    public item[] elementosP2;
    public item[] liquidos3;
    public item[] elementosP3;
    /// <summary>
    /// The nine secondary pools are indexed as objetivoindice * 3 + objetivoindice2, giving one
    /// pool per pair of primary pool and primary element.
    /// </summary>
    public item[] elementosS1;
    public item[] elementosS2;
    public item[] elementosS3;
    public item[] elementosS4;
    public item[] elementosS5;
    public item[] elementosS6;
    public item[] elementosS7;
    public item[] elementosS8;
    public item[] elementosS9;

    /// <summary>
    /// The current target: slot 0 comes from recipientes, 1 from a liquidos pool, 2 from an
    /// elementosP pool and 3 from an elementosS pool. A slot is set to null once its key is
    /// pressed.
    /// </summary>
    item[] objetivo1;
    /// <summary>
    /// Holds one marker per step, and four of them are indexed. Only the marker for the current
    /// step is switched on.
    /// </summary>
    public GameObject[] posit;
    /// <summary>
    /// Counts correct presses this round; reaching 4 completes the target.
    /// </summary>
    int correcta;
    /// <summary>
    /// Clones of the four target items shown at x = -5; tiempoEspera destroys them before the next
    /// round.
    /// </summary>
    GameObject A;
    GameObject B;
    GameObject C;
    GameObject D;

    /// <summary>
    /// Parent of the copies the player builds, so destroying it clears the whole attempt at once.
    /// </summary>
    GameObject jugadorSolution;
    /// <summary>
    /// Step flags in order; the first one still false decides which slot the next key press is
    /// checked against.
    /// </summary>
    bool encontrado;
    bool encontrado2;
    bool encontrado3;
    bool encontrado4;

    item[][] liquidosArrays;
    item[][] elementosPArrays;
    item[][] elementosSArrays;

    int objetivoindice;
    int objetivoindice2;
    /// <summary>
    /// Cleared during tiempoEspera so that key presses are ignored while the round changes.
    /// </summary>
    private bool keysenable = true;
    public Efects correcto;
    public Efects incorrecto;
    public AudioSource audioSourceSolution;
    public AudioSource lose;
    // Use this for initialization
    void Start () {

        // The pools are grouped first because generateObjective indexes into them.
        elementosPArrays = new item[][] { elementosP1, elementosP2, elementosP3 };
        liquidosArrays = new item[][] { liquidos1, liquidos2, liquidos3 };
        elementosSArrays = new item[][] { elementosS1, elementosS2, elementosS3, elementosS4, elementosS5, elementosS6, elementosS7, elementosS8, elementosS9 };
        // A static field keeps its value across scene loads, so a retry starts again from zero.
        clientes = 0;
        objetivo1 = new item[4];
        generateObjective();
    }
    public void generateObjective()
    {
        // Random.Range with ints excludes its upper bound. The same index also picks the liquidos
        // and elementosP pools, so recipientes needs at most three entries.
        objetivoindice = Random.Range(0, recipientes.Length);
        correcta = 0;
        encontrado = false;
        encontrado2 = false;
        encontrado3 = false;
        encontrado4 = false;
        // Removes the previous attempt's copies together with their parent.
        Destroy(jugadorSolution);
        jugadorSolution = new GameObject("solucion");
        objetivo1[0] = recipientes[objetivoindice];
        objetivo1[1] = liquidosArrays[objetivoindice][Random.Range(0, liquidosArrays[objetivoindice].Length)];
        objetivoindice2 = Random.Range(0, elementosPArrays[objetivoindice].Length);
        objetivo1[2] = elementosPArrays[objetivoindice][objetivoindice2];
        // Example: objetivoindice 1 with objetivoindice2 2 picks elementosSArrays[5], which is
        // elementosS6, and takes its element 1. That pool therefore needs more entries than
        // objetivoindice.
        objetivo1[3] = elementosSArrays[objetivoindice * 3 + objetivoindice2][objetivoindice];

        // Shows the target as a column at x = -5 with one z step per slot, matching the z values
        // of the player's copies built in Update.
        A = Instantiate(objetivo1[0], new Vector3(-5, 3, 0), Quaternion.identity).gameObject;
        B = Instantiate(objetivo1[1], new Vector3(-5, 3, -1), Quaternion.identity).gameObject;
        C = Instantiate(objetivo1[2], new Vector3(-5, 3, -2), Quaternion.identity).gameObject;
        D = Instantiate(objetivo1[3], new Vector3(-5, 3, -3), Quaternion.identity).gameObject;

        // Switches on the first step's marker; the next counted key press hides it.
        posit[0].SetActive(true);

        Debug.Log(objetivo1[0].key + "," + objetivo1[1].key + "," + objetivo1[2].key + "," + objetivo1[3].key);
    }
	
	// Update is called once per frame
	void Update ()
    {
        bool acierto = false;

        // The colon key toggles pause through timeScale, and while paused the rest of Update is
        // skipped.
        if (Input.GetKeyDown(KeyCode.Colon))
        {
            if (Time.timeScale == 1.0f)
            {
                Time.timeScale = 0.0f;
            }

            else
            {
                Time.timeScale = 1.0f;
            }
        }
        if (Time.timeScale == 0.0f) return;

        if (!keysenable) return;
        // Only keyboard presses count here: mouse buttons and the pause key are excluded.
        if (Input.anyKeyDown && !Input.GetKey(KeyCode.Colon) && !Input.GetMouseButtonDown(0) && !Input.GetMouseButtonDown(1) && !Input.GetMouseButtonDown(2))
        {
            
            int posXtemp = 0;

            // Picks the first unfinished step. For example, after two correct presses encontrado
            // and encontrado2 are true, so slot 2 is checked.
            if (!encontrado) { posXtemp = 0; }
            else if (!encontrado2) { posXtemp = 1; }
            else if (!encontrado3) { posXtemp = 2; }
            else if (!encontrado4) { posXtemp = 3; }
            // The current marker is hidden on any counted key, right or wrong.
            posit[posXtemp].SetActive(false);
            if (objetivo1[posXtemp] != null)
            {
                if (Input.GetKeyDown(objetivo1[posXtemp].key))
                {
                    AudioSource m = objetivo1[posXtemp].gameObject.GetComponent<AudioSource>();
                    if (m != null)
                    {
                        audioSourceSolution.clip = m.clip;
                        audioSourceSolution.PlayOneShot(m.clip);
                    }
                    // Null marks the slot as done; if the slot is null, acierto stays false and
                    // the press counts as a miss.
                    objetivo1[posXtemp] = null;
                    correcta = correcta + 1;
                    // Step 3 is the last one, so no marker follows it.
                    if(posXtemp + 1 < 4)
                    {
                        posit[posXtemp + 1].SetActive(true);
                    }
                    acierto = true;
                    
                    Debug.Log("Correcto");
                }

            }

            // Any counted key other than the expected one plays the lose sound and the incorrecto
            // effect, then starts a new round after the wait.
            if (!acierto)
            {
                lose.Play();
                Debug.Log("Incorrecto");
                Debug.Log("Antes de parar");
                incorrecto.Explosion(this.transform.position);
                StartCoroutine(tiempoEspera());
            }

            // All four slots are done, so the target is counted in clientes and the next round
            // begins.
            if (correcta == 4)
            {
                clientes = clientes + 1;
                correcto.Explosion(this.transform.position);
                StartCoroutine(tiempoEspera());
            }
        }
        // After a correct press, the same key is matched against the current step's pool to build
        // the player's copy and set the step flag. The expected item comes from that pool, so the
        // flag advances.
        if (!encontrado && acierto)
        {

            for (int i = 0; i < recipientes.Length; i++)
            {
                if (Input.GetKeyDown(recipientes[i].key))
                {
                    encontrado = true;
                    // Copies sit at x = 0, scaled by 1.5 in x and y, under jugadorSolution so that
                    // the next generateObjective removes them.
                    GameObject ins = Instantiate(recipientes[i].gameObject, new Vector3(0, 2, 0), Quaternion.identity);
                    ins.transform.localScale = new Vector3(1.5f, 1.5f, 1);
                    ins.transform.parent = jugadorSolution.transform;
                    
                }
            }
        }
        else if (!encontrado2 && acierto)
        {

            for (int i = 0; i < liquidosArrays[objetivoindice].Length; i++)
            {
                if (Input.GetKeyDown(liquidosArrays[objetivoindice][i].key))
                {
                    encontrado2 = true;
                    GameObject ins = Instantiate(liquidosArrays[objetivoindice][i].gameObject, new Vector3(0, 2, -1), Quaternion.identity);
                    ins.transform.localScale = new Vector3(1.5f, 1.5f, 1);
                    ins.transform.parent = jugadorSolution.transform;
                }
            }
        }
        else if (!encontrado3 && acierto)
        {

            for (int i = 0; i < elementosPArrays[objetivoindice].Length; i++)
            {
                if (Input.GetKeyDown(elementosPArrays[objetivoindice][i].key))
                {
                    encontrado3 = true;
                    GameObject ins = Instantiate(elementosPArrays[objetivoindice][i].gameObject, new Vector3(0, 2, -2), Quaternion.identity);
                    ins.transform.localScale = new Vector3(1.5f, 1.5f, 1);
                    ins.transform.parent = jugadorSolution.transform;
                }
            }
        }
        else if(!encontrado4 && acierto)
        {
            // Uses the same secondary pool index as generateObjective.
            for (int i = 0; i < elementosSArrays[objetivoindice * 3 + objetivoindice2].Length; i++)
            {
                if (Input.GetKeyDown(elementosSArrays[objetivoindice * 3 + objetivoindice2][i].key))
                {
                    encontrado4 = true;
                    GameObject ins = Instantiate(elementosSArrays[objetivoindice * 3 + objetivoindice2][i].gameObject, new Vector3(0, 2, -3), Quaternion.identity);
                    ins.transform.localScale = new Vector3(1.5f, 1.5f, 1);
                    ins.transform.parent = jugadorSolution.transform;
                }
            }
        }
    }

    /// <summary>
    /// WaitForSeconds counts scaled time, so pausing during the wait delays the next round.
    /// </summary>
    IEnumerator tiempoEspera()
    {
        keysenable = false;
        
        yield return new WaitForSeconds(0.5f);
        
        keysenable = true;
        // Removes the target display before generateObjective creates a new one.
        Destroy(A);
        Destroy(B);
        Destroy(C);
        Destroy(D);
        Debug.Log("funciona");
        generateObjective();

    }
}
