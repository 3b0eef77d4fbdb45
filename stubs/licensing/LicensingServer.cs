// Stand-in for the vendor's licence server, which can't be reached here. It listens on 127.0.0.1,
// refuses every /licensemanager/ request (the licence check stays in force) and serves any other
// path as a file from the folder it is given.
// Usage: licensing PORT FOLDER
using System;
using System.IO;
using System.Net;
using System.Text;

public static class LicensingServer
{
    public static void Main(string[] args)
    {
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
        listener.Start();
        Console.WriteLine("licensing stand-in on http://127.0.0.1:" + args[0] + "/, files from " + args[1]);
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            string path = context.Request.Url.AbsolutePath;
            string file = Path.Combine(args[1], path.TrimStart('/'));
            byte[] body = null;
            if (path.StartsWith("/licensemanager/"))
                body = Encoding.UTF8.GetBytes("{\"status\":\"error\",\"data\":\"false\"}");
            else if (File.Exists(file))
                body = File.ReadAllBytes(file);
            else
                context.Response.StatusCode = 404;
            if (body != null) context.Response.OutputStream.Write(body);
            context.Response.Close();
        }
    }
}
