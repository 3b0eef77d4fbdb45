using UnityEngine;
using UnityEngine.UI;

public class CheckBoxScript : MonoBehaviour
{
    public GameObject A;
    public bool state;
    // Start is called before the first frame update
    void Start()
    {
   
        // The Inspector value of state sets A's visibility on start.
        A.SetActive(state);
    }

    // Update is called once per frame
    void Update()
    {
 


    }


    public void CLICK()
    {
        state = !state;
        A.SetActive(state);
    }
}
