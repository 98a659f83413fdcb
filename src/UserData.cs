/*
 * Root of the saved player state, serialized whole with JsonUtility. It holds classic-mode,
 * settings and shop data plus the last-opened date, days played and the tutorial flag.
 */
using System.IO;
using UnityEngine;

public class UserData
{
    [SerializeField]
    public ClassicModeData ClassicMode;

    public string LastDauOpened;
    public int DaysPlayed;
    public SettingsData Settings;
    public ShopData Shop;
    public bool TutorialCompleted;

    public UserData()
    {
        LastDauOpened = System.DateTime.Now.ToString("dd/MM/yyyy");
        DaysPlayed = 0;
        TutorialCompleted = false;

        ClassicMode = new ClassicModeData();
        Settings = new SettingsData();
        Shop = new ShopData();
    }

    public void CheckCompatability (UserData _Clean)
    {

        // Runs only when the saved stock count differs from the fresh catalogue. Entries at
        // matching positions take the new cost and type, and missing tail items are appended, e.g.
        // 30 saved items against 39 gets items 30 to 38 added.
        if(_Clean.Shop.Stock.Count != Shop.Stock.Count)
        {
            for (int i = 0; i < _Clean.Shop.Stock.Count; i++)
            {
                if (Shop.Stock.Count > i)
                {
                    Shop.Stock[i].Merge(_Clean.Shop.Stock[i]);   
                }
                else
                {
                    Shop.Stock.Add(_Clean.Shop.Stock[i]);
                }   
            }
        }

        
    }

    /// <summary>
    /// Returns the file's text from persistentDataPath, or null when the file is absent or reading
    /// throws an IOException.
    /// </summary>
    public string LoadJSON(string _path)
    {
        try
        {
            if (File.Exists(Path.Combine(Application.persistentDataPath, _path)))
            {
                return File.ReadAllText(Path.Combine(Application.persistentDataPath, _path));
            }
            else
            {
                Debug.LogWarning("Not synced JSON from server");
            }
        }
        catch (IOException e)
        {
            Debug.LogError("Error reading json: " + e.Message);
        }

        return null;
    }

    public string ToJson ()
    {
        return JsonUtility.ToJson(this);
    }
}
