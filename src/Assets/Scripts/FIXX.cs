using UnityEngine;

public class FIXX : MonoBehaviour {

    public GameObject Z;
    public GameObject A;

    // Use this for initialization
    void Start () {
        Debug.Log(Screen.width);
        RectTransform ZZ = Z.transform as RectTransform;
        RectTransform AA = A.transform as RectTransform;
        ZZ.sizeDelta = new Vector2(AA.rect.width, ZZ.sizeDelta.y);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
