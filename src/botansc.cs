/*
 * Handles a UI button press by running the action that b_kinou selects against the meinsc
 * component on the object named mein. Most actions act only when meinsc.patan holds one specific
 * value. They then play a sound through meinsc.oto and move patan to a new value, so each button
 * responds only at its own step of the flow. Cases 10 and 20 call meinsc.volume without checking
 * patan.
 */
using UnityEngine;
using UnityEngine.UI;

public class botansc : MonoBehaviour
{
    public int b_kinou;
    public Sprite sp00;
    public int suu0;
    public int suu1;

    meinsc meinsc;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Looked up again on every frame, so meinsc refers to the current mein object's component
        // once a frame has run.
        meinsc=GameObject.Find("mein").GetComponent<meinsc>();

    }

    /// <summary>
    /// b_kinou values with no case, and cases 0, 42 to 44 and 200, leave all state unchanged.
    /// </summary>
    public void botanosu()
    {
        switch (b_kinou)
        {
            case 0:
                break;

            case 1:
                if (meinsc.patan == 3)
                {
                    meinsc.oto(meinsc.oto03, 1.8f);
                    meinsc.patan = 4;
                }
                break;

            case 10:
                meinsc.volume(true);
                break;

            case 20:
                meinsc.volume(false);
                break;

            case 40:
                if (meinsc.patan == 11)
                {
                    meinsc.oto(meinsc.oto00, 1.2f);
                    meinsc.patan = 20;
                }
                break;

            case 41:
                if (meinsc.patan == 25)
                {
                    meinsc.oto(meinsc.oto02, 1.2f);
                    meinsc.gara_botan(suu0);
                    meinsc.patan = 26;
                }
                break;

            case 42:
                break;

            case 43:
                break;

            case 44:
                break;

            case 45:

                if (meinsc.patan == 25)
                {
                    meinsc.oto(meinsc.oto02, 1.4f);

                    // Flips precg, then re-runs gara_botan with the current cg_now rather than
                    // this button's suu0.
                    if (meinsc.precg == false)
                        meinsc.precg = true;
                    else
                        meinsc.precg = false;

                    meinsc.gara_botan(meinsc.cg_now);
                    meinsc.patan = 26;
                }

                break;

            case 50:

                // Both checks run in order, but moving patan to 310 cannot satisfy the second one,
                // so at most one applies per press.
                if (meinsc.patan == 300)
                {
                    meinsc.oto(meinsc.oto04, 1f);
                    meinsc.patan = 310;
                }

                if (meinsc.patan == 25)
                {
                    meinsc.oto(meinsc.oto04, 1f);
                    meinsc.patan = 29;
                }

                break;

            case 60:

                if (meinsc.patan == 50)
                {
                    // taan is 1 here and -1 in case 70, and both cases share the same patan step
                    // from 50 to 55.
                    meinsc.taan = 1;
                    meinsc.oto(meinsc.oto03, 1f);
                    meinsc.patan = 55;
                }
                break;

            case 70:

                if (meinsc.patan == 50)
                {
                    meinsc.taan = -1;
                    meinsc.oto(meinsc.oto03, 1f);
                    meinsc.patan = 55;
                }
                break;

            case 100:
                if (meinsc.patan == 11)
                {
                    meinsc.oto(meinsc.oto01, 1.2f);
                    // Only this case changes the button's own sprite, and it stores suu1 as the
                    // chosen stage.
                    GetComponent<Image>().sprite = sp00;
                    meinsc.stage = suu1;
                    meinsc.patan = 12;
                }
                break;

            case 110:

                if (meinsc.patan == 15)
                {
                    meinsc.oto(meinsc.oto06, 2.1f);
                    meinsc.patan = 17;
                }

                break;

            case 111:

                if (meinsc.patan == 15)
                {
                    meinsc.oto(meinsc.oto04, 1.2f);
                    meinsc.patan = 16; 
                }

                break;

            case 200:
                break;
        }
    }


}
