using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class AboutScript2 : MonoBehaviour
{
    public GameObject MyObject;

   public Button InstrButton2;

    // Start is called before the first frame update
    void Start()
    {
    
    }

    // Update is called once per frame
    void Update()
    {
   
    }

    public void Show()
    {
        MyObject.SetActive(true);
        Vector4 activeColor = new Vector4(0.015686275f, 0.74509805f, 0.35686275f, 1f);
        ColorBlock colors = InstrButton2.colors;
        colors.normalColor = activeColor;
        InstrButton2.colors = colors;
    }

    public void Hide()
    {
        MyObject.SetActive(false);
        ColorBlock colors = InstrButton2.colors;
        colors.normalColor = Color.white;
        InstrButton2.colors = colors;
        
    }
}
