using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuScripting : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Draws an 84x60 button centred horizontally at two thirds of the screen height each GUI pass.
    /// </summary>
    void OnGUI()
    {
        //Obtenemos el tamaño de la pantalla del dispositivo
        int w = Screen.width, h = Screen.height;
        //Creamos un recuadro donde dibujaremos el boton
        Rect r = new Rect(w / 2 -42, 2*h / 3 - 30, 84, 60);
        //Si el boton es presionado entrará en este if
        if (GUI.Button(r, "Empezar"))
        {
            //Cargar la siguiente escena
            SceneManager.LoadScene("main");

        }
    }
}
