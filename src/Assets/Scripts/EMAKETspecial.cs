using UnityEngine;
using UnityEngine.UI;

public class EMAKETspecial : MonoBehaviour
{
    public GameObject SITE;

    // Use this for initialization
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
	}

    public void ShowSITE()
    {
        // Shows the site panel; HideSITE is the matching call.
        SITE.SetActive(true);
    }

    public void HideSITE()
    {
        SITE.SetActive(false);
    }
}
