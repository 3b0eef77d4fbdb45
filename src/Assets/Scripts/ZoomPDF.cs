using UnityEngine;

public class ZoomPDF : MonoBehaviour
{
    public GameObject MyObject1;
    public GameObject MyObject2;
    public GameObject scroller;

    public void Zoom(float i)
    {
        foreach (Transform Child in MyObject2.transform as RectTransform)
        {
            //увеличиваем ширину листа
            RectTransform Transform = Child.transform as RectTransform;
            Transform.sizeDelta = new Vector2(Transform.sizeDelta.x * i, Transform.sizeDelta.y * i);
        }
    }

    public void ZoomIN()
    {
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
