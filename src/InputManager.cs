using UnityEngine;

/// <summary>
/// Sends the mouse to the InputBase objects: a press to the one under the pointer, then moves and
/// the release to the one that took the focus.
/// </summary>
public class InputManager
{
    public static InputManager Instance = new InputManager();

    InputBase focused;

    public void Init()
    {
        focused = null;
    }

    public void Process()
    {
        Vector2 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        if (Input.GetMouseButtonDown(0))
        {
            foreach (Collider2D col in Physics2D.OverlapPointAll(point))
            {
                InputBase target = col.GetComponent<InputBase>();
                if (target != null && target.OnTouchDown(point)) break;
            }
        }
        else if (focused != null && Input.GetMouseButton(0))
        {
            focused.OnTouchMove(point);
        }
        else if (focused != null && Input.GetMouseButtonUp(0))
        {
            focused.OnTouchUp(point);
        }
    }

    public void SetFocus(InputBase target)
    {
        focused = target;
    }

    public void RemoveFocus(InputBase target)
    {
        if (focused == target) focused = null;
    }

    public void Release()
    {
        focused = null;
    }
}
