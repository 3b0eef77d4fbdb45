/*
 * Gives each test its own temporary folder holding copies of both apps' StreamingAssets files and
 * a Desktop. It also points HOME at that folder, resets the quit flag and captures console output.
 * Load builds one scene at a time and runs a frame, and Until keeps running frames while
 * asynchronous work finishes. FreePort and StartStandIn supply local server addresses. Responder
 * is an in-process HttpListener that answers licence-manager calls with JSON, logs every call and
 * changes its counts on activate and deactivate. Test parallelism is off because the scene field,
 * HOME, Console output and Application state are shared by the whole process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test gets its own data folders and Desktop, and runs its scene's frames as the example does.
public abstract class Host
{
    /// <summary>
    /// Static, so the scene from an earlier test is destroyed by the next Load even though each
    /// test uses a new Host instance.
    /// </summary>
    static GameObject scene;
    protected string Dir = Directory.CreateTempSubdirectory().FullName;
    protected string Desktop => Dir + "/Desktop";
    protected string Manager => Dir + "/eLabs_Data/StreamingAssets";
    protected string Client => Dir + "/eLabsClient_Data/StreamingAssets";
    protected StringWriter Output = new StringWriter();

    protected Host()
    {
        foreach (string data in new[] { "eLabs_Data", "eLabsClient_Data" })
        {
            Directory.CreateDirectory(Dir + "/" + data + "/StreamingAssets");
            foreach (string file in Directory.GetFiles(AppContext.BaseDirectory + data + "/StreamingAssets"))
                File.Copy(file, Dir + "/" + data + "/StreamingAssets/" + Path.GetFileName(file));
        }
        Directory.CreateDirectory(Desktop);
        // The apps' desktop folder then resolves inside Dir, and the tests look there for saved
        // files such as report.txt and scorm.zip.
        Environment.SetEnvironmentVariable("HOME", Dir);
        Application.quitCalled = false;
        // Captures everything the apps print, including the "OpenURL" lines that stand for opened
        // links.
        Console.SetOut(Output);
    }

    protected void Load(bool manager, string server = null)
    {
        if (scene != null) UnityEngine.Object.DestroyImmediate(scene);
        Application.dataPath = Dir + (manager ? "/eLabs_Data" : "/eLabsClient_Data");
        // Without a server, the manager gets the address of a free port with nothing listening, so
        // its startup requests fail locally.
        scene = manager ? ManagerScene.Build(server ?? "http://127.0.0.1:" + FreePort()) : ClientScene.Build();
        // One frame lets the new scene's startup code run before the test inspects it.
        Application.RunFrame();
    }

    protected static T Find<T>(GameObject root = null) where T : class => Scene.Find<T>(root ?? scene);
    protected static T Find<T>(string name) where T : Component => FindNamed<T>(scene, name);

    /// <summary>
    /// Depth-first, parent before children. Returns the first object with that exact name and a T
    /// component, or null if there is none.
    /// </summary>
    protected static T FindNamed<T>(GameObject root, string name) where T : Component
    {
        if (root.name == name && root.GetComponent<T>() is T found) return found;
        foreach (Transform child in root.transform)
            if (FindNamed<T>(child.gameObject, name) is T t) return t;
        return null;
    }

    protected static void Until(Func<bool> done)
    {
        // At most 1000 frames with 5 ms pauses, about five seconds or more. The final assert turns
        // a timeout into a failed test instead of a hang.
        for (int i = 0; i < 1000 && !done(); i++)
        {
            Application.RunFrame();
            Thread.Sleep(5);
        }
        Assert.True(done());
    }

    public static int FreePort()
    {
        // Binding port 0 lets the OS choose a free port. The port is read and released, so it is
        // free when returned but no longer reserved.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    protected static string StartStandIn(string folder)
    {
        int port = FreePort();
        // LicensingServer.Main never returns, so it runs on a background thread that does not keep
        // the test process alive.
        new Thread(() => LicensingServer.Main(new[] { port.ToString(), folder })) { IsBackground = true }.Start();
        // Polls with TCP connections until the listener accepts one, so callers never race its
        // startup.
        Until(() => { try { new TcpClient("127.0.0.1", port).Dispose(); return true; } catch (SocketException) { return false; } });
        return "http://127.0.0.1:" + port;
    }
}

// An accepting licence server, for the jobs behind the login: one licence, "Physics".
public class Responder
{
    /// <summary>
    /// Fields are set before the fields that read them. Tests change Lms, Version, Installed and
    /// Total before logging in to shape the replies.
    /// </summary>
    public string Url = "http://127.0.0.1:" + Host.FreePort();
    public string Lms = "false", Version = "2", LmsHost;
    public int Installed, Total = 2;
    /// <summary>
    /// One entry per request, made of "action/do" followed by the form body, for example
    /// "license/activate token=KEY&amp;product=7&amp;mac=…".
    /// </summary>
    public List<string> Calls = new List<string>();
    HttpListener listener = new HttpListener();

    public Responder()
    {
        listener.Prefixes.Add(Url + "/");
        listener.Start();
        Task.Run(Serve);
    }

    async Task Serve()
    {
        while (true)
        {
            var context = await listener.GetContextAsync();
            var query = context.Request.QueryString;
            string form = new StreamReader(context.Request.InputStream).ReadToEnd();
            string path = context.Request.Url.AbsolutePath, call = query["action"] + "/" + query["do"];
            Calls.Add(call + " " + form);
            // Paths other than /licensemanager/ echo "package <path>", so a download of /scorm.zip
            // saves "package /scorm.zip". license/view lists one licence, product 7, whose image,
            // SCORM and xAPI links point back at this server.
            byte[] body = Encoding.UTF8.GetBytes(path != "/licensemanager/" ? "package " + path : call switch
            {
                "auth/getkey" => "{\"status\":\"ok\",\"data\":[\"Org\",\"KEY\",\"" + Lms + "\"]}",
                "license/view" => "{\"status\":\"ok\",\"data\":[{\"product_id\":\"7\",\"total\":\"" + Total + "\",\"installed\":\"" + Installed
                    + "\",\"name\":\"Physics\",\"version\":\"" + Version + "\",\"description\":\"Electricity\",\"image\":\"" + Url
                    + "/image.png\",\"scorm\":\"" + Url + "/scorm.zip\",\"xapi\":\"" + Url + "/xapi.zip\"}]}",
                _ => "{\"status\":\"ok\"}"
            });
            // An activation takes a seat and replies with the course zip, and a deactivation frees
            // one. lms/activate records the host decoded from the form text after "host=".
            if (call == "license/activate") { Installed++; body = Course(); }
            if (call == "license/deactivate") Installed--;
            if (call == "lms/activate") LmsHost = WebUtility.UrlDecode(form.Split("host=")[1]);
            // Any .txt path answers 404.
            if (path.EndsWith(".txt")) context.Response.StatusCode = 404;
            if (path == "/image.png") body = Convert.FromBase64String(
                "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg==");
            await context.Response.OutputStream.WriteAsync(body);
            context.Response.Close();
        }
    }

    /// <summary>
    /// Builds the zip in memory. Physics/0.ID carries Version as its second line, which the update
    /// test compares, plus one lab file.
    /// </summary>
    byte[] Course()
    {
        var stream = new MemoryStream();
        using (var zip = new ZipArchive(stream, ZipArchiveMode.Create))
            foreach (var (name, text) in new[] { ("Physics/0.ID", "Physics\n" + Version + "\n"), ("Physics/1.ID", "Ohm law\nrun.sh\n-ohm\nlicence\n") })
                using (var writer = new StreamWriter(zip.CreateEntry(name).Open()))
                    writer.Write(text);
        return stream.ToArray();
    }
}
