/*
 * Shows a panel that names a lab, and stores the executable and arguments handed over by
 * LabListElementClass. startExe minimizes the app window, leaves full screen and starts the
 * process through the shell. It then blocks until the process exits, restores full screen and the
 * window, and closes the panel. If the launch throws, the exception is logged and the window and
 * full screen are still restored.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using UnityEngine.UI;
using System.Diagnostics;
using Debug = UnityEngine.Debug;
using System;

public class StartLabPanelScript : MonoBehaviour
{
    public GameObject MyObject;
    public Text LabText;
    private string exe;
    private string parametr;

    [DllImport("user32.dll")] static extern bool ShowWindow(IntPtr hwnd, int nCmdShow);
    [DllImport("user32.dll")] static extern IntPtr GetActiveWindow();

    public void SetLabName(string name)
    {
        // Wraps the name in guillemets, so "Optics" becomes «Optics».
        LabText.text = "«" + name + "»";
    }

    public void SetLabExe(string name, string par)
    {
        exe = name;
        parametr = par;
        Debug.Log("exe=" + exe + "!");
    }

    public void startExe()
    {
        // запуск лабы
        IntPtr wnd = GetActiveWindow();
        ShowWindow(wnd, 6); // свернули

        try
        {
            Screen.fullScreen = false;
            ProcessStartInfo startInfo = new ProcessStartInfo();
            // With shell execute, the stored name can be a document or a path that the shell
            // resolves, not only a program.
            startInfo.UseShellExecute = true;
            startInfo.FileName = exe;
            startInfo.Arguments = parametr;
            Process process = new Process()
            {
                StartInfo = startInfo
            };
           process.Start();
            // WaitForExit blocks Unity's main thread, so the app neither updates nor renders until
            // the lab closes.
            process.WaitForExit();

            Screen.fullScreen = true;
            ShowWindow(wnd, 5);
            ShowWindow(wnd, 9);

            Close();
            Debug.Log(Application.dataPath);
        }
        catch (Exception E)
        {
            Debug.Log(E);
            // не запустилось
        }
        // These lines run after both success and failure, so after a successful run the window is
        // restored a second time.
        ShowWindow(wnd, 5);
        ShowWindow(wnd, 9);
        Screen.fullScreen = true;
    }

    public void Show()
    {
        MyObject.SetActive(true);
    }

    public void Close()
    {
        MyObject.SetActive(false);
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
