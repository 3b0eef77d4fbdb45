using UnityEngine;

public class KursExpandScript : MonoBehaviour
{

    public GameObject A;
    public GameObject B;
    public GameObject C;
    public GameObject kurs;
    public GameObject image;
    public GameObject image2;
    public int n;
    private bool expand;

    public void Expand()
    {
        expand = !expand;
        float xxx = 81;
        if (expand == true)
        {
            xxx = 81 + 58 * (n - 1);
        }

        RectTransform AA = A.transform as RectTransform;
        kurs.GetComponent<RectTransform>().sizeDelta = new Vector2(AA.rect.width - 30, xxx);

        image.SetActive(expand);
        image2.SetActive(!expand);
        C.SetActive(!expand);
    }

    // Use this for initialization
    void Start ()
    {
        expand = false;
        float xxx = 81;

        RectTransform AA = A.transform as RectTransform;
        kurs.GetComponent<RectTransform>().sizeDelta = new Vector2(AA.rect.width - 30, xxx);
        B.GetComponent<RectTransform>().sizeDelta = new Vector2(AA.rect.width - 30, xxx);

    }
	
	// Update is called once per frame
	void Update ()
    {
	}
}
