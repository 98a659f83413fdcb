/*
 * Owns the menu-level UI. On load it resets the time scale, registers itself as the singleton and
 * snaps the screen fade on. When the fade's GoTo callback fires, it shows settings, the start
 * button and the menu and applies the saved audio setting. The other methods switch between home
 * and game states, hand the start press to GameController.StartGame after the button hides, toggle
 * and save audio, and instantiate canvases from Resources.
 */
using UnityEngine;

using UnityEngine.UI;
public class UI_Controller : MonoBehaviour
{
    //Store the singelton
    public static UI_Controller mInstance;
    /// <summary>
    /// With no instance yet, the getter creates a bare GameObject with this component, so the
    /// result is never null but may lack inspector links.
    /// </summary>
    public static UI_Controller Instance { get { if (mInstance == null) { mInstance = new GameObject().AddComponent<UI_Controller>(); } return mInstance; } private set { mInstance = value; } }

    //All the global UI components that must be shown regardless of game state 
    public JToggle ScreenFade;
    public JToggle Menu,Settings, AudioSettings;
    public JToggle StartButton;
    public GameObject Tutorial;

    public GameController _Game;


    //The camera, probably not needed to have a dependancy on cameras here.
    public Camera _Cam;
    void Awake()
    {
        // Resets the time scale to 1 so scaled-time transitions run after a load with it at zero.
        Time.timeScale = 1;
        Instance = this;

        //We want to start with a fade in to the menu
        ScreenFade.QuickShow();
        Settings.QuickHide();


        ScreenFade.GoTo(.5f, () =>
        {
            Settings.Show();
            StartButton.Show();
            Menu.Show();
            if (Data_Controller.CurrentUserData.Settings.AudioOn)
                AudioListener.volume = 1;
            else
            {
                AudioListener.volume = 0;
                AudioSettings.QuickHide();
            }
            // The tutorial object is active when TutorialCompleted is true.
            Tutorial.SetActive(Data_Controller.CurrentUserData.TutorialCompleted);
        }
        );


    }
    public void ShowHome()
    {
        ScreenFade.GoTo(.5f);

        StartButton.Show();
        Tutorial.SetActive(Data_Controller.CurrentUserData.TutorialCompleted);
        Settings.Show();
        Menu.Show();
    }
    public void GameStart()
    {
        Settings.Hide();
        Menu.Hide();
    }
    public void StartPressed()
    {
        // StartGame runs only once the button's hide transition ends.
        StartButton.Hide(_Game.StartGame);
    }

    public void ShowStartIfNeeded()
    {
        if (_Game.Current_Mode == null)
            StartButton.Show();
    }
    public void ShowAdvert()
    {

    }
    public void OnAudioToggle()
    {
        // The assignment flips the saved flag and the if tests the new value; the change is saved
        // straight away.
        if (Data_Controller.CurrentUserData.Settings.AudioOn = !Data_Controller.CurrentUserData.Settings.AudioOn)
        {
            AudioListener.volume = 1;
            AudioSettings.Show();
        }
        else
        {
            AudioListener.volume = 0;
            AudioSettings.Hide();
        }
        Data_Controller.SaveData();
    }

    public T CanvasCreator<T>( string Canvas_Name)
    {
        // Loads the prefab at Resources path UI/ plus the name, parents it to this object's parent
        // and returns its component of type T.
        return (Instantiate(Resources.Load("UI/"+Canvas_Name, typeof(GameObject)), transform.parent) as GameObject).GetComponent<T>();
    }

}
