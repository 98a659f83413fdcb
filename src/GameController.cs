/*
 * Scene entry point that picks and runs the current game mode. On Awake it caps the frame rate and
 * measures the visible world width for the modes. It then chooses tutorial or classic mode from
 * saved progress and counts each new calendar day played. StartGame builds a mode on demand
 * through SetMode and then starts it. Escape and resuming the app both pause the mode.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{
    public int Mode_ID = 0;
    public Camera _Cam;
    public GameMode Current_Mode;
    public UI_Controller UI;
    public TileFactory _TileFactory;

    public DeatZone _Death;

    private float ScreenWidth;

    void Awake()
    {
        Application.targetFrameRate = 60;

        // Orthographic view width in world units, e.g. size 5 on 1920x1080 gives 10 * 1920 / 1080
        // ≈ 17.8.
        ScreenWidth = Camera.main.orthographicSize * 2 * Screen.width / Screen.height;

        if (Data_Controller.CurrentUserData.TutorialCompleted)
            Mode_ID = 1;



        // Comparing date strings makes only the first launch of each day count, and that launch
        // saves at once.
        string Today = System.DateTime.Now.ToString("dd/MM/yyyy");

        if (!Data_Controller.CurrentUserData.LastDauOpened.Equals(Today))
        {
            Data_Controller.CurrentUserData.DaysPlayed++;
            Data_Controller.CurrentUserData.LastDauOpened = Today;
            Data_Controller.SaveData();
        }

        

    }



    public void Instantiator()
    {

    }

    // Start is called before the first frame update
    void Start()
    {
        

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Debug.Log("PAUSE GAMEMODE");
            Current_Mode?.PauseGame();
        }    
    }

    private void OnApplicationFocus(bool focus)
    {
    }

    private void OnApplicationPause(bool pause)
    {
        // This pauses when the app returns to the foreground (pause is false), not when it leaves.
        if (!pause)
            Current_Mode?.PauseGame();
    }

    public void StartTutorial()
    {
        Mode_ID = 0;
        UI.StartPressed();
    }

    public void StartGame()
    { 
        if (Current_Mode != null) 
        {
            Current_Mode.StartGame();
        }
        else 
        {
            // With no mode yet, SetMode builds one and then calls StartGame again, which now finds
            // it and starts it.
            SetMode(StartGame);
        }
    }

    void SetMode(System.Action On_End = null)
    {
        switch (Mode_ID)
        {
            case 0:
                Current_Mode = new GM_ClassicTUTORIAL(_TileFactory, ScreenWidth, this);
            break;
            case 1:
                Current_Mode = new GM_Classic(_TileFactory, ScreenWidth, this);
            break;
            default:
                Debug.LogError("There is no " + Current_Mode);
            break;
        }

        // The death zone forwards off-screen tiles to whichever mode is current.
        _Death.GM = Current_Mode;

        On_End?.Invoke();
    }

    public void BackToMenu()
    {
        Current_Mode = null;
        UI.ShowHome();
    }

    public T CreateNewSkin<T>(string Canvas_Name)
    {
        return (Instantiate(Resources.Load("CH/" + Canvas_Name, typeof(GameObject)), transform) as GameObject).GetComponent<T>();
    }

    /// <summary>
    /// Mode_ID moves from 0 to 1, so the restarted game builds the classic mode.
    /// </summary>
    public void TutorialFinished()
    {
        Current_Mode = null;
        Mode_ID++;
        StartGame();
    }
}
