/*
 * Lazily loads the player's UserData from a JSON file in persistentDataPath and writes it back on
 * SaveData. The first access to CurrentUserData or instance runs the constructor. If no file
 * exists, the constructor creates a fresh file. Otherwise it parses the saved file and lets
 * CheckCompatability fold in shop items from a fresh catalogue.
 */
using UnityEngine;
using System.IO;

public class Data_Controller
{
    public static string FileName = "UserProgress.json";

    static UserData _CurrentUserData = null;
    private static Data_Controller _instance = null;

    public static UserData CurrentUserData
    {
        get
        {
            if (_instance == null)
            {
                _instance = new Data_Controller();
            }

            // Fallback for when the constructor left the data null; this copy reaches disk only on
            // SaveData.
            if (_CurrentUserData == null)
            {
                _CurrentUserData = new UserData();
            }

            return _CurrentUserData;
        }
    }

    public static Data_Controller instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new Data_Controller();
            }

            return _instance;
        }
        private set
        {
        }
    }

    

    public Data_Controller()
    {
        if (!File.Exists(Path.Combine(Application.persistentDataPath, FileName))) //If it does not exists, a new file will be created
        {
            _CurrentUserData = new UserData();
            File.WriteAllText(Path.Combine(Application.persistentDataPath, FileName), _CurrentUserData.ToJson());
            return;
        }

        //If it does exist, the data will be loaded

        _CurrentUserData = JsonUtility.FromJson<UserData>(File.ReadAllText(Path.Combine(Application.persistentDataPath, FileName)));

        _CurrentUserData.CheckCompatability(new UserData());
    }

    

    /// <summary>
    /// Reads the static field directly, so CurrentUserData or instance must have been accessed
    /// first.
    /// </summary>
    public static void SaveData()
    {
        File.WriteAllText(Path.Combine(Application.persistentDataPath, FileName), _CurrentUserData.ToJson());
    }
}
