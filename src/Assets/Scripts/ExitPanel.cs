using UnityEngine;
using UnityEngine.UI;

public class ExitPanel : MonoBehaviour
{
    public GameObject MyObject;
    //  =============================================================================
    // Use this for initialization
    void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
	}

    public void Hide()
    {
        MyObject.SetActive(false);
    }

    public void Show()
    {
        // Show and Hide only toggle the panel; only Close quits.
        MyObject.SetActive(true);
    }

    public void Close()
    {
        // Application.Quit has no effect in the editor.
        Application.Quit();
    }

}
