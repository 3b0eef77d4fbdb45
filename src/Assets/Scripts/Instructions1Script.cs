using UnityEngine;
using UnityEngine.UI;

public class Instructions1Script : MonoBehaviour
{
    public GameObject CanvasObject;
    public GameObject ImagesObject;
    private bool viewed;

    public void ShowHide()
    {
        // viewed starts false, so the first call shows both objects and the next hides them.
        viewed = !viewed;
        CanvasObject.SetActive(viewed);
        ImagesObject.SetActive(viewed);
    }

    // Use this for initialization
    void Start ()
    {
        // No behaviour; an empty Update is still called every frame on each enabled instance.
        viewed = false;
    }

    // Update is called once per frame
    void Update ()
    {
    
    }
}
