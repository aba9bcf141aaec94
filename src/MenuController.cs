/*
 * Lays out and animates the main menu. Init hides the small banner, arranges the scene and starts
 * looping menu music. The play button runs a chain of exit tweens that ends in a switch to the
 * playground scene. PlayInProgress blocks repeated presses during that chain and is cleared again
 * only by SetBackGroundMenu.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class MenuController : BaseController
{
    public static MenuController Instance;
    public ButtonController sounds_btn;
    public ButtonController music_btn;
    public AudioSource MenuSource;
    public AudioClip MenuMusic;
    public GameObject SideL;
    public GameObject SideR;
    public GameObject Logo;
    public GameObject Light;
    public GameObject LeftButtons;
    public GameObject RightButtons;
    public GameObject PlayButton;
    public GameObject HippaMenu;

    bool PlayInProgress = false;

    void Awake()
    {
        Instance = this;
    }

    public override void Init()
    {
        ManagerGoogle.Instance.HideSmallBanner();
        SetBackGroundMenu();
        sounds_btn.Init();
        music_btn.Init();
        ObtavelPushService.Instance.PSInit("icon_app", "You are next Dance Hero!", "uid"); 
        AudioController.PlayMusic(MenuSource,MenuMusic,true);
    }

    public void SetBackGroundMenu()
    {
        PlayInProgress = false;
        SpriteRenderer sr = SideL.GetComponent<SpriteRenderer>();
        // Widens both sides so the left side spans PNGetScreen.right plus 0.5 world units; the scale
        // is multiplied, not set, so each call grows them further.
        float fit_scale = (PNGetScreen.right+0.5f)/sr.bounds.size.x;
        Vector3 scale = SideL.transform.localScale;
        scale.x *= fit_scale;
        SideL.transform.localScale = scale;
        scale = SideR.transform.localScale;
        scale.x *= fit_scale;
        SideR.transform.localScale = scale;
        SideL.transform.localPosition = Vector3.forward;
        SideR.transform.localPosition = Vector3.forward;

        List<PNAlignment> al_objs = new List<PNAlignment>();
        al_objs.Add(PlayButton.GetComponent<PNAlignment>());
        al_objs.Add(LeftButtons.GetComponent<PNAlignment>());
        al_objs.Add(RightButtons.GetComponent<PNAlignment>());
        al_objs.Add(HippaMenu.GetComponent<PNAlignment>());

        for (int i = 0; i < al_objs.Count; i++)
        {
            
            // Objects without a PNAlignment component are skipped rather than aligned.
            if (al_objs[i] != null)
                al_objs[i].SetAlignment(); 
        }
        Logo.transform.localPosition = Vector3.up * (PNGetScreen.top - 1);
        // Unity's bool conversion skips the light when it is unassigned or destroyed.
        if (Light)
        {
            Light.transform.localPosition = Vector3.forward * 0.8f;
            Light.GetComponent<SpriteRenderer>()
            .DOFade(1.0f, 1.5f);
        }
    }
    public override void Release()
    {
    }

    public void PlayButtonPress()
    {
        float time = 0.3f;
        if (!PlayInProgress)
        {
            PlayInProgress = true;
            // Each step starts when the previous one finishes. The logo leaves in 0.3 s, HippaMenu
            // rises to one unit above the top edge in 0.6 s, and then both button groups slide out
            // together in 0.3 s. The scene change fires when the right group finishes, about 1.2 s
            // after the press.
            Logo.transform.DOLocalMoveY(PNGetScreen.top * 2, time).SetEase(Ease.InCubic).OnComplete(delegate ()
            {
                HippaMenu.transform.DOLocalMoveY(PNGetScreen.top + 1, time * 2).OnComplete(delegate ()
                {
                    LeftButtons.transform.DOLocalMoveX(PNGetScreen.left * 2, time).SetEase(Ease.InCubic);
                    RightButtons.transform.DOLocalMoveX(PNGetScreen.right * 2, time).SetEase(Ease.InCubic).OnComplete(delegate ()
                    {
                        GameManager.Instance.LayoutTransition(GameManager.Scenes.Playground);
                    });
                });
            });
        }
    }
}
