/*
 * Base for per-mode UI canvases: Awake caches the Canvas and disables it, and the other virtual
 * hooks do nothing until a subclass overrides them.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Mode : MonoBehaviour
{
    protected Canvas Can;
    protected virtual void Awake()
    {
        Can = GetComponent<Canvas>();
        Can.enabled = false;
    }

    public virtual void GameStart()
    {

    }
    public virtual void PauseGame()
    {

    }
    public virtual void Initialize(GameMode _Mode)
    {

    }
    public virtual void SetCurrentScore(int _SCR)
    {

    }
    public virtual void Close()
    {

    }
    public virtual void Destroy()
    {

    }
}
