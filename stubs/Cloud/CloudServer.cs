// Stand-in for the cloud service the engine talks to: a small HTTP server on this machine. It answers
// the connection check, looks hashes up in hashes.tsv (shipped beside it), keeps what the programs
// submit in its data folder, hands out a token, and serves the latest version and its update file.
// Start: mono ixraRa.Stubs.exe [address] [data folder]; the address defaults to the "CloudServer"
// setting, the data folder to CloudData beside the executable.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace Stubs.Cloud
{
    public class CloudServer
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string dataFolder;
        private readonly string[][] hashes;

        public CloudServer(string address, string dataFolder)
        {
            this.dataFolder = dataFolder;
            Directory.CreateDirectory(dataFolder);
            listener.Prefixes.Add(address.EndsWith("/") ? address : address + "/");
            hashes = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Cloud", "hashes.tsv"))
                .Where(l => l.Length > 0 && !l.StartsWith("#")).Select(l => l.Split('\t')).ToArray();
        }

        public static void Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : Reason.mpEngine.Manager.Setting("CloudServer", "http://localhost:8190/");
            CloudServer server = new CloudServer(address, args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CloudData"));
            server.Start();
            Console.WriteLine("Cloud stand-in listening at " + address);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    try
                    {
                        HttpListenerContext context = listener.GetContext();
                        ThreadPool.QueueUserWorkItem(_ => answer(context));
                    }
                    catch
                    {
                    }
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void answer(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath.Trim('/');
            bool scan = context.Request.QueryString["scan"] == "1";
            string body;
            using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }

            byte[] reply;
            try
            {
                reply = path == "update" ? File.ReadAllBytes(Path.Combine(dataFolder, release()[1])) : Encoding.UTF8.GetBytes(text(path, body, scan) ?? "");
            }
            catch (Exception ex)
            {
                context.Response.StatusCode = 500;
                reply = Encoding.UTF8.GetBytes(ex.Message);
            }
            context.Response.ContentLength64 = reply.Length;
            context.Response.OutputStream.Write(reply, 0, reply.Length);
            context.Response.Close();
        }

        /// <summary>The latest release: the version and the update file's name, the lines of version.txt in the data folder; none when it is missing.</summary>
        private string[] release()
        {
            string file = Path.Combine(dataFolder, "version.txt");
            return File.Exists(file) ? File.ReadAllLines(file) : new string[] { "", "" };
        }

        /// <summary>The known rows (sha1, md5, engine, engine name, detection, determination) of a SHA1 or MD5.</summary>
        private IEnumerable<string[]> rows(string hash)
        {
            hash = hash.Trim().ToLowerInvariant();
            return hashes.Where(f => f[0] == hash || f[1] == hash);
        }

        private string text(string path, string body, bool scan)
        {
            if (path == "ping")
            {
                return "OK";
            }
            if (path == "lookup")
            {
                return string.Join("\n", body.Split('\n').SelectMany(h => rows(h)).Select(f => string.Join("\t", f[0], f[2], f[3], f[4], f[5])));
            }
            if (path.StartsWith("file/"))
            {
                // The details of one file: complete="true" for a scan, "" for a lookup of a known hash.
                XElement result = new XElement("fileResult", new XAttribute("complete", scan ? "true" : ""), new XAttribute("hash", path.Substring(5)));
                foreach (string[] f in rows(path.Substring(5)))
                {
                    result.SetAttributeValue("sha1", f[0]);
                    result.SetAttributeValue("md5", f[1]);
                    result.Add(new XElement("detection", new XAttribute("engine", f[2]), new XAttribute("engineName", f[3]), new XAttribute("name", f[4]), new XAttribute("determination", f[5])));
                }
                return result.ToString();
            }
            if (path.StartsWith("submit/"))
            {
                string folder = Path.Combine(dataFolder, "submissions");
                Directory.CreateDirectory(folder);
                File.WriteAllText(Path.Combine(folder, path.Substring(7) + "_" + DateTime.Now.Ticks + ".txt"), body);
                return "OK";
            }
            if (path == "token")
            {
                return Guid.NewGuid().ToString("N");
            }
            if (path == "version")
            {
                return release()[0];
            }
            throw new InvalidOperationException("Unknown request: " + path);
        }
    }
}
