using UnityEngine;

public class kierusc : MonoBehaviour
{
    int t;
    public int tt;

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        t++;
        // Destroys after tt+1 frames; counts frames, not seconds.
        if (t>tt)
        {
            Destroy(this.gameObject);
        }
    }
}
