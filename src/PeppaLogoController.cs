using UnityEngine;

/// <summary>
/// The menu's logo: Str plays its dance once, then its idle.
/// </summary>
public class PeppaLogoController : MonoBehaviour
{
    public SkeletonAnimation anim;

    public void Str()
    {
        Utils.SetSpineAnimation(anim, "dance", "idle");
    }
}
