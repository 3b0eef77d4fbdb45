using UnityEngine;
using System;
using System.Runtime.InteropServices;
using UnityEngine.UI;

public class ToTrayScript : MonoBehaviour
{
    [DllImport("user32.dll")] static extern bool ShowWindow(IntPtr hwnd, int nCmdShow);
    [DllImport("user32.dll")] static extern IntPtr GetActiveWindow();

    //сворачивает в панель задач (а не в трей!)
    public void Minimize()
    {
        IntPtr wnd = GetActiveWindow();
        // 2 minimizes to the taskbar without activating another window.
        ShowWindow(wnd, 2);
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
