using UnityEngine;
using UnityEngine.UI;

public class UpdateProgressScript : MonoBehaviour
{
    public GameObject A;
    public GameObject B;
    public Transform rot;
    private float t;

    // Use this for initialization
    void Start ()
    {
        t = 0;
    }

    public void FINISH()
    {
        // FINISH swaps the progress view A for the result view B.
        A.SetActive(false);
        B.SetActive(true);
    }

    // Update is called once per frame
    void Update ()
    {
        t += Time.deltaTime;
        // Spins clockwise at 100 degrees per second, independent of frame rate.
        rot.Rotate(Vector3.forward * (-Time.deltaTime * 100));   
    }
}
