/*
 * Plays inspector-assigned clips through the attached AudioSource. Space replays the current clip,
 * and the arrow keys step ClipID forward or back with wraparound and then play the new clip.
 */
using UnityEngine;

public class AudioTester : MonoBehaviour
{
    public AudioClip[] All_Clips;
    public int ClipID;
    private AudioSource Audio;

    // Start is called before the first frame update
    void Start()
    {
        Audio = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Space))
        {
            Audio.PlayOneShot(All_Clips[ClipID]);
        }

        if(Input.GetKeyDown(KeyCode.RightArrow))
        {
            
            ClipID++;
            // This wraps past the last clip back to 0. For example, with 3 clips ClipID goes from
            // 2 to 3 and then to 0.
            if(ClipID>=All_Clips.Length)
            {
                ClipID = 0;
            }
            Audio.PlayOneShot(All_Clips[ClipID]);

        }

        if(Input.GetKeyDown(KeyCode.LeftArrow))
        {
            ClipID--;
            if (ClipID < 0)
            {
                ClipID = All_Clips.Length-1;
            }
            Audio.PlayOneShot(All_Clips[ClipID]);
        }
    }
}
