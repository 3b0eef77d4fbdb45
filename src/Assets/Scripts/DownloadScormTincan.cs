using UnityEngine;



public class DownloadScormTincan : MonoBehaviour
{
    public string filenameForDownload;
    public string filenameForSave;
    public DownloadScormTincanDialog dialog;

  /// <summary>
  /// Copies both names into the dialog before showing it, because the dialog's Begin reads them
  /// from its own fields.
  /// </summary>
  public void SHOW()
  {
      dialog.filenameForDownload = filenameForDownload;
      dialog.filenameForSave = filenameForSave;
      dialog.Show();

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
