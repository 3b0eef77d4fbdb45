using UnityEngine;

public class FIXX : MonoBehaviour {

    public GameObject Z;
    public GameObject A;

    // Use this for initialization
    void Start () {
        Debug.Log(Screen.width);
        RectTransform target = Z.transform as RectTransform;
        RectTransform source = A.transform as RectTransform;
        // Copies A's current width onto Z and keeps Z's height; it runs once, so later resizes are
        // not followed.
        target.sizeDelta = new Vector2(source.rect.width, target.sizeDelta.y);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
