using UnityEngine;

public class LabListElementClass : MonoBehaviour
{
    /// <summary>
    /// This field hides the inherited Object.name, so it holds the inspector string, not the
    /// GameObject's name.
    /// </summary>
    public string name;
    public string exe;
    public string parametr;

    public GameObject StartLabPanel;
    public StartLabPanelScript scr;

    public void START()
    {
        // The panel is activated before the lab name and executable are passed in.
        StartLabPanel.SetActive(true);
        scr.SetLabName(name);
        scr.SetLabExe(exe, parametr);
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
