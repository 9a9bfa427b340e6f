/*
 * Loads help tooltips for each language from subfolders of the site's HelpTooltip folder and looks
 * them up by the current UI language. LoadFile must run before HasText or GetText, because both
 * read the shared static dictionary that LoadFile fills. Each subfolder's name becomes a language
 * key, and all XML files in that subfolder are merged into one HelpTooltips. SaveData serializes a
 * fixed one-entry set to Register.xml in the root folder itself, which LoadFile does not scan.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Web.Hosting;
using System.Xml.Serialization;

namespace Requestor.Application.Core.XmlHelp
{
    public static class HelpTooltipManager
    {
        private static Dictionary<string, HelpTooltips> data;
        private static string folderPath = HostingEnvironment.MapPath("~/HelpTooltip");

        public static void LoadFile()
        {
            // Each call replaces any earlier load; if the folder is missing, the dictionary stays
            // empty and HasText returns false.
            data = new Dictionary<string, HelpTooltips>();
            if (Directory.Exists(folderPath))
            {
                foreach (var d in Directory.GetDirectories(folderPath))
                {
                    HelpTooltips help = new HelpTooltips();
                    foreach (var f in Directory.GetFiles(d, "*.xml"))
                    {
                        if (help.TooltipsSer == null)
                        {
                            help.TooltipsSer = new List<HelpTooltip>();
                        }
                        // The Tooltips getter builds a dictionary from this file's list, so a file
                        // that repeats a key throws here.
                        var newdata = HelpManagerBase.GetFiles<HelpTooltips>(f).Tooltips;
                        foreach (var pair in newdata)
                        {
                            help.TooltipsSer.Add(new HelpTooltip
                            {
                                Key = pair.Key,
                                Value = pair.Value
                            });
                        }
                    }

                    // The folder name is the lookup key, so a folder named cs serves threads whose
                    // UI language is Czech.
                    data.Add(Path.GetFileName(d), help);
                }
            }
        }

        public static bool HasText(string id)
        {
            string ct = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;
            return data.ContainsKey(ct) && data[ct].Tooltips.ContainsKey(id);
        }

        public static string GetText(string id)
        {
            string ct = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;
            // Throws if the language or the id is missing, so callers check HasText first.
            return data[ct].Tooltips[id];
        }
        
        public static void SaveData()
        {
            HelpTooltips tooltips = new HelpTooltips();
            tooltips.Tooltips = new Dictionary<string, string>()
            {
                {"RegisterAdmin_FirstName", "Nápověda pro jméno"}
            };
            
            XmlSerializer serializer = new XmlSerializer(typeof(HelpTooltips));
            var ms = new MemoryStream();
            // Serializing into memory first means a serialization error happens before
            // FileMode.Create truncates the target file.
            serializer.Serialize(ms, tooltips);

            try
            {
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }

                using (FileStream file =
                    new FileStream(Path.Combine(folderPath, "Register.xml"), FileMode.Create, FileAccess.Write,
                        FileShare.None))
                {
                    lock (file)
                    {
                        using (BinaryWriter writer = new BinaryWriter(file))
                        {
                            writer.Write(ms.ToArray());
                        }
                    }
                }
            }
            finally
            {
                ms.Close();
            }
        }
    }
}
