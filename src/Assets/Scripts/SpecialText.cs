using UnityEngine;
using UnityEngine.UI;

public class SpecialText : MonoBehaviour
{

    public Text TEXT;

    // Use this for initialization
	void Start ()
    {

    }
	
	// Update is called once per frame
	void Update ()
    {

	}

    public void Active()
    {
        TEXT.color = Color.white;
    }

    public void inActive()
    {
        // RGB 140, 146, 153 scaled to 0..1, a grey for the inactive state.
        TEXT.color = new Color(140 / 255f, 146 / 255f, 153 / 255f);
    }
}
