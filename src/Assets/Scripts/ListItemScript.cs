using UnityEngine;
using UnityEngine.UI;

public class ListItemScript : MonoBehaviour
{
    public Text t;

    public void _OnMouseEnter()
    {
        // Placeholder text swapped on hover enter and exit.
        t.text = "dfsdf";
    }

    public void _OnMouseExit()
    {
        t.text = "23424234";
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
