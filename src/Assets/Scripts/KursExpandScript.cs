/*
 * Toggles a course entry between a collapsed height of 81 and an expanded height that grows by 58
 * for each item beyond the first. The width always stays 30 less than container A. Each toggle
 * also swaps which of the two images is visible and hides object C while expanded.
 */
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
    /// <summary>
    /// False means collapsed, and each Expand call flips it before the height is chosen.
    /// </summary>
    private bool expand;

    public void Expand()
    {
        expand = !expand;
        float height = 81;
        if (expand == true)
        {
            // For n = 3 this gives 81 + 58 * 2 = 197, while n = 1 gives 81, the same as collapsed.
            height = 81 + 58 * (n - 1);
        }

        RectTransform container = A.transform as RectTransform;
        kurs.GetComponent<RectTransform>().sizeDelta = new Vector2(container.rect.width - 30, height);

        image.SetActive(expand);
        image2.SetActive(!expand);
        C.SetActive(!expand);
    }

    // Use this for initialization
    void Start ()
    {
        expand = false;
        float height = 81;

        RectTransform container = A.transform as RectTransform;
        kurs.GetComponent<RectTransform>().sizeDelta = new Vector2(container.rect.width - 30, height);
        // Start sets both kurs and B to the collapsed size, but Expand only resizes kurs.
        B.GetComponent<RectTransform>().sizeDelta = new Vector2(container.rect.width - 30, height);

    }
	
	// Update is called once per frame
	void Update ()
    {
	}
}
