/*
 * Checks the keyboard every frame and maps keys to actions. F6 opens the site, F1 toggles the
 * method panel, F4 opens settings, F5 opens the about panel, Escape minimizes the window and F10
 * quits. Each target script is fetched with GetComponent from an inspector-assigned GameObject,
 * and if that component is missing the key does nothing. Keys are checked independently, so
 * several keys pressed in the same frame all act.
 */
using UnityEngine;

//класс для проверки нажатий на функциональные клавиши
public class FKeysScript : MonoBehaviour
{

    public GameObject SITE;
    public GameObject Setting;
    public GameObject metodpanel;
    public GameObject about;
    public GameObject minimiz;

    //  =============================================================================
    // Use this for initialization
    void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
        //нажали F6
        if (Input.GetKeyDown(KeyCode.F6))
        {
            // The lookup runs only on the frame the key goes down, not every frame.
            EMAKETsite script = SITE.GetComponent<EMAKETsite>();
            if (script != null)
            {
                script.Show();
            }
        }

        //если нажали F1
        if (Input.GetKeyDown(KeyCode.F1))
        {
            // MethodPanelScript.Show toggles its panel, so F1 both opens and closes it.
            MethodPanelScript script = metodpanel.GetComponent<MethodPanelScript>();
            if (script != null)
            {
                script.Show();
            }
        }
        //если нажали F4
        if (Input.GetKeyDown(KeyCode.F4))
        {
            SettingsScript script = Setting.GetComponent<SettingsScript>();
            if (script != null)
            {
                script.Show();
            }
        }

        if (Input.GetKeyDown(KeyCode.F5))
        {
            AboutScript script = about.GetComponent<AboutScript>();
            if (script != null)
            {
                script.Show();
            }
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ToTrayScript script = minimiz.GetComponent<ToTrayScript>();
            if (script != null)
            {
                script.Minimize();
            }
        }

        //нажали  F10
        if (Input.GetKeyDown(KeyCode.F10))
        {
            // Application.Quit has no effect when running in the Editor.
            Application.Quit();
        }
    }
}
