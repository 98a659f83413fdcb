using UnityEngine;
using UnityEngine.UI;

public class TimeShower : MonoBehaviour
{
    Text T;
    // Start is called before the first frame update
    void Start()
    {
        T = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        // Refreshed every frame so slow-motion or pause appears at once.
        T.text = Time.timeScale.ToString("F4");
    }
}
