/*
 * Reads a version number from the server's version.txt and the local StreamingAssets version.txt,
 * and logs both. A missing local file counts as version 0. A download error is only logged, and
 * nothing here acts on the comparison.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using System.IO;
using UnityEngine.UI;

 
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;

public class CheckUpdate : MonoBehaviour
{
    public string server = "https://licensing.example";
     
 

    public  void Start()
    {

        StartCoroutine(Check());


    }

    IEnumerator Check()
    {
        WWW w = new WWW(server + "/downloads/soft/win/version.txt");
        yield return w;
        if (w.error != null)
        {
            Debug.Log("Error get version.txt .. " + w.error);

        }
        else
        {

            int myVersion = 0;

            if (System.IO.File.Exists(Application.streamingAssetsPath + "/version.txt"))
            {

                System.IO.StreamReader reader = new System.IO.StreamReader(Application.streamingAssetsPath + "/version.txt");
                // int.Parse reads only the first line and throws if that line is not a whole
                // number.
                myVersion = int.Parse(reader.ReadLine()); 
                reader.Close();
                Debug.Log("Read version.txt");
            } else
            {
                Debug.Log("No version.txt");
            }

            // The whole response body must be a plain integer; surrounding whitespace is allowed,
            // but any other text makes int.Parse throw.
            int siteVersion =int.Parse(w.text);

            Debug.Log("My version = ");
            Debug.Log(myVersion);


            Debug.Log("Site version = ");
            Debug.Log(siteVersion);



        }

    }




}
