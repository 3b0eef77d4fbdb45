/*
 * Compares the entered login and password with fixed values. On a match it hides the login window
 * and the error text and shows the lab list. Otherwise it shows the error and clears both texts.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoginScript : MonoBehaviour
{
    public GameObject TextErrorLogin;
    public Text LoginText;
    public Text PasswordText;
    public GameObject ListOfLabs;
    public GameObject LoginPasswordWindow;

    // Use this for initialization
    void Start ()
    {
    }
	
	// Update is called once per frame
	void Update ()
    {
	}

    public void Login()
    {
        // If either value differs the login fails, and the string comparison is exact and
        // case-sensitive.
        if ((LoginText.text != "demo") ||
            (PasswordText.text != "demo"))
        {
            TextErrorLogin.SetActive(true);
            LoginText.text = "";
            PasswordText.text = "";
        }       
        else
        { 
            LoginPasswordWindow.SetActive(false);
            TextErrorLogin.SetActive(false);
            ListOfLabs.SetActive(true);
        }
    }
}
