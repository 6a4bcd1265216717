// Stand-in for the Unity player: builds the scene that the editor would load, runs its frames,
// takes typed commands and prints a text board in place of a renderer.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
    static HashSet<MonoBehaviour> hajimeta = new HashSet<MonoBehaviour>();
    static HashSet<(Collider, Collider)> kasanari = new HashSet<(Collider, Collider)>();

    static Sprite[] E(string n, int k) => Enumerable.Range(0, k).Select(i => new Sprite { name = n + i }).ToArray();

    public static IEnumerable<T> Of<T>() => GameObject.shiin.SelectMany(g => g.comps).OfType<T>();

    public static meinsc Mein => GameObject.Find("mein").GetComponent<meinsc>();

    public static panerusc Kado(int b) => Of<panerusc>().First(p => p.ban == b);

    public static botansc Botan(int k, int n = 0) => Of<botansc>().First(b => b.b_kinou == k && b.suu0 + b.suu1 == n);

    public static void Build()
    {
        hajimeta.Clear();
        kasanari.Clear();
        GameObject hantei = new GameObject("hantei");
        hantei.AddComponent<SphereCollider>().radius = 15;
        hantei.AddComponent<hanteisc>();
        GameObject pane = new GameObject("pane") { tag = "pane" };
        pane.AddComponent<Image>();
        pane.AddComponent<BoxCollider>().size = new Vector3(60, 60, 1);
        panerusc p = pane.AddComponent<panerusc>();
        p.pane_ura = E("ura", 6);
        p.pane_omote = E("omote", 18);
        p.pane_teki = E("teki", 4);
        p.hantei = hantei;
        GameObject pt = new GameObject("pt");
        pt.transform.SetParent(pane.transform, false);
        pt.AddComponent<Image>();
        animesc a = pt.AddComponent<animesc>();
        a.maisuu = 2;
        a.sp = new Sprite[2];
        GameObject haato = new GameObject("haato");
        haato.AddComponent<Image>();
        a = haato.AddComponent<animesc>();
        a.haato = true;
        a.sp = E("haato", 1);
        haato.AddComponent<kierusc>().tt = 180;
        GameObject.shiin.Clear();

        GameObject mein = new GameObject("mein");
        mein.AddComponent<AudioSource>();
        meinsc m = mein.AddComponent<meinsc>();
        for (int i = 0; i < 7; i++)
            typeof(meinsc).GetField("oto0" + i).SetValue(m, new AudioClip { name = "oto0" + i });
        m.pane = pane;
        m.haato = haato;
        m.haikei = new GameObject("haikei").AddComponent<Image>();
        m.cg = E("cg", 3);
        botansc Tsukuru(int k)
        {
            GameObject g = new GameObject("botan" + k);
            g.AddComponent<Image>();
            botansc b = g.AddComponent<botansc>();
            b.b_kinou = k;
            b.sp00 = new Sprite { name = "sentaku" };
            return b;
        }
        foreach (int k in new[] { 1, 10, 20, 40, 45, 50, 60, 70, 110, 111 }) Tsukuru(k);
        for (int i = 0; i < 3; i++)
        {
            Tsukuru(41).suu0 = i;
            Tsukuru(100).suu1 = i;
        }
    }

    public static void Koma(int n)
    {
        for (; n > 0; n--)
        {
            List<MonoBehaviour> mb = Of<MonoBehaviour>().Where(b => b.enabled).ToList();
            foreach (MonoBehaviour b in mb)
                if (hajimeta.Add(b)) Yobu(b, "Start");
            foreach (MonoBehaviour b in mb) Yobu(b, "Update");
            List<Collider> co = Of<Collider>().ToList();
            HashSet<(Collider, Collider)> ima = new HashSet<(Collider, Collider)>();
            foreach (Collider c in co)
                foreach (Collider d in co)
                    if (c != d && c.enabled && d.enabled && Kasanaru(c, d) && ima.Add((c, d)) && !kasanari.Contains((c, d)))
                        foreach (MonoBehaviour b in c.gameObject.comps.OfType<MonoBehaviour>())
                            Yobu(b, "OnTriggerEnter", d);
            kasanari = ima;
            UnityEngine.Object.kesu.ForEach(g => Nozoku(g.transform));
            UnityEngine.Object.kesu.Clear();
        }
    }

    static void Yobu(MonoBehaviour b, string s, params object[] a) =>
        b.GetType().GetMethod(s, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, a);

    static void Nozoku(Transform t)
    {
        GameObject.shiin.Remove(t.gameObject);
        t.parent?.kids.Remove(t);
        t.kids.ToList().ForEach(Nozoku);
    }

    /// <summary>
    /// Overlap is tested in x and y only, with sizes and radii unscaled and rotation ignored.
    /// Unity's physics tests in three dimensions with the transform's scale applied.
    /// </summary>
    static bool Kasanaru(Collider c, Collider d)
    {
        Vector3 p = c.transform.position, q = d.transform.position;
        float x = Math.Abs(p.x - q.x), y = Math.Abs(p.y - q.y), r = 0;
        foreach (Collider k in new[] { c, d })
            if (k is BoxCollider h) (x, y) = (x - h.size.x / 2, y - h.size.y / 2);
            else r += ((SphereCollider)k).radius;
        return Math.Pow(Math.Max(x, 0), 2) + Math.Pow(Math.Max(y, 0), 2) <= r * r;
    }

    public static void Osu(int k, int n = 0)
    {
        Botan(k, n).botanosu();
        Koma(60);
    }

    public static void Kurikku(int b)
    {
        Kado(b).botanosu();
        Koma(60);
    }

    public static string Miseru(int b)
    {
        Transform t = Kado(b).transform;
        Image i = t.GetComponent<Image>(), pt = t.Find("pt").GetComponent<Image>();
        return (i.enabled ? i.sprite?.name : pt.enabled ? pt.sprite?.name : null) ?? "";
    }

    static void Main()
    {
        Build();
        Koma(60);
        for (string s = ""; s != null; s = Console.ReadLine())
        {
            string[] w = s.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            int x = w.Length > 1 ? int.Parse(w[1]) : 0, y = w.Length > 2 ? int.Parse(w[2]) : 0;
            switch (w.FirstOrDefault())
            {
                case "b": Osu(x, y); break;
                case "p": Kurikku(x); break;
                case "f": Koma(x); break;
            }
            meinsc m = Mein;
            Console.WriteLine($"patan {m.patan} taan {m.taan} cg {m.haikei.sprite?.name} haato {Of<kierusc>().Count()}");
            for (int b = 0; b < 36; b++)
                Console.Write($"{Miseru(b),-8}" + (b % 6 == 5 ? "\n" : ""));
        }
    }
}
