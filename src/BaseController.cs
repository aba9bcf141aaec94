using UnityEngine;

/// <summary>
/// Base of the screens that GameManager registers: Init when the screen opens, Process each frame
/// while it runs, Release when it closes.
/// </summary>
public class BaseController : MonoBehaviour
{
    public GameObject self
    {
        get { return gameObject; }
    }

    public virtual void Init()
    {
    }

    public virtual void Release()
    {
    }

    public virtual void Process()
    {
    }
}
