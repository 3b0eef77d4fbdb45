using UnityEngine;
using UnityEngine.UI;

//навешивать скрипт на кнопку
public class ScrollButtonScript : MonoBehaviour
{
    public Scrollbar bar;

    public void UP()
    {
        // Scrollbar.value is clamped to 0..1, so ten presses cover the whole range and extra
        // presses change nothing.
        bar.value = bar.value + 0.1f;
    }

    public void DOWN()
    {
        bar.value = bar.value - 0.1f;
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
