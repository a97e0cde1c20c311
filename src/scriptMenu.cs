using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

/// <summary>
/// Drives the start/pause menu. While the menu shows, time is frozen, the first-person controller
/// is off and the cursor is free; resuming reverses all three.
/// </summary>
public class scriptMenu : MonoBehaviour {
	public GameObject pauseMenu, startButton, restartButton, resumeButton; 
	public GameObject saveButton, loadButton, exitButton, textGuardado, textCargado;

	private bool isEnable; //variable para controlar el pausa

	//Reciben la referencia a los botones del inspector
	public Button botonIniciar, botonReiniciar, botonPausa, botonSave;
	public Button botonLoad, botonExit;
	private GameObject jugador; //Referencia a nuestro personaje controlable
	private bool pausar; //Variable para controlar la pausa
	private float contador; //Tiempo de salida

	public SaveLoadUtility slu;

	//Se llama al inicio del script al ser cargado para todos los objetos K¿en escena
	//Inicializamos las variables
	void Awake () 
	{
	
	}

	//Se llama al inició del juego
	//Coje la referencia del objeto al cual está asignado el script
	void Start () 
	{
		jugador=GameObject.FindGameObjectWithTag("Player");
		isEnable = true;
		// The game starts paused. A timeScale of 0 also stops physics and Invoke timers until
		// Resume sets it back to 1.
		Time.timeScale = 0;
		jugador.GetComponent<FirstPersonController>().enabled = false;
		pauseMenu.SetActive (true);
		restartButton.SetActive(false);
		resumeButton.SetActive(false);
		loadButton.SetActive(true);
		saveButton.SetActive(false);
		startButton.SetActive(true);
		exitButton.SetActive(true);
		textGuardado.SetActive(false);
		textCargado.SetActive(false);

		//Captura el botón para añadirle una función que se lanza al pulsar ese botón
		// The Start button shares the Resume handler, so starting and resuming behave the same.
		botonIniciar.onClick.AddListener (pulsarResume);

		//Captura el botón para añadirle una función que se lanza al pulsar ese botón
		botonReiniciar.onClick.AddListener (pulsarRestart);

		botonPausa.onClick.AddListener (pulsarResume);

		botonSave.onClick.AddListener (pulsarSave);

		botonLoad.onClick.AddListener (pulsarLoad);

		botonExit.onClick.AddListener (pulsarExit);
	}

	//Se llama una vez por frame
	void Update () 
	{
		// Looked up every frame, so a player object replaced by a load is still reached.
		jugador=GameObject.FindGameObjectWithTag("Player"); //Guarda la referencia del objeto para llamar a sus métodos mas adelante
		pulsarEscape(); //Método para llamar al método de pausar el juego

		//Condición para efectuar la pausa
		if (pausar == true) {
			//El personaje no puede controlarse
			pauseMenu.SetActive (true); //El menú de pausa aparece en pantalla
			isEnable = true;
			Time.timeScale = 0;
			jugador.GetComponent<FirstPersonController> ().enabled = false;
			//Cuando el juego está en pausa, vuelve a aparecer el cursor del mouse para llevarlo hasta los botones
			Cursor.lockState = CursorLockMode.None;
			Cursor.visible = true;
		}
	}

	//Función para el botón Play
	void pulsarStart()
	{
		Screen.lockCursor = true;
		isEnable = false;
		Time.timeScale = 1;
		jugador.GetComponent<FirstPersonController> ().enabled = true;
		pauseMenu.SetActive (false);
		//Oculta el cursor para volver a controlar con el
		Cursor.visible = false;
		Cursor.lockState = CursorLockMode.Locked;
		pausar = false;
	}

	void pulsarRestart()
	{
		// Reloading the active scene runs Start again, which pauses and shows the start menu.
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
	}

	//Función para el botón Resume
	void pulsarResume()
	{
		Screen.lockCursor = true;
		pauseMenu.SetActive (false);
		isEnable = false;
		Time.timeScale = 1;
		jugador.GetComponent<FirstPersonController> ().enabled = true;
		//Oculta de nuevo el cursor al reanudar el juego
		Cursor.visible = false;
		Cursor.lockState = CursorLockMode.Locked;
		pausar = false;
	}
		
	//Función de control del botón escape
	//Pausa el juego
	void pulsarEscape()
	{
		// isEnable stops the menu from reopening while it is already open. Escape only pauses; it
		// never resumes.
		if(Input.GetKeyDown(KeyCode.Escape) && !isEnable) { 
			pauseMenu.SetActive(true);
			isEnable=true;
			Time.timeScale=0;
			jugador.GetComponent<FirstPersonController>().enabled = false;
			Cursor.lockState = CursorLockMode.None;
			Cursor.visible=true;
			resumeButton.SetActive (true);
			saveButton.SetActive (true);
			loadButton.SetActive (true);
			exitButton.SetActive (true);
			startButton.SetActive(false);
			textGuardado.SetActive(false);
			textCargado.SetActive(false);
		}
	}

	//Función para el botón Exit
	void pulsarExit()
	{
		Application.Quit();
	}

	void pulsarSave()
	{
		// Save and load both use quickSaveName, so a load reads whatever the last save wrote.
		slu.SaveGame (slu.quickSaveName);
		resumeButton.SetActive (true);
		saveButton.SetActive (false);
		loadButton.SetActive (false);
		exitButton.SetActive (true);
		startButton.SetActive(false);
		// After a save, Save and Load are hidden, leaving Resume and Exit.
		textGuardado.SetActive(true);
	}

	void pulsarLoad()
	{
		slu.LoadGame (slu.quickSaveName);
		pauseMenu.SetActive(true);
		isEnable=true;
		Time.timeScale=0;
		jugador.GetComponent<FirstPersonController>().enabled = false;
		Cursor.lockState = CursorLockMode.None;
		Cursor.visible=true;
		resumeButton.SetActive (false);
		saveButton.SetActive (false);
		loadButton.SetActive (false);
		exitButton.SetActive (true);
		startButton.SetActive(true);
		textCargado.SetActive(true);
		// While pausar is true, Update re-applies the pause every frame until pulsarResume clears
		// it.
		pausar=true;
	}
}
