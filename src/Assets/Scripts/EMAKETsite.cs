/*
 * Opens the vendor site in the default browser, then shows and restores the application window
 * that was active before the call, using Win32 ShowWindow.
 */
using UnityEngine;
using System;
using System.Runtime.InteropServices;
using UnityEngine.UI;

public class EMAKETsite : MonoBehaviour
{
    [DllImport("user32.dll")] static extern bool ShowWindow(IntPtr hwnd, int nCmdShow);
    [DllImport("user32.dll")] static extern IntPtr GetActiveWindow();

    public void Show()
    {
        IntPtr wnd = GetActiveWindow();
        Application.OpenURL("https://labs-vendor.example/");
        // Win32 command 5 shows the window, and 9 restores it if it is minimized.
        ShowWindow(wnd, 5);
        ShowWindow(wnd, 9);
    }




    //  =============================================================================
    // Use this for initialization
    void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
	}

}
