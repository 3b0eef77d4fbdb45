/*
 * Shows a dialog with two messages from SHOW, and when OK is pressed writes the ORG, DATA and both
 * message texts plus the string passed to SHOW as lines of report.txt on the desktop, then hides
 * the dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using System;

public class ErrorShow : MonoBehaviour
{
    public Text t1;
    public Text t2;
    public GameObject dialog;
    public Text ORG;
    public Text DATA;
    string toFile;
    public void SHOW(string a, string b, string tofile)
    {
        t1.text = a;
        t2.text = b;
        toFile = tofile;
        dialog.SetActive(true);

    }
    public void OK()
    {
        string folderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);

        // CreateText overwrites any existing report.txt, so only the latest report is kept.
        System.IO.StreamWriter writer = System.IO.File.CreateText(folderPath + "/report.txt");

        writer.WriteLine(ORG.text);
        writer.WriteLine(DATA.text);
        writer.WriteLine(t1.text);
        writer.WriteLine(t2.text);
        writer.WriteLine(toFile);
        writer.Close();

        dialog.SetActive(false);
    }
    // Use this for initialization
    void Start()
    {
        toFile = "";
    }

    // Update is called once per frame
    void Update()
    {

    }
}
