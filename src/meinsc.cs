/*
 * Runs a 36-card pairs game against a computer opponent as a state machine keyed on patan. Start
 * lays out a 6×6 grid of card copies and, for each cg picture, a record of which cells were won.
 * Each Update then moves patan through dealing, the opponent's picks, judging a pair, clearing
 * captured cards and scoring. States the switch does not list are left alone, so the game waits in
 * them until patan is set from outside this class. The waits also rely on suu, which this class
 * only resets, on the cards' own patan, joutai and henka, and on kioku, which fills the opponent's
 * memory.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class meinsc : MonoBehaviour
{
    public int patan;
    //1:プレイヤー -1:敵
    public int taan;
    public int stage;
    public int suu;
    public int ban1;
    public int ban2;
    public int egara1;
    public int egara2;
    public int tekipane;
    public int cg_now;
    public bool precg;
    public AudioClip oto00, oto01, oto02, oto03, oto04, oto05, oto06;
    public GameObject pane;
    public GameObject haato;
    public Image haikei;
    public Sprite[] cg;

    AudioSource onkyo;
    /// <summary>
    /// Indexed by each card's ban, which Start sets to the card's slot, so kado[b].ban == b.
    /// </summary>
    panerusc[] kado = new panerusc[36];
    //敵が覚えた絵柄 -1:知らない
    int[] oboe = new int[36];
    //CGごとに取ったカード
    bool[][] totta;
    /// <summary>
    /// Frame counter shared by the opponent's wait in states 100 and 120 and the pause in state
    /// 140. Each resets it to 0 when it fires, so the next wait starts from zero.
    /// </summary>
    int t;

    void Start()
    {
        onkyo = GetComponent<AudioSource>();
        for (int i = 0; i < kado.Length; i++)
        {
            GameObject ka = Instantiate(pane, transform.position, transform.rotation);
            ka.transform.SetParent(transform, false);
            // Columns and rows step by 100 from -250 to 250, with row 0 at the top; card 7 sits at
            // x = 1*100-250 = -150 and y = 250-1*100 = 150.
            ka.transform.localPosition = new Vector3(i % 6 * 100 - 250, 250 - i / 6 * 100, 0);
            kado[i] = ka.GetComponent<panerusc>();
            kado[i].ban = i;
        }
        // One row per cg sprite, so stage and the index passed to gara_botan must both be below
        // cg.Length.
        totta = new bool[cg.Length][];
        for (int i = 0; i < cg.Length; i++)
            totta[i] = new bool[kado.Length];
    }

    void Update()
    {
        switch (patan)
        {
            case 0:
                patan = 3;
                break;
            case 4:
                patan = 11;
                break;
            case 12:
                patan = 15;
                break;
            case 16:
            case 29:
            case 310:
                patan = 11;
                break;
            case 17:
                haikei.sprite = cg[stage];
                patan = 50;
                break;
            case 20:
                gara_botan(cg_now);
                patan = 25;
                break;
            case 26:
                patan = 25;
                break;
            case 55:
                //配る
                for (int i = 0; i < kado.Length; i++)
                {
                    oboe[i] = -1;
                    // i / 2 gives pictures 0 to 17 to exactly two cards each, so every picture
                    // forms one pair before the shuffle.
                    kado[i].egara = i / 2;
                    kado[i].patan = 10;
                }
                // Fisher–Yates shuffle of the pictures only. The int Random.Range excludes its
                // upper bound, so j runs from 0 to i, and the pairs survive the shuffle.
                for (int i = kado.Length - 1; i > 0; i--)
                {
                    int j = Random.Range(0, i + 1);
                    int e = kado[i].egara;
                    kado[i].egara = kado[j].egara;
                    kado[j].egara = e;
                }
                tekipane = taan == -1 ? 0 : 1;
                patan = 100;
                break;
            case 100:
            case 120:
                //敵がめくる
                if (taan == -1)
                {
                    t++;
                    // The opponent waits 31 frames on its turn before each pick.
                    if (t > 30)
                    {
                        t = 0;
                        panerusc[] ura = kado.Where(k => k.patan == 100).ToArray();
                        // The first card in kado order whose picture is remembered wins the pick.
                        // In state 120 it must match egara1, the first card's picture; in state
                        // 100 a second remembered card must share its picture. Otherwise a random
                        // card whose patan is 100 is picked.
                        panerusc ka = ura.FirstOrDefault(k => oboe[k.ban] >= 0 && (patan == 120 ? oboe[k.ban] == egara1 : ura.Any(j => j != k && oboe[j.ban] == oboe[k.ban])))
                            ?? ura[Random.Range(0, ura.Length)];
                        ka.patan = 110;
                        // A first pick leads to 110 and a second pick to 130, and the game waits
                        // in both.
                        patan = patan == 100 ? 110 : 130;
                    }
                }
                break;
            case 140:
                //判定
                t++;
                // The judgement happens after a 46-frame pause.
                if (t > 45)
                {
                    t = 0;
                    // suu is cleared here so that states 141 and 145 count from zero.
                    suu = 0;
                    if (egara1 == egara2)
                    {
                        // Joutai 3 marks a capture by the player (taan 1) and joutai 2 a capture
                        // by the opponent.
                        kado[ban1].joutai = kado[ban2].joutai = taan == 1 ? 3 : 2;
                        kado[ban1].patan = kado[ban2].patan = 140;
                        oto(oto05, 1);
                        patan = 141;
                    }
                    else
                    {
                        kado[ban1].patan = kado[ban2].patan = 130;
                        patan = 145;
                    }
                }
                break;
            case 141:
                if (suu >= 16)
                {
                    foreach (panerusc k in kado)
                        if (k.henka)
                            k.patan = 150;
                    patan = 142;
                }
                break;
            case 142:
                if (!kado.Any(k => k.patan == 150))
                    patan = kado.Any(k => k.joutai == 0) ? 100 : 200;
                break;
            case 145:
                if (suu >= 2)
                {
                    // Only a mismatch passes the turn, and only after suu reaches 2.
                    taan = -taan;
                    patan = 100;
                }
                break;
            case 200:
                //結果
                int kazu = 0;
                foreach (panerusc k in kado)
                    if (k.joutai == 3)
                    {
                        totta[stage][k.ban] = true;
                        kazu++;
                    }
                // The hearts spawn only if the player holds more than half of the 36 cards, for
                // example 32 of them.
                if (kazu > 18)
                    for (int i = 0; i < 10; i++)
                        Instantiate(haato, transform.position, transform.rotation).transform.SetParent(transform, false);
                patan = 300;
                break;
        }
    }

    public void oto(AudioClip c, float v)
    {
        onkyo.PlayOneShot(c, v);
    }

    public void volume(bool ue)
    {
        // The volume steps by 0.1 and is clamped to 0–1, so 1.0 plus 0.1 stays 1.0 and 1.0 minus
        // 0.1 gives 0.9.
        onkyo.volume = Mathf.Clamp01(onkyo.volume + (ue ? 0.1f : -0.1f));
    }

    public void kioku(int ban, int egara)
    {
        oboe[ban] = egara;
    }

    public void gara_botan(int n)
    {
        cg_now = n;
        haikei.sprite = cg[n];
        foreach (panerusc k in kado)
        {
            // With precg set, every card gets gara 1. Otherwise only the cells recorded in totta
            // for picture n get it.
            k.gara = precg || totta[n][k.ban] ? 1 : 0;
            k.patan = 300;
        }
    }
}
