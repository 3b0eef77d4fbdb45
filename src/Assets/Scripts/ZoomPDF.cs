using UnityEngine;

public class ZoomPDF : MonoBehaviour
{
    public GameObject MyObject1;
    public GameObject MyObject2;
    public GameObject scroller;

    public void Zoom(float i)
    {
        // Only direct children are scaled; nested objects follow only through their own layout.
        foreach (Transform child in MyObject2.transform)
        {
            //увеличиваем ширину листа
            RectTransform rect = child as RectTransform;
            // Both dimensions scale by the same factor, so the aspect ratio is kept.
            rect.sizeDelta = new Vector2(rect.sizeDelta.x * i, rect.sizeDelta.y * i);
        }
    }

    public void ZoomIN()
    {
        // The factors are not inverses: 1.1 then 0.9 gives 0.99, so the sizes drift over repeated
        // use.
        Zoom(0.9f);
    }

    public void ZoomOUT()
    {
        Zoom(1.1f);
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
