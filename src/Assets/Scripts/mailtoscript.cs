using UnityEngine;
using UnityEngine.UI;

public class mailtoscript : MonoBehaviour
{
    public void MAIL()
    {
        // Hands the mailto link to the system's default mail client.
        Application.OpenURL("mailto:store@labs-vendor.example?subject:&body:"); //адрес, тема сообщения и текст в теле сообщения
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
