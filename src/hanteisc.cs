/*
 * Moves a probe 30 units per frame in direction kaku and records the panes it passes whose joutai
 * differs from its own. When it meets a matching pane other than its parent, it sets every
 * recorded pane to its joutai and marks them changed. It removes itself after 16 frames and
 * increments meinsc.suu.
 */
using UnityEngine;
using UnityEngine.UI;

public class hanteisc : MonoBehaviour
{
    int t = 0;
    public float kaku;
    public int joutai;
    int ban = 0;
    SphereCollider col;

    RectTransform tra;

    meinsc meinsc;

    public GameObject[] atari = new GameObject[6];
    // Use this for initialization
    void Start ()
    {
        meinsc = GameObject.Find("mein").GetComponent<meinsc>();

        tra = this.gameObject.GetComponent<RectTransform>();
        col = this.gameObject.GetComponent<SphereCollider>();
    }
	
	// Update is called once per frame
	void Update ()
    {
        // kaku 0 moves straight up and 90 moves right, since sine drives x and cosine drives y.
        float takasa = Mathf.Cos(kaku * Mathf.PI / 180) * 30;
        float yoko = Mathf.Sin(kaku * Mathf.PI / 180) * 30;

        tra.localPosition += new Vector3(yoko, takasa,0f);

        t++;

        // t passes 15 on the sixteenth frame, so the probe travels 480 units before removal.
        if (t>15)
        {
            meinsc.suu++;
            Destroy(this.gameObject);
      
        }

    }

    void OnTriggerEnter(Collider sawari)
    {
        if (sawari.gameObject.tag == "pane")
        {
            int kata = sawari.gameObject.GetComponent<panerusc>().joutai;

            // A pane with joutai 0 or 1 stops the probe's detection without converting anything.
            if (kata == 0 || kata == 1)
            {
                col.enabled = false;
                return;
            }


            if (kata == joutai)
            {
                if (sawari.gameObject != this.gameObject.transform.parent.gameObject)
                {
                    panerusc par = sawari.gameObject.GetComponent<panerusc>();

                    if (par.henka == false || par.ban == meinsc.ban1 || par.ban == meinsc.ban2)
                    {

                        col.enabled = false;

                        for (int ii = 0; ii < ban; ii++)
                        {
                            panerusc ki = atari[ii].GetComponent<panerusc>();
                            ki.henka = true;
                            ki.joutai = joutai;
                        }
                    }
                }

            }
            else
            {
                atari[ban] = sawari.gameObject;
                ban++;
            }




        }




    }
}
