/*
 * Cycles an Image through sp's sprites every few frames and, when haato is set, drifts the object
 * upward on a randomized sine-wave path.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class animesc : MonoBehaviour
{
    int t;
    public Sprite[] sp;
    public int maisuu=1;
    public int kankaku = 10;
    int ban=0;

    public bool haato;
    float ue = 1;
    float takasa = -240;
    Image ima;

    RectTransform tra;
    float syokix;
    float kai = 5;
    float kaku;

	// Use this for initialization
	void Start ()
    {
        ima = GetComponent<Image>();
        if (haato)
        {
            tra = GetComponent<RectTransform>();
            syokix = UnityEngine.Random.Range(-250f, 250f);
            ue = UnityEngine.Random.Range(2f, 4f);
            kaku = UnityEngine.Random.Range(0f, 360f);
            kai = UnityEngine.Random.Range(4f, 8f);
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
        t++;
        // Steps every kankaku+1 frames, since t restarts at 0; kankaku 10 gives one step per 11
        // frames.
        if (t>kankaku)
        {
            t = 0;
            ban++;

            if (ban>=maisuu)
            {
                ban = 0;
            }

            ima.sprite = sp[ban];
        }

        if (haato)
        {
            takasa += ue;
            kaku += kai;
            // Sways ±40 around syokix; at kai 5 degrees per frame one swing takes 72 frames.
            float kax = 40*Mathf.Sin(kaku*Mathf.Deg2Rad)+syokix;
            tra.localPosition = new Vector3(kax, takasa, 0);
        }
	}
}
