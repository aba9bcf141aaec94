using UnityEngine;

/// <summary>
/// The play screen: blocks rise in the lanes toward the holes on the table line. A tap on a hole
/// takes a block of its lane that is in reach; a block that passes the line ends the game.
/// </summary>
public class PlaygroundController : BaseController
{
    public static PlaygroundController Instance;

    public HoleScr[] Holes;
    public BlockScr[] Blocks;
    public float Movespeed = 2f;
    public float TableLine = 3f;
    public float lineLength;
    public float SpawnInterval = 1f;
    public bool gameover;

    public AudioClip GoodSound;
    public AudioClip MisclickSound;
    public AudioClip PassedBySound;

    public GameObject bannerback;
    public GameObject PausePanel;
    public GameObject GameOverPanel;

    float spawnTimer;
    bool tutorial;

    void Awake()
    {
        Instance = this;
    }

    public override void Init()
    {
        Release();
        gameover = false;

        // The lanes share the screen's width evenly, a hole on the table line in each.
        lineLength = PNGetScreen.width / Holes.Length;
        for (int i = 0; i < Holes.Length; i++)
        {
            Holes[i].transform.position = new Vector3(PNGetScreen.left + lineLength * (i + 0.5f), TableLine, 0);
            Holes[i].SetLine(i);
            Holes[i].Init();
        }

        spawnTimer = 0;
        tutorial = true;

        ManagerGoogle.Instance.ShowSmallBanner();
    }

    public override void Process()
    {
        if (gameover) return;

        spawnTimer -= Time.deltaTime;
        if (spawnTimer <= 0)
        {
            spawnTimer = SpawnInterval;
            SpawnBlock();
        }

        for (int i = 0; i < Holes.Length; i++)
            Holes[i].SetLight(BlockInReach(i) != null);
    }

    /// <summary>
    /// Puts an idle block of the pool into play just below the screen, in a random lane; the game's
    /// first block shows the tutorial.
    /// </summary>
    void SpawnBlock()
    {
        foreach (BlockScr block in Blocks)
        {
            if (block.gameObject.activeSelf) continue;

            int lane = Random.Range(0, Holes.Length);
            float height = block.GetComponent<SpriteRenderer>().bounds.size.y;
            block.transform.position = new Vector3(Holes[lane].transform.position.x, PNGetScreen.bottom - height, 0);
            block.SetLine(lane);
            block.Active = true;
            block.Tutorial = tutorial;
            tutorial = false;
            block.RandomizeFX();
            block.gameObject.SetActive(true);
            return;
        }
    }

    /// <summary>
    /// A block of the lane within a block's height of the table line.
    /// </summary>
    BlockScr BlockInReach(int lane)
    {
        foreach (BlockScr block in Blocks)
        {
            float height = block.GetComponent<SpriteRenderer>().bounds.size.y;
            if (block.Active && block.GetLine() == lane && Mathf.Abs(block.transform.position.y - TableLine) < height)
                return block;
        }
        return null;
    }

    /// <summary>
    /// null while paused or over; true when a block of the lane is in reach, which leaves play.
    /// </summary>
    public bool? CheckTheLine(int lane)
    {
        if (gameover || GameManager.Instance.gPaused) return null;

        BlockScr block = BlockInReach(lane);
        if (block == null) return false;

        block.Active = false;
        block.gameObject.SetActive(false);
        return true;
    }

    public void PassedBy()
    {
        gameover = true;
        GameOverPanel.SetActive(true);
    }

    public void ShowPause(bool pause)
    {
        GameManager.Instance.Pause(pause);
        PausePanel.SetActive(pause);
    }

    public override void Release()
    {
        foreach (BlockScr block in Blocks)
        {
            block.Active = false;
            block.gameObject.SetActive(false);
        }
        PausePanel.SetActive(false);
        GameOverPanel.SetActive(false);
    }
}
