// Small working replacement of the NanoTechnologies library, the maker's own, which no registry
// serves: typed error messages, the language files, the resource cache and the release updater.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;

namespace NanoTechnologies.Tools.Extensions
{
    public static class ExceptionExtensions
    {
        public static string TypedMessage(this Exception exc) =>
            "Error [" + exc.GetType().FullName + "]:\r\n" + exc.Message;
    }
}

namespace NanoTechnologies.Localization
{
    public delegate void LanguageChangedEventHandler(Language language);

    /// <summary>The texts of one language file, Languages/LABEL.xml beside the add-in.</summary>
    public class Language
    {
        private readonly Dictionary<string, string> texts = new Dictionary<string, string>();

        public Language(string label)
        {
            Label = label;
            var doc = new XmlDocument { XmlResolver = null };
            // CodeBase, not Location: a host may run the add-in from a shadow copy.
            string folder = Path.GetDirectoryName(new Uri(typeof(Language).Assembly.CodeBase).LocalPath);
            doc.Load(Path.Combine(folder, "Languages", label + ".xml"));
            foreach (XmlElement text in doc.DocumentElement.ChildNodes.OfType<XmlElement>())
                texts[text.GetAttribute("Key")] = text.InnerText;
        }

        public string Label { get; }
        public string this[string key] => texts[key];
    }

    public static class Languages
    {
        public static Language Current { get; private set; } = new Language("EN");
        public static event LanguageChangedEventHandler LanguageChanged;

        public static void Appoint(string label)
        {
            Current = new Language(label);
            LanguageChanged?.Invoke(Current);
        }
    }
}

namespace NanoTechnologies.Resources
{
    /// <summary>Files by category: "$default" is the cache folder, any other a sub-folder of it.</summary>
    public static class ResourceManager
    {
        public static string CacheDirectory { get; set; }

        private static string PathOf(string name, string category) =>
            Path.Combine(category == "$default" ? CacheDirectory : Path.Combine(CacheDirectory, category), name);

        public static string FetchResource(string name, string category)
        {
            string path = PathOf(name, category);
            if (!File.Exists(path)) throw new FileNotFoundException($"Resource '{name}' not found in '{category}'.", path);
            return path;
        }

        public static void ImportResource(string file, bool overwrite, string category)
        {
            string path = PathOf(Path.GetFileName(file), category);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.Copy(file, path, overwrite);
        }

        public static void RemoveResource(string name, string category) => File.Delete(FetchResource(name, category));
    }
}

namespace NanoTechnologies.GithubUpdater
{
    /// <summary>Releases come from a folder: GHUPDATER_ROOT/owner/repo/branch/product holds VERSION and the files.</summary>
    public static class GHUpdater
    {
        private static string release;

        public static Task Connect(string owner, string repo, string product, string branch) => Task.Run(() =>
        {
            string root = Environment.GetEnvironmentVariable("GHUPDATER_ROOT");
            string folder = Path.Combine(root ?? "", owner, repo, branch, product);
            if (string.IsNullOrEmpty(root) || !Directory.Exists(folder))
                throw new DirectoryNotFoundException($"Release folder '{folder}' not found.");
            release = folder;
        });

        public static Task<bool> CheckForUpdates(string version) => Task.Run(() =>
        {
            int[] latest = Numbers(File.ReadAllText(Path.Combine(release, "VERSION"))), installed = Numbers(version);
            for (int i = 0; i < Math.Max(latest.Length, installed.Length); i++)
            {
                int a = i < latest.Length ? latest[i] : 0, b = i < installed.Length ? installed[i] : 0;
                if (a != b) return a > b;
            }
            return false;
        });

        public static Task Update(string folder) => Task.Run(() =>
        {
            Directory.CreateDirectory(folder);
            foreach (string file in Directory.GetFiles(release))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)), true);
        });

        private static int[] Numbers(string version) =>
            version.Trim().TrimStart('v', 'V').Split('.').Select(int.Parse).ToArray();
    }
}
