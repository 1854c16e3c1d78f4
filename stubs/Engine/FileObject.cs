// Stand-in for the engine's scan objects (Reason.mpEngine): a file, the cloud's verdict on its hash,
// and each engine's detection.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

namespace Reason.mpEngine
{
    [Serializable]
    public class FileObject
    {
        public string FilePath;
        public string FileName;
        public string MD5;
        public string SHA1;
        public int PID;
        public ScanObject ScanObject;

        public string FileSize = "0";
        public string DisplayPath;
        public string ScanSource = "";
        public string FilePublisher = "";
        public string ServerFileID = "";
        public bool IsTrusted;
        private readonly string serverUrl;

        public FileObject(string path)
        {
            FilePath = path;
            FileName = Path.GetFileName(path);
            DisplayPath = path;
            if (File.Exists(path))
            {
                FileSize = new FileInfo(path).Length.ToString();
            }
        }

        /// <summary>A client of the cloud's file details service at the address given.</summary>
        public FileObject(string serverUrl, string applicationHeader, bool useCache)
        {
            this.serverUrl = serverUrl;
        }

        public string MD5FileHash
        {
            get { return MD5; }
        }

        public string ScanObjectSHA1
        {
            get { return ScanObject == null ? SHA1 : ScanObject.SHA1; }
        }

        public bool IsLowRisk
        {
            get { return ScanObject != null && ScanObject.ScanDetermination == ScanObject.ScanDeterminations.Worrisome; }
        }

        /// <summary>A low-risk file, or one nothing flagged.</summary>
        public bool IsProbablyIgnorable()
        {
            return IsLowRisk || ScanObject == null || ScanObject.ScanDetermination <= ScanObject.ScanDeterminations.Clean;
        }

        public string DefaultSearchURL
        {
            get { return serverUrl + "file/"; }
        }

        public string GetAllProtectSiteLinkFor(string fileId)
        {
            return serverUrl + "file/" + fileId;
        }

        /// <summary>The cloud's report on the file with this MD5 or SHA1 (a fileResult element), with the determination its verdicts give.</summary>
        public XmlDocument GetFileDetailsByHash(string hash)
        {
            return details("file/" + hash);
        }

        /// <summary>Hashes the file and asks the cloud to scan it; the report carries the file's name and hashes.</summary>
        public XmlDocument ScanFile(FileObject file, bool useCache, object options)
        {
            file.SHA1 = file.SHA1 ?? Utilities.FileSystemUtils.fileSHA1(file.FilePath);
            file.MD5 = file.MD5 ?? Utilities.FileSystemUtils.fileMD5(file.FilePath);
            XmlDocument document = details("file/" + file.SHA1 + "?scan=1");
            document.DocumentElement.SetAttribute("name", file.FileName);
            document.DocumentElement.SetAttribute("md5", file.MD5);
            document.DocumentElement.SetAttribute("sha1", file.SHA1);
            file.ServerFileID = file.SHA1;
            return document;
        }

        private static XmlDocument details(string request)
        {
            string answer = APIManager.Request(request, null);
            if (answer == null)
            {
                throw new System.Net.WebException(APIManager.getConnectToAPIErrorMessage(APIManager.canConnectToAPI_Errors.ServerUnreachable));
            }
            XmlDocument document = new XmlDocument();
            document.LoadXml(answer);
            ScanObject verdict = new ScanObject(null);
            verdict.setVerdicts(document.SelectNodes("//detection").Cast<XmlElement>().Select(d => new string[] { "", d.GetAttribute("engine"), d.GetAttribute("engineName"), d.GetAttribute("name"), d.GetAttribute("determination") }));
            document.DocumentElement.SetAttribute("determination", verdict.ScanDetermination.ToString());
            return document;
        }
    }

    [Serializable]
    public class ScanDetection
    {
        public enum Determinations
        {
            UNKNOWN = 0,
            CLEAN,
            LOW_RISK,
            PUP,
            SUSPICIOUS,
            MALWARE
        }

        public string Engine;
        public string EngineName;
        public string DetectionName;
        public Determinations Determination;
    }

    [Serializable]
    public class ScanObject
    {
        /// <summary>Above 0 is a detection, the higher the worse; -1 marks a quarantined file.</summary>
        public enum ScanDeterminations
        {
            Unknown = -3,
            Error = -2,
            Quarantined = -1,
            Clean = 0,
            CLEAN = Clean,
            Worrisome = 1,
            Suspicious = 2,
            Detected = 3
        }

        public string SHA1;
        public bool IsCached;
        public int FalsePositive;
        public ScanDeterminations ScanDetermination = ScanDeterminations.Unknown;
        public List<ScanDetection> ScanDetections = new List<ScanDetection>();

        public bool IsSafe
        {
            get { return ScanDetermination == ScanDeterminations.Clean; }
        }

        /// <summary>Takes the verdict for this hash from the engine's cache, when an earlier cloud answer is kept there.</summary>
        public ScanObject(string sha1)
        {
            SHA1 = sha1;
            string cached = cacheFile(sha1);
            if (sha1 != null && File.Exists(cached))
            {
                IsCached = true;
                setVerdicts(File.ReadAllLines(cached).Select(l => l.Split('\t')));
            }
        }

        private static string cacheFile(string sha1)
        {
            return Path.Combine(Manager.DataFolder, "Cache", (sha1 ?? "").ToLowerInvariant() + ".tsv");
        }

        /// <summary>Keeps the cloud's answer (lines of sha1, engine, engine name, detection, determination) and the overall verdict it gives.</summary>
        internal void setVerdicts(IEnumerable<string[]> verdicts)
        {
            ScanDetections = new List<ScanDetection>();
            ScanDetermination = ScanDeterminations.Clean;
            foreach (string[] fields in verdicts.Where(f => f.Length >= 5))
            {
                ScanDetection detection = new ScanDetection { Engine = fields[1], EngineName = fields[2], DetectionName = fields[3] };
                Enum.TryParse(fields[4], true, out detection.Determination);
                ScanDetections.Add(detection);

                ScanDeterminations overall = detection.Determination == ScanDetection.Determinations.MALWARE ? ScanDeterminations.Detected
                    : detection.Determination >= ScanDetection.Determinations.PUP ? ScanDeterminations.Suspicious
                    : detection.Determination == ScanDetection.Determinations.LOW_RISK ? ScanDeterminations.Worrisome : ScanDeterminations.Clean;
                if (overall > ScanDetermination)
                {
                    ScanDetermination = overall;
                }
            }
        }

        internal void keepInCache(List<string[]> verdicts)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(cacheFile(SHA1)));
            File.WriteAllLines(cacheFile(SHA1), verdicts.Select(f => string.Join("\t", f)));
        }
    }
}
