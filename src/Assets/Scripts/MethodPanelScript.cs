/*
 * Toggles a panel on each Show call, tinting a button's normal color green while the panel is open
 * and white while it is closed.
 */
using UnityEngine;
using UnityEngine.UI;

public class MethodPanelScript : MonoBehaviour
{
    public GameObject MyObject;
    public Button InstrButton2;
    /// <summary>
    /// Because this starts false, the first Show call opens the panel.
    /// </summary>
    private bool viewed = false;

    public void Show()
    {
        // RGB 4, 190, 91 out of 255 gives the highlight green, and the Vector4 converts implicitly
        // to Color.
        Vector4 activeColor = new Vector4((float)(4.0 / 255), (float)(190.0 / 255), (float)(91.0 / 255), 1.0f);

        viewed = !viewed;
        MyObject.SetActive(viewed);

        // viewed=true - зеленая 
        // viewed=false - белая 
        if (viewed)
        {
            // ColorBlock is a struct, so it is copied, edited and assigned back for the change to
            // take effect.
            ColorBlock colors = InstrButton2.colors;
            colors.normalColor = activeColor;
            InstrButton2.colors = colors;
        }
        else
        {
            ColorBlock colors = InstrButton2.colors;
            colors.normalColor = Color.white;
            InstrButton2.colors = colors;
        }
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
