/*
 * Holds the static game state that other scripts read, such as activeGame and activeSound, and
 * drives the menu. Escape pauses to the menu, and Return after a game over clears the score and
 * destroys the game. A custom cursor is drawn while the menu shows.
 */
using UnityEngine;
using UnityEngine.UI;

public class Parametrs : MonoBehaviour {

    public static bool activeWindow;

    public static bool activeGame = true;

    public static float speed = 1f;
    public static float topSpeed = 7f;

    public static bool activeSound = true;
    public static bool firstGame = true;

    private Vector2 mouse;

    public static GameObject game;
    public static GameObject menu;
    public Button buttonStart;
    public Button buttonResume;
    public GameObject bResume;

    public Texture2D gameCursor;

    public GameObject totalScorePanel;
    public GameObject totalScoreText;

    void Awake()
    {
        if (Screen.fullScreen)
        {
            Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
            activeWindow = false;
        } else
        {
            activeWindow = true;
        }
        // The system cursor is hidden; OnGUI draws the replacement.
        Cursor.visible = false;
    }

    void Start () {
        // GameObject.Find only finds active objects, so Menu must be active at start.
        menu = GameObject.Find("Menu");
    }
	
	
	void Update () {
        //Выход из игры
        if (Input.GetKeyUp(KeyCode.Escape) && !menu.active && activeGame == true)
        {
            menu.SetActive(true);
            bResume.SetActive(true);
            GameObject.Find("Game").SetActive(false);
        }

        //Если собрались все опасные предметы, то выходим в главное меню
        if (Input.GetKeyUp(KeyCode.Return) && !menu.active && activeGame == false)
        {
            totalScoreText.GetComponent<Text>().text = string.Empty;
            totalScorePanel.SetActive(false);
            menu.SetActive(true);
            Destroy(GameObject.Find("Game"));
        }

        // Input.mousePosition starts at the bottom-left but GUI coordinates start at the top-left,
        // hence the flipped y.
        mouse = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
    }

    void OnGUI(){
        //Рисует курсор игры
        if (menu.active)
        {
            // The texture's top-left corner sits on the pointer.
            GUI.DrawTexture(new Rect(mouse.x,mouse.y, 32, 32), gameCursor);
        }
    }
}
