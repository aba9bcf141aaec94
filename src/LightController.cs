/*
 * Every 0.9 to 1 seconds, restarts the swing of one randomly chosen Lights component. The index is
 * drawn from LightsObj's length but used on LightsScr, so both arrays need equal length.
 */
using UnityEngine;

public class LightController : MonoBehaviour
{
    public static LightController Instance;
    public Lights[] LightsScr;
    public GameObject[] LightsObj;
    float time2wait;
    public DiskoLight CenterLight;
	// Use this for initialization
    void Awake() 
	{
        Instance = this;
	}

    void RandomizeObj()
    {
        int i = Random.Range(0, LightsObj.Length);
        LightsScr[i].SetRandomMove();
        time2wait = Random.Range(0.9f,1);
    }

	// Update is called once per frame
	void Update () 
	{

		if(time2wait>0)
		{
			time2wait-=Time.deltaTime;
		}
		else
            RandomizeObj();
	}
}
