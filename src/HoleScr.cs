/*
 * Represents one touchable hole on a playfield line. A touch records its x position, asks the
 * playground controller whether this hole's line counts as a hit, and flashes a coloured light
 * strip with a matching sound. Init must run before the first touch, because it sizes the strip
 * and caches the renderer. Update shows the ChildLight object only while HasUnder is set, and
 * SetLight changes that flag from outside.
 */
using UnityEngine;
using DG.Tweening;

public class HoleScr : InputBase
{
    public int line;
    public bool HasUnder;
    public GameObject ChildLight;
    public GameObject ChildLightLine;
    public Color GoodColor;
    public Color BadColor;
    SpriteRenderer Rend;
    void Awake()
    {

    }

    public void Init()
    {
        Rend = gameObject.GetComponent<SpriteRenderer>();

        // Scales the strip so its width is lineLength minus 0.5 world units, with a fixed height
        // scale of 20. For example, a sprite 2 units wide and a lineLength of 6.5 give an x scale
        // of 3.
        float orig_size = ChildLightLine.GetComponent<SpriteRenderer>().bounds.size.x;
        float new_x = (PlaygroundController.Instance.lineLength-0.5f)/orig_size;
        float new_y = 20;
        ChildLightLine.transform.localScale = new Vector3(new_x,new_y,1);
        // Reads the height after scaling and moves the strip down by half of it, so it hangs below
        // the hole, set back to z 2.2.
        ChildLightLine.transform.localPosition = new Vector3(0,-ChildLightLine.GetComponent<SpriteRenderer>().bounds.size.y*0.5f,2.2f);
    }

    public override bool OnTouchDown(Vector2 point)
    {
        PlayerSpineSequenceController.Instance.pressPoint = point.x;
        // A null answer from CheckTheLine gives no flash and no sound. Returning true marks the
        // touch as handled.
        LightTouch(PlaygroundController.Instance.CheckTheLine(this.line));
        return true;

    }
    public void SetLightSprite(Sprite param)
    {
        ChildLight.GetComponent<SpriteRenderer>().sprite = param;
    }

    public void LightTouch(bool? hit)
    {
        if (hit == true)
        {
            ChildLightLine.SetActive(true);
            ChildLightLine.GetComponent<SpriteRenderer>().color = GoodColor;
            AudioController.PlayStream(gameObject.GetComponent<AudioSource>(),PlaygroundController.Instance.GoodSound);
            // The zero-length fade snaps alpha to full, whatever alpha the colour had. Its
            // completion starts a 0.3 second fade-out, so each touch shows a short flash.
            ChildLightLine.GetComponent<SpriteRenderer>().DOFade(1.0f, 0f).OnComplete(delegate
            {
                ChildLightLine.GetComponent<SpriteRenderer>().DOFade(0.0f, 0.3f);
            });
        }
        else if (hit == false)
        {
            ChildLightLine.SetActive(true);
            ChildLightLine.GetComponent<SpriteRenderer>().color = BadColor;
            AudioController.PlayStream(gameObject.GetComponent<AudioSource>(),PlaygroundController.Instance.MisclickSound);
            ChildLightLine.GetComponent<SpriteRenderer>().DOFade(1.0f, 0f).OnComplete(delegate
            {
                ChildLightLine.GetComponent<SpriteRenderer>().DOFade(0.0f, 0.3f);
            });

        }
    }
    public void PlayPassed()
    {
        if(!PlaygroundController.Instance.gameover)
            AudioController.PlayStream(gameObject.GetComponent<AudioSource>(),PlaygroundController.Instance.PassedBySound);
    }

    public void SetLine(int param)
    {
        line = param;
    }
    public void SetLight(bool par)
    {
        HasUnder = par;
    }
    // Update is called once per frame
    void Update()
    {
        if (HasUnder)
        {
            if (!ChildLight.activeInHierarchy)
            {
                ChildLight.SetActive(true);
            }
        }
        else
        {
            if (ChildLight.activeInHierarchy)
            {
                ChildLight.SetActive(false);
            }
        }
    }
}
