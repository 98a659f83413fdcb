/*
 * Spawns the falling tiles from a pool. InitializeData sizes the tiles as quarter-screen columns.
 * StartGame runs the SpawnBeat coroutine, which adds one tile each StartTemp seconds in a lane
 * different from the previous one and gives each tile the next hit clip. Pause stops spawning, and
 * GameOver also fades out every pooled tile. Tiles come back through RemoveTile: a normal call
 * starts the tile's destroy fade, and the fade's end calls it again with Forced to disable the
 * tile for reuse.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TileFactory : MonoBehaviour
{
    public JToggle BackgroundAudio { private set; get; }

    public Tile TilePrefab;
    public GameObject TileHItPRefabfab;
    public List<Tile> Tile_Pool;

    public Coin CoinPrefab;
    public List<Coin> Coin_Pool;

    public float StartTemp = 0.25f;
    public int NoNotesInPattern = 8;

    public AudioClip[] HitSoundBeats;
    private int CurrentNote;
    private Vector3 Tile_Size;
    private float TileLeftPos;
    public bool _GameOver = true;


    public Action OnPatternFinished;
    public int TimeToChangePattern = 0;
    private int CurrentNoOfPatterns;
    public Camera _Cam;

    private bool Tutorial;

    public void InitializeData(float ScreenWidth)
    {
        BackgroundAudio = GetComponent<JToggle>();
        Tile_Pool = new List<Tile>();

        Tile_Size = new Vector3(ScreenWidth * 0.25f, 4, 1f);
        // The x of the leftmost column's centre. For example, with ScreenWidth 10: tile width 2.5,
        // left = 1.25 - 5 = -3.75, and Place 2 gives -3.75 + 5 = 1.25.
        TileLeftPos = (Tile_Size.x / 2) - (ScreenWidth / 2);
        CurrentNote = 0;
    }

    public void instantiateTile(int Place)
    {
        Tile _T = null;

        // The first disabled tile is reused; disabled means it finished its death fade.
        for (int i = 0; i < Tile_Pool.Count; i++)
            if (!Tile_Pool[i].enabled)
            {
                _T = Tile_Pool[i];
                break;
            }

        if (_T == null)
        {
            _T = Instantiate(TilePrefab);
            // Markers are added only to newly created tiles, so a reused tile keeps whatever
            // children it was created with.
            if (Tutorial)
            {
                GameObject go = Instantiate(TileHItPRefabfab, _T.transform);
                go.transform.localPosition = new Vector3(0.433f, 0, 0f);
                go.transform.localScale = new Vector3(0.1340978f, 1, 1);


                GameObject go1 = Instantiate(TileHItPRefabfab, _T.transform);
                go1.transform.localPosition = new Vector3(-0.433f, 0, 0f);
                go1.transform.localScale = new Vector3(0.1340978f, 1, 1);
            }
            _T.Initialiaze(this);
            Tile_Pool.Add(_T);
        }

        // In The World
        Vector3 NewPos = new Vector3(TileLeftPos + (Tile_Size.x * Place), _Cam.transform.position.y + _Cam.orthographicSize + (Tile_Size.y / 2), 0f);
        _T.SetUp(NewPos, Tile_Size, HitSoundBeats[CurrentNote++]);

        // Clips repeat in order, wrapping to the first after the last.
        if (CurrentNote >= HitSoundBeats.Length)
            CurrentNote = 0;
    }

    public void GameOver()
    {
        _GameOver = true;
        CurrentNoOfPatterns = 0;
        if (Spawner != null)
        {
            StopCoroutine(Spawner);
            Spawner = null;
        }

        for (int i = 0; i < Tile_Pool.Count; i++)
            Tile_Pool[i].Destroyed(0.5f);
    }

    public void Pause()
    {
        _GameOver = true;
        CurrentNoOfPatterns = 0;
        if (Spawner != null)
        {
            StopCoroutine(Spawner);
            Spawner = null;
        }
    }

    /// <summary>
    /// Forced only marks the tile free; a normal call starts its destroy fade, which ends in a
    /// forced call.
    /// </summary>
    public void RemoveTile(Tile _T, bool Forced)
    {
        if (Forced)
        {
            _T.enabled = false;
            return;
        }
        _T.Destroyed();

    }

    public void StartGame(bool IS_Tutorial)
    {
        Tutorial = IS_Tutorial;
        _GameOver = false;
        if (Spawner != null)
        {
            Spawner = null;
        }

        CurrentNote = 0;
        Spawner = SpawnBeat();
        StartCoroutine(Spawner);
    }

    IEnumerator Spawner;

    private IEnumerator SpawnBeat()
    {
        int LastPatternNote = -1;

        while (!_GameOver)
        {
            yield return new WaitForSeconds(StartTemp);

            int Place = GenerateTile(LastPatternNote, StartTemp);
            LastPatternNote = Place;
            instantiateTile(Place);

            // With TimeToChangePattern at 0 or 1, the count is always reached, so
            // OnPatternFinished fires after every tile.
            if (++CurrentNoOfPatterns >= TimeToChangePattern)
            {
                OnPatternFinished?.Invoke();
                CurrentNoOfPatterns = 0;
            }


        }
    }

    public int GenerateTile(int Last_Note, float _Tempo)
    {
        int New_Note = UnityEngine.Random.Range(0, Constants.NO_OF_LANES);
        // Last_Note -1 never matches, so the first tile's lane is purely random.
        New_Note = NotePlusPlus(New_Note, Last_Note);

        return New_Note;
    }

    public Vector3Int[] GenerateAPattern(int NoOFNotes, float _Tempo, int LastPatternLastNote)
    {
        int Last_Note = -1;
        int New_Note = -1;

        Vector3Int[] PatternOut = new Vector3Int[NoOFNotes];

        New_Note = UnityEngine.Random.Range(0, Constants.NO_OF_LANES);
        New_Note = NotePlusPlus(New_Note, LastPatternLastNote);

        Last_Note = New_Note;
        // The tempo is cast to int, so the default 0.25 stores y as 0.
        PatternOut[0] = new Vector3Int(New_Note, (int)_Tempo, 0);
        for (int i = 1; i < NoOFNotes; i++)
        {
            New_Note = UnityEngine.Random.Range(0, Constants.NO_OF_LANES);
            New_Note = NotePlusPlus(New_Note, Last_Note);


            Last_Note = New_Note;
            PatternOut[i] = new Vector3Int(New_Note, (int)_Tempo, 0);
        }

        return PatternOut;
    }

    /// <summary>
    /// On a repeat, this moves to the next lane, wrapping: for example, with 4 lanes a repeated 3
    /// becomes 0. This is never the same as Last.
    /// </summary>
    private int NotePlusPlus(int New, int Last)
    {
        if (New == Last)
        {
            if ((New = New + 1) >= Constants.NO_OF_LANES)
            {
                New -= Constants.NO_OF_LANES;
            }
        }
        return New;
    }
}
