using UnityEngine;

/// <summary>
/// The menu's logo: Dance plays its dance once, then its idle.
/// </summary>
public class PeppaLogoController : MonoBehaviour
{
    public SkeletonAnimation anim;

    public void Dance()
    {
        Utils.SetSpineAnimation(anim, "dance", "idle");
    }
}
