/*
 * Swings a sprite back and forth about its z axis between two angle limits, and hides it briefly
 * each time it is given new limits.
 */
using UnityEngine;

public class Lights : MonoBehaviour {
    float swing;
    public float rotzmax = 90, rotzmin, Speed;
    int direction=1;
    float time2wait;
    public void SetRandomMove()
    {
        time2wait = Random.Range(0.5f,0.6f);
        // Integer Random.Range excludes the maximum, so Speed is 1 to 19 degrees per second and
        // the limits fall in 15..39 and -40..-16.
        Speed = Random.Range(1,20);

        rotzmax = Random.Range(15, 40);
        rotzmin = Random.Range(-40, -15);
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 temp = transform.rotation.eulerAngles;

        // swing tracks the offset on its own, because eulerAngles wraps to 0..360 and cannot
        // be compared with a negative limit.
        if (swing > rotzmax)
            direction = -1;
        if (swing < rotzmin)
            direction = 1;

        swing += Time.deltaTime * direction * Speed;
        temp.z += Time.deltaTime * direction * Speed;
        transform.rotation = Quaternion.Euler(temp);

        // For the 0.5 to 0.6 seconds after SetRandomMove, alpha is held at 0. Once the wait ends,
        // an alpha of exactly 0 is replaced by a random value from 0.8 to 1, so a sprite that
        // starts fully transparent also appears.
        if (time2wait > 0)
        {
            time2wait -= Time.deltaTime;
            if (gameObject.GetComponent<SpriteRenderer>().color.a != 0)
            {
                Color tmpcolor = gameObject.GetComponent<SpriteRenderer>().color;
                tmpcolor.a = 0;
                gameObject.GetComponent<SpriteRenderer>().color = tmpcolor;
            }
        }

        else
        {
            if (gameObject.GetComponent<SpriteRenderer>().color.a == 0)
            {
                Color tmpcolor = gameObject.GetComponent<SpriteRenderer>().color;
                tmpcolor.a = Random.Range(0.8f, 1);
                gameObject.GetComponent<SpriteRenderer>().color = tmpcolor;
            }
        }
    }
}
