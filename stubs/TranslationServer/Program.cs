/*
 * Stand-in for the translation server that FormPilihBahasaTerjemahan talks to (it can't be had
 * here). It serves the files of one folder over HTTP: tarajim/list_bahasa.json and
 * tarajim/pilihan/<code>.ayt, as the setup step writes them.
 *   TranslationServer.exe <folder> <prefix, e.g. http://localhost:8085/>
 */
using System;
using System.IO;
using System.Net;

namespace TranslationServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string root = Path.GetFullPath(args[0]);
            var listener = new HttpListener();
            listener.Prefixes.Add(args[1]);
            listener.Start();
            Console.WriteLine($"Serving {root} at {args[1]}");
            while (true)
            {
                var context = listener.GetContext();
                string path = Path.GetFullPath(Path.Combine(root, Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/')));
                if (path.StartsWith(root) && File.Exists(path))
                {
                    byte[] body = File.ReadAllBytes(path);
                    context.Response.ContentLength64 = body.Length;
                    context.Response.OutputStream.Write(body, 0, body.Length);
                }
                else
                    context.Response.StatusCode = 404;
                context.Response.Close();
            }
        }
    }
}
