using UnityEngine;

/// <summary>
/// Raises OnKeyPressed on the frame that Escape (the Android back key) is pressed.
/// </summary>
public class KeyListener : MonoBehaviour
{
    public static event System.Action<KeyCode> OnKeyPressed;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && OnKeyPressed != null)
            OnKeyPressed(KeyCode.Escape);
    }
}
