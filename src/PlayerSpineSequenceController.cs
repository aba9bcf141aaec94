using UnityEngine;

/// <summary>
/// The dancer: each press on a hole sends it into a move toward the pressed side, then back to its
/// idle.
/// </summary>
public class PlayerSpineSequenceController : MonoBehaviour
{
    public static PlayerSpineSequenceController Instance;

    public SkeletonAnimation anim;

    float point;

    void Awake()
    {
        Instance = this;
    }

    public float pressPoint
    {
        get { return point; }
        set
        {
            point = value;
            Utils.SetSpineAnimation(anim, point < transform.position.x ? "move_left" : "move_right", "idle");
        }
    }
}
