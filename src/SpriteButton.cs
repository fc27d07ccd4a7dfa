using UnityEngine;

/// <summary>
/// A tappable sprite. A tap raises onClick only while the button is enabled, so a disabled button
/// is a locked one.
/// </summary>
public class SpriteButton : MonoBehaviour
{
    public CustomEvents onClick;

    void OnMouseUpAsButton()
    {
        if (enabled)
        {
            onClick.Invoke();
        }
    }
}
