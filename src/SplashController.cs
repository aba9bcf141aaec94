/// <summary>
/// The splash screen, registered with GameManager.
/// </summary>
public class SplashController : BaseController
{
    public static SplashController Instance;

    void Awake()
    {
        Instance = this;
    }
}
