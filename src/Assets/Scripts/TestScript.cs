/*
 * Start reads the first two lines of activation.txt from StreamingAssets into two text fields. The
 * Start2 coroutine posts login fields to a license server and waits for the reply. It then parses
 * the reply as LoginData JSON and logs either its status or the request error. QueryData and
 * LicensesData are further serializable shapes for JsonUtility.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityEngine.UI;
using System.IO;



public class TestScript : MonoBehaviour
{
    public Text text1;
    public Text text2;

    /// <summary>
    /// JsonUtility fills these public fields by matching JSON key names, and keys that are absent
    /// stay at their defaults.
    /// </summary>
    [Serializable]
    public class LoginData
    {
        public string status;
        public string data;
    }
    [Serializable]
    public class QueryData
    {
        public bool status;
        public string errors;
        public string data;
    }
    [Serializable]
    public class LicensesData
    {
        public int id;
        public string name;
        public string category;
        public int product_id;
        public int customer_id;
        public int total;
        public int installed;
    }

    //=============================================================================
    // Update is called once per frame
    void Update ()
    {
	}

    //=============================================================================
    // Use this for initialization
    void Start ()
    {
        // A missing file throws here, and ReadLine returns null past the end of the file, so a
        // file with one line leaves text2 null.
        StreamReader reader = new StreamReader(Application.streamingAssetsPath + "/activation.txt");
        string date = reader.ReadLine();
        string code = reader.ReadLine();
        text1.text = date;
        text2.text = code;
        reader.Close();
    }

   IEnumerator Start2()
   {
        Debug.Log("Start");
        string url = "https://labs-vendor.example/licensemanager/?action=auth&do=getkey";
        WWWForm form = new WWWForm();
        form.AddField("login", "admin");
        form.AddField("password", "<PASSWORD>");

        WWW Query = new WWW(url, form);
        Debug.Log("Start3");
        // Yielding the WWW object suspends the coroutine until the request completes.
        yield return Query;
        Debug.Log("Start4");

        // error is null only on success, and the body is parsed only in that case.
        if (Query.error != null)
        {
            Debug.Log("Query failed " + Query.error);
        }
        else
        {
            Debug.Log("Login loaded.");
            LoginData JSONResult = JsonUtility.FromJson<LoginData>(Query.text);
            Debug.Log(JSONResult.status);
        }
        Debug.Log("Start5");
        // Disposing releases the request once its text has been read.
        Query.Dispose();
    }
}
