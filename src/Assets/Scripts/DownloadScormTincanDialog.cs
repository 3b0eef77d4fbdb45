using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;



public class DownloadScormTincanDialog : MonoBehaviour
{
    public string filenameForDownload;
    public string filenameForSave;

    public GameObject Panel0;
    public GameObject Panel1;
    public GameObject Panel2;
    public GameObject Panel3;

    public Text t3;
    public Text PROCENTTEXT;
    public Transform rot;
    private float t;
    public ErrorShow errorpanel;

    // =============================================================================
    public void Show()
    {
        Panel0.SetActive(true);
        Panel1.SetActive(true);
    }
   /// <summary>
   /// Deactivates all four panels, whatever step the dialog is on.
   /// </summary>
   public void Hide()
    {
        Panel0.SetActive(false);
        Panel1.SetActive(false);
        Panel2.SetActive(false);
        Panel3.SetActive(false);

    }
   public void Begin()
   {
       Panel1.SetActive(false);
       Panel2.SetActive(true);

       // The URL and name are passed in, but the write step reads filenameForSave from the field.
       StartCoroutine(LoadZIP(filenameForDownload, filenameForSave));
   }
   // =============================================================================
   IEnumerator LoadZIP(string url, string filename)
   {

       Debug.Log("start download");
       WWW Query = new WWW(url);


       while (!Query.isDone)
       {
           // progress runs from 0 to 1, so 0.456 truncates to 45 and displays as "45%".
           int procents = (int)(Query.progress * 100);
           PROCENTTEXT.text = procents.ToString("N0") + "%";
           Debug.Log("download: " + Query.progress.ToString());
           
           t += Time.deltaTime;
           // Turns the spinner clockwise at 100 degrees per second, scaled by frame time.
           rot.Rotate(Vector3.forward * (-Time.deltaTime * 100));
           // Yields one frame so the text and spinner redraw between checks.
           yield return null;
       }


       // A non-null error means the download failed, and the same fixed timeout message is shown
       // for any error.
       if (Query.error != null)
       {
           Debug.Log("download Query failed " + Query.error);

           errorpanel.SHOW(
           "Связь с сервером.",
           "Превышено время ожидания данных с сайта, повторите попытку позже.",
           "Превышено время ожидания данных с сайта (private IEnumerator LoadZIP)."
           );
           Hide();
           yield break;
       }



       // The path is the desktop folder joined with "/" and the save name, and WriteAllBytes
       // replaces any file already there.
       if (Query.isDone)
       {
           Debug.Log("download done.");
           System.IO.File.WriteAllBytes(Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "/" + filenameForSave, Query.bytes);
           Debug.Log("File.WriteAllBytes ok.");
           Panel2.SetActive(false);
           Panel3.SetActive(true);
           t3.text = "Файл сохранен как " + filenameForSave + " на рабочем столе.";
       }
   }
   // =============================================================================






    // Use this for initialization
	void Start ()
    {
        t = 0;
	}
	
	// Update is called once per frame
	void Update ()
    {
	}
}
