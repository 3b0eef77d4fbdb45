using UnityEngine;

public class ShowPDF : MonoBehaviour
{
    public void Show()
    {
        // The help PDF opens in the operating system's default viewer.
        Application.OpenURL(Application.streamingAssetsPath + "/eLabsHelp.pdf"); //открыли pdf файл с описанием
    }

    // Use this for initialization
    void Start ()
    {
	}
	// Update is called once per frame
	void Update ()
    {
	}

}
