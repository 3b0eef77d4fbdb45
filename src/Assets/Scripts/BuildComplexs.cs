/*
 * Shows one course's details in shared text fields and gives its two download components their
 * file names. It then clones a template under a parent object and loads the clone's picture from a
 * URL in a coroutine. Every BUILD call overwrites the shared fields, so they hold the latest
 * course. Clones are tracked in a list that CLEAR destroys and empties, and Start must create that
 * list before BUILD or CLEAR run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using System.IO;

public class BuildComplexs : MonoBehaviour
{
    public GameObject PAPA, ETALON;

    public Text KursName, TextDiscription, LicenseCount, LMSname;
    public Image img;

    public DownloadScormTincan _scorm, _xapi;

    List<GameObject> KURSS;
    // Start is called before the first frame update
    void Start()
    {
        KURSS=new List<GameObject> ();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void BUILD(string imagename,string kursname, string discr,string count, string lms,string scormfile, string xapifile)
    {
        Debug.Log("BUILD");


        Debug.Log(imagename);

        KursName.text = kursname;

        TextDiscription.text = discr;
        LicenseCount.text = count;
        LMSname.text = lms;

        _scorm.filenameForDownload = scormfile;
        _xapi.filenameForDownload = xapifile;


        GameObject kurs = Instantiate(ETALON);

        
        kurs.transform.parent = PAPA.transform;
        KURSS.Add(kurs);
        kurs.SetActive(true);


        // The picture is found by the name ImageImage under the clone's first child's first child.
        StartCoroutine(LoadImage(imagename, kurs.transform.GetChild(0).GetChild(0).Find("ImageImage").gameObject.GetComponent<Image>()));
      
       

        KursName.text = "";
    }

    IEnumerator LoadImage(string url, Image _img)
    {
        using (WWW www = new WWW(url))
        {
            yield return www;
            _img.sprite = Sprite.Create(www.texture, new Rect(0f, 0f, www.texture.width, www.texture.height), new Vector2(0f, 0f));
        }
    }


    public void CLEAR()
    {
        while(KURSS.Count > 0)
        {
            DestroyImmediate(KURSS[0]);
            KURSS.RemoveAt(0);
        }
        KURSS.Clear();
    }


    public void ACTIVATE()
    {
    }
}
