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
            EMAKETsite Create = SITE.GetComponent<EMAKETsite>();
            if (Create != null)
            {
                Create.Show();
            }
        }

        //если нажали F1
        if (Input.GetKeyDown(KeyCode.F1))
        {
            MethodPanelScript Create = metodpanel.GetComponent<MethodPanelScript>();
            if (Create != null)
            {
                Create.Show();
            }
        }
        //если нажали F4
        if (Input.GetKeyDown(KeyCode.F4))
        {
            SettingsScript Create = Setting.GetComponent<SettingsScript>();
            if (Create != null)
            {
                Create.Show();
            }
        }

        if (Input.GetKeyDown(KeyCode.F5))
        {
            AboutScript Create = about.GetComponent<AboutScript>();
            if (Create != null)
            {
                Create.Show();
            }
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ToTrayScript Create = minimiz.GetComponent<ToTrayScript>();
            if (Create != null)
            {
                Create.Minimize();
            }
        }

        //нажали  F10
        if (Input.GetKeyDown(KeyCode.F10))
        {
            Application.Quit();
        }
    }
}
