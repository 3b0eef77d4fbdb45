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

        System.IO.StreamWriter objNewFile = System.IO.File.CreateText(folderPath + "/report.txt");

        objNewFile.WriteLine(ORG.text);
        objNewFile.WriteLine(DATA.text);
        objNewFile.WriteLine(t1.text);
        objNewFile.WriteLine(t2.text);
        objNewFile.WriteLine(toFile);
        objNewFile.Close();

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
