/*
 * Runs one card's display as a per-frame state machine on patan: Update acts on the current value,
 * and each step moves on by writing the next one. Values 10, 130, 140, 150 and 300 are reached
 * only by writes from outside this class. botanosu starts a flip and advances meinsc.patan. The
 * finished flip reports ban and egara back to meinsc.
 */
using UnityEngine;
using UnityEngine.UI;

public class panerusc : MonoBehaviour
{
	//カードの絵の配列
	public Sprite[] pane_ura;
	public Sprite[] pane_omote;
	public Sprite[] pane_teki;
	Image pane_pt;
	//カードのGraphic
	animesc ani_teki;
	public GameObject hantei;
	Image ima;
	RectTransform tra;
	meinsc meinsc;
	public int patan;
	//バン
	public int ban;
	//ガラ柄
	public int gara;
	//カードの絵柄
	public int egara;
	/// <summary>
	/// Frame counter shared by the animated states, reset to 0 whenever one ends.
	/// </summary>
	int t;
	//カードの絵を変えたか
	public bool henka;
	public int joutai;
	//カードの状態 0:裏 1:表 2:場にある

	// Use this for initialization
	void Start ()
	{
		  ima = GetComponent<Image> ();
		  tra = GetComponent<RectTransform> ();
		  meinsc = GameObject.Find ("mein").GetComponent<meinsc> ();
		pane_pt =transform.Find("pt").gameObject.GetComponent<Image> ();
		ani_teki =transform.Find("pt").gameObject.GetComponent<animesc> ();
		}
	// Update is called once per frame
	void Update ()
	{
		switch (patan) {
		case 0:
			break;
		case 10:
			ima.enabled = true;
			pane_pt.enabled = false;
			joutai = 0;
			//裏表示
			ima.sprite = pane_ura [0];
			tra.localScale = new Vector3 (1, 1, 1);
			// State 100 is the only one in which botanosu accepts a click.
			patan = 100;
			break;
		case 100:
			break;
		case 110:
			t++;
			// The back images change at frames 1, 6 and 11, so each shows for five frames before
			// the face appears at frame 16.
			if (t == 1) {//１コマ目にアニメの効果音
				meinsc.oto (meinsc.oto01, 1);
				ima.sprite = pane_ura [1];
			}
			if (t == 6) {
				ima.sprite = pane_ura [2];
			}
			if (t == 11) {
				ima.sprite = pane_ura [3];
			}
			if (t >= 16) {
				//状態を変える
				joutai = 1;
				ima.sprite = pane_omote [egara];
				// meinsc.patan 110 marks the first card of a pair and 130 the second, as botanosu
				// set them.
				if (meinsc.patan == 110) {
						meinsc.ban1 = ban;
						meinsc.egara1 = egara;
						//プレイヤー２の判定処理
						meinsc.patan = 120;
					} else if (meinsc.patan == 130) {
						meinsc.ban2 = ban;
						meinsc.egara2 = egara;
						//プレイヤー１の判定処理
						meinsc.patan = 140;
					}
				meinsc.kioku (ban, egara);
				t = 0;
				patan = 120;
			}
			break;
		case 120:
			break;
		case 130:
			//閉じる処理
			t++;
			if (t == 1) {
				// Mirroring on X while the flip images run in reverse plays the opening animation
				// backwards.
				tra.localScale = new Vector3 (-1, 1, 1);
				ima.sprite = pane_ura [3];
			}
			if (t == 6) {
				ima.sprite = pane_ura [2];
			}
			if (t == 11) {
				ima.sprite = pane_ura [1];
			}
			if (t >= 16) {
				joutai = 0;
				//裏の絵に戻す
				ima.sprite = pane_ura [0];
				tra.localScale = new Vector3 (1, 1, 1);
				t = 0;
				meinsc.suu ++;
				//プレイヤーの操作処理に戻す
				patan = 100;
			}
			break;
		case 140:
			//判定用の処理
			henka = true;
			t = 0;
			//メインの判定処理に
			patan = 141;
			break;
		case 141:
			t++;
			if (t >= 2) {//２フレーム後にエフェクトを出して、
				float k = 0;
				// Spawns eight effects with kaku 0, 45, … 315, one every 45 degrees, each copying
				// this card's joutai.
				for (int i = 0; i < 8; i++) {

					GameObject ha = Instantiate (hantei, transform.position, transform.rotation);
					// Passing false keeps local values, so the zero localPosition below centres
					// the effect on the card.
					ha.transform.SetParent (this.transform, false);
					ha.GetComponent<RectTransform> ().localPosition = new Vector3 (0, 0, 0);
					hanteisc sc = ha.GetComponent<hanteisc> ();
					sc.kaku = k;
					sc.joutai = joutai;
					ha.GetComponent<SphereCollider> ().enabled = true;
					k += 45;
				}
				t = 0;
				//判定用のエフェクト処理へ
				patan = 142;
			}
			break;
		case 142:
			break;
		case 150:
			t++;
			if (t == 1) {//最初じ初期化
				pane_pt.enabled = false;
				ima.enabled = true;
				//最初に裏向きに表示
				ima.sprite = pane_ura [4];
			}
			if (t >= 10) {
				// Only a card in state 2 shows pt; tekipane 0 selects pane_teki 0 and 1, and any
				// other value selects 2 and 3.
				if (joutai == 2) {
					if (meinsc.tekipane == 0) {
						pane_pt.sprite = pane_teki [0];
						ani_teki.sp [0] = pane_teki [0];
						ani_teki.sp [1] = pane_teki [1];
					} else {
						pane_pt.sprite = pane_teki [2];
						ani_teki.sp [0] = pane_teki [2];
						ani_teki.sp [1] = pane_teki [3];
					}
					pane_pt.enabled = true;
				}
				ima.enabled = false;
				t = 0;
				henka = false;
				patan = 200;
			}
			break;
		case 200:
			break;
		case 300:
			// gara 0 shows pane_ura[5]; any other value hides both images.
			if (gara == 0) {
				ima.sprite = pane_ura [5];
				ima.enabled = true;
				pane_pt.enabled = false;
			} else {
				ima.enabled = false;
				pane_pt.enabled = false;
			}
			patan = 0;
			break;
		case 310:
			break;
		case 320:
			break;
		case 1000:
			break;
		default:
			break;
		}
	}
	public void botanosu(){
		// Any meinsc.patan other than 100 or 120 ignores the click.
		if (patan == 100&&meinsc.taan==1) {
			if (meinsc.patan == 100) {
					t=0;
					patan = 110;
				meinsc.patan=110;
				} else if (meinsc.patan == 120) {
				t=0;
				patan = 110;
				meinsc.patan=130;
				}
			}
	}
}
