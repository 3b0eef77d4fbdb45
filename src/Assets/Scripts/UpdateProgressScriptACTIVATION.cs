using UnityEngine;
using UnityEngine.UI;

public class UpdateProgressScriptACTIVATION : MonoBehaviour
{
    public CheckLoginPasswordClass AAA; //объект проверки логина и пароля

    public GameObject A;
    public GameObject B;
    public Transform rot;
    private float t;

    // Use this for initialization
    void Start ()
    {
        t = 0;
    }

    // Update is called once per frame
    void Update ()
    {
        t += Time.deltaTime;
            // Same spinner: clockwise at 100 degrees per second, scaled by frame time.
            rot.Rotate(Vector3.forward * (-Time.deltaTime * 100));   
    }

    public void HIDE()
    {
        // Swaps the progress view A for the result view B.
        A.SetActive(false);
        B.SetActive(true);
    }
}
