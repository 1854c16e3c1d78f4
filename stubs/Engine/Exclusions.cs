// Stand-in for the engine's exclusions (Reason.mpEngine.Exclusions): one excluded path a line in
// exclusions.txt in the engine's data folder.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Reason.mpEngine
{
    public static class Exclusions
    {
        private static string file
        {
            get { return Path.Combine(Manager.DataFolder, "exclusions.txt"); }
        }

        public static List<string> getExclusions()
        {
            return File.Exists(file) ? File.ReadAllLines(file).Where(l => l.Trim().Length > 0).ToList() : new List<string>();
        }

        public static bool addExclusion(string path)
        {
            List<string> exclusions = getExclusions();
            if (!exclusions.Contains(path))
            {
                exclusions.Add(path);
                File.WriteAllLines(file, exclusions);
            }
            return true;
        }

        public static bool removeExclusion(string path)
        {
            List<string> exclusions = getExclusions();
            bool removed = exclusions.Remove(path);
            File.WriteAllLines(file, exclusions);
            return removed;
        }
    }
}
