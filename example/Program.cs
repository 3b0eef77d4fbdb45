// Plays Unity's part for the two apps: builds the scene, then runs frames until Application.Quit.
// Usage: example manager [LOGIN PASSWORD] | example client
using System;
using System.IO;
using System.Threading;
using UnityEngine;

public static class Program
{
    public const string Server = "http://127.0.0.1:8765";

    public static void Main(string[] args)
    {
        bool manager = args[0] == "manager";
        Application.dataPath = Path.Combine(AppContext.BaseDirectory, manager ? "eLabs_Data" : "eLabsClient_Data");
        GameObject scene = manager ? ManagerScene.Build(Server) : ClientScene.Build();
        Application.RunFrame();
        if (manager && args.Length == 3)
        {
            var check = Scene.Find<CheckLoginPasswordClass>(scene);
            check.login.text = args[1];
            check.password.text = args[2];
            check.CheckLoginPassword();
        }
        while (!Application.quitCalled)
        {
            while (!Console.IsInputRedirected && Console.KeyAvailable)
                if (Enum.TryParse(Console.ReadKey(true).Key.ToString(), out KeyCode key)) Input.Press(key);
            Application.RunFrame();
            Thread.Sleep(20);
        }
    }
}
