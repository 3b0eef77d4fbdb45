/*
 * Manages a settings panel with three sliders. Start loads saved values from PlayerPrefs, then
 * Change updates the percent labels and colors. Hide saves the values, closes the panel and turns
 * the button back to white, while Show opens the panel and tints the button green. The UI is
 * expected to call Change whenever a slider moves, so the labels follow the values.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsScript : MonoBehaviour
{
    public GameObject MyObject;
    public Slider Slider1;
    public Image Slider1Image;
    public Slider Slider2;
    public Slider Slider3;
    public Image Slider3Image;
    public Text Text1;
    public Text Text2;
    public Text Text3;
    public Button InstrButton2;

    public void Show()
    {
        MyObject.SetActive(true);
        Vector4 activeColor = new Vector4((float)(4.0 / 255), (float)(190.0 / 255), (float)(91.0 / 255), 1.0f);
        ColorBlock colors = InstrButton2.colors;
        colors.normalColor = activeColor;
        InstrButton2.colors = colors;
    }


    public void Change()
    {
        // Casting to int truncates, so a value of 0.756 shows as "75 %".
        Text1.text = ((int)(Slider1.value * 100)).ToString() + " %";
        Text2.text = ((int)(Slider2.value * 100)).ToString() + " %";
        Text3.text = ((int)(Slider3.value * 100)).ToString() + " %";

        Vector4 green = new Vector4(0, (float)(176.0 / 255), (float)(80.0 / 255), 1.0f);
        Vector4 red = new Vector4(1.0f, 0, 0, 1.0f);
        Vector4 gray = new Vector4((float)(124.0 / 255), (float)(124.0 / 255), (float)(124.0 / 255), 1.0f);

        // Only sliders 1 and 3 are checked. At zero both the label and the slider image turn red;
        // any other value gives a green label on a gray image.
        if (Slider1.value == 0)
        {
            Text1.color = red;
            Slider1Image.color = red;
        }
        else
        {
            Text1.color = green;
            Slider1Image.color = gray;
        }

        if (Slider3.value == 0)
        {
            Text3.color = red;
            Slider3Image.color = red;
        }
        else
        {
            Text3.color = green;
            Slider3Image.color = gray;
        }
    }


    public void Hide()
    {
        // The values persist across sessions, and Start reads back VolumeMaster, SpeedMove and
        // VolumeSystem under these same keys.
        PlayerPrefs.SetFloat("VolumeMaster", Slider1.value);
        PlayerPrefs.SetFloat("x", Slider3.value);
        PlayerPrefs.SetFloat("VolumeSystem", Slider3.value);
        PlayerPrefs.SetFloat("SpeedMove", Slider2.value);

        MyObject.SetActive(false);
        ColorBlock colors = InstrButton2.colors;
        colors.normalColor = Color.white;
        InstrButton2.colors = colors;
    }

    // Use this for initialization
    void Start ()
    {
        // A key that was never saved leaves the slider at its inspector value.
        if (PlayerPrefs.HasKey("VolumeMaster"))
        {
            Slider1.value = PlayerPrefs.GetFloat("VolumeMaster");
        }

        if (PlayerPrefs.HasKey("SpeedMove"))
        {
            Slider2.value = PlayerPrefs.GetFloat("SpeedMove");
        }

        if (PlayerPrefs.HasKey("VolumeSystem"))
        {
            Slider3.value = PlayerPrefs.GetFloat("VolumeSystem");
        }

        Change(); //для того, чтобы обновились проценты и цвет
    }

    // Update is called once per frame
    void Update ()
    {

	}
}
