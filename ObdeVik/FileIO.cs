/*
 * Central helpers for application paths, file reading and writing, temporary files and the common
 * file dialogs. All paths under the store folder are built from PATH_STORE, which sits below the
 * user's application data folder and is named after the assembly. WriteTemp records each file it
 * creates in tempFiles, and DeleteTemporaryToolFiles removes them. SaveDialog records the path it
 * wrote to in FILEPATH_LASTFILE.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace ObdeVik
{
    /// <summary>
    /// Paths of the application and the file and dialog helpers every part uses. The store folder
    /// holds settings.db, the data databases and the shipped files copied there on start.
    /// </summary>
    public static class FileIO
    {
        private static readonly Assembly APP = typeof(FileIO).Assembly;
        /// <summary>
        /// Paths made by WriteTemp that still need to be deleted. The list is shared by the whole
        /// process.
        /// </summary>
        private static readonly List<string> tempFiles = new List<string>();

        public static string APP_NAME { get { return APP.GetName().Name; } }
        public static string APP_ATTRIBUTE_TITLE { get { return APP.GetCustomAttribute<AssemblyTitleAttribute>()?.Title ?? APP_NAME; } }
        public static string APP_ATTRIBUTE_VERSION { get { return APP.GetName().Version.ToString(); } }
        /// <summary>
        /// Takes the icon embedded in the running executable.
        /// </summary>
        public static Icon CORPORATE_ICON { get { return Icon.ExtractAssociatedIcon(Application.ExecutablePath); } }

        /// <summary>
        /// Ends with a separator, so file names can be appended directly, as in the
        /// FILEPATH_DEFAULT properties below.
        /// </summary>
        public static string PATH_STORE { get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), APP_NAME) + Path.DirectorySeparatorChar; } }
        public static string DIR_START { get { return Environment.GetFolderPath(Environment.SpecialFolder.Personal); } }
        public static string FILEPATH_LASTFILE { get; set; } = "";
        public static string FILEPATH_DEFAULT_STOREOBIS { get { return PATH_STORE + "obis.xml"; } }
        public static string FILEPATH_DEFAULT_STORECERT { get { return PATH_STORE + "default_cert.pem"; } }
        public static string FILEPATH_DEFAULT_STOREKEY { get { return PATH_STORE + "default_key.pem"; } }

        public static bool Exists(string path) { return File.Exists(path); }
        public static bool ExistsDir(string path) { return Directory.Exists(path); }

        public static void DeleteFile(string path)
        {
            if (File.Exists(path))
                File.Delete(path);
        }

        public static void CheckOrCreateDir(string path)
        {
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
        }

        /// <summary>
        /// Copies each file shipped beside the program with one of the given extensions into the
        /// store, unless the store already holds a file of that name.
        /// </summary>
        public static void CheckOrCreateApplicationFiles(List<string> extensions)
        {
            // Only file names are passed to AddToFileDictionary. The copy loop below uses each Key
            // as the source and each Value as the target.
            Dictionary<string, string> files = new Dictionary<string, string>();
            foreach (string ext in extensions)
                foreach (string path in GetDirFileList(Application.StartupPath, "*." + ext, false) ?? new string[0])
                    files.AddToFileDictionary(ExtractFileName(path));
            // The store folder must exist before File.Copy, which fails when the target folder is
            // missing.
            CheckOrCreateDir(PATH_STORE);
            foreach (KeyValuePair<string, string> file in files)
                if (!File.Exists(file.Value))
                    File.Copy(file.Key, file.Value);
        }

        public static void DeleteTemporaryToolFiles()
        {
            foreach (string path in tempFiles)
                DeleteFile(path);
            // Clearing after the loop keeps deleted paths from being tried again on the next call.
            tempFiles.Clear();
        }

        public static string ExtractFileName(string path) { return Path.GetFileName(path); }
        public static string ExtractDirPath(string path) { return Path.GetDirectoryName(path); }
        /// <summary>
        /// "C:\d\a.PDF" gives "PDF", and a path without an extension gives "".
        /// </summary>
        public static string ExtractExtension(string path) { return Path.GetExtension(path).TrimStart('.'); }
        /// <summary>
        /// "C:\a\b\" gives "C:\a". Where GetDirectoryName returns null, as at a root, the path
        /// comes back unchanged.
        /// </summary>
        public static string FOLDER_UP(string path) { return Path.GetDirectoryName(path.TrimEnd(Path.DirectorySeparatorChar)) ?? path; }

        public static string[] GetDirFileList(string dir, string pattern, bool recursive)
        {
            // Returns null rather than an empty array when the folder is missing, so callers must
            // check.
            if (!Directory.Exists(dir)) return null;
            return Directory.GetFiles(dir, pattern, recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
        }

        public static string[] GetDirFolderList(string dir, string pattern, bool recursive)
        {
            if (!Directory.Exists(dir)) return null;
            return Directory.GetDirectories(dir, pattern, recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
        }

        public static byte[] Read(string path) { return File.ReadAllBytes(path); }
        // Latin-1 maps each byte to one char, so binary content survives the string.
        public static string ReadAsString(string path) { return File.ReadAllText(path, Encoding.GetEncoding(28591)); }
        /// <summary>
        /// Code page 1252 differs from Latin-1 in its 0x80 to 0x9F range.
        /// </summary>
        public static string ReadAsString1252(string path) { return File.ReadAllText(path, Encoding.GetEncoding(1252)); }
        public static List<string> ReadLines(string path) { return File.ReadAllLines(path, Encoding.GetEncoding(1252)).ToList(); }
        public static List<string> ReadLinesUTF(string path) { return File.ReadAllLines(path, Encoding.UTF8).ToList(); }

        /// <summary>
        /// Writes the content to a new temporary file and returns its path; the file is removed by
        /// DeleteTemporaryToolFiles.
        /// </summary>
        public static string WriteTemp(string content, string extension)
        {
            // Example: for "csv" or ".csv" the name is APP_NAME_ followed by 32 hex digits and
            // ".csv", so repeated calls never collide.
            string path = Path.Combine(Path.GetTempPath(), APP_NAME + "_" + Guid.NewGuid().ToString("N") + "." + extension.TrimStart('.'));
            File.WriteAllText(path, content, Encoding.GetEncoding(1252));
            tempFiles.Add(path);
            return path;
        }

        /// <summary>
        /// Asks for a file name and writes data there; the chosen path is kept in FILEPATH_LASTFILE.
        /// </summary>
        public static bool SaveDialog(byte[] data, string dir, string ext, string title, string fileName)
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.InitialDirectory = dir;
                dlg.DefaultExt = ext;
                dlg.Filter = GetFilter(ext, true);
                dlg.Title = title;
                dlg.FileName = fileName ?? "";
                // On cancel nothing is written and FILEPATH_LASTFILE keeps its old value.
                if (dlg.ShowDialog() != DialogResult.OK)
                    return false;
                File.WriteAllBytes(dlg.FileName, data);
                FILEPATH_LASTFILE = dlg.FileName;
                return true;
            }
        }

        /// <summary>
        /// Builds a dialog filter from extensions separated by '|', e.g. "csv|db|*.*"; allFiles adds
        /// an entry for all files.
        /// </summary>
        public static string GetFilter(string ext, bool allFiles)
        {
            // Example: "csv|db" with allFiles gives "csv files (*.csv)|*.csv|db files
            // (*.db)|*.db|All files (*.*)|*.*".
            List<string> filters = new List<string>();
            foreach (string e in ext.Split('|'))
                filters.Add(e == "*.*" ? "All files (*.*)|*.*" : e + " files (*." + e + ")|*." + e);
            // Skips the extra entry when the list already names "*.*", so it does not appear
            // twice.
            if (allFiles && !ext.Contains("*.*"))
                filters.Add("All files (*.*)|*.*");
            return string.Join("|", filters);
        }

        public static void ChooseFile(Control target, string ext, string title = "Choose File")
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                // Starts in the folder of the path currently in the target control. An empty or
                // missing folder falls back to the documents folder.
                string dir = target.Text.Length > 0 ? ExtractDirPath(target.Text) : null;
                dlg.InitialDirectory = ExistsDir(dir) ? dir : DIR_START;
                dlg.Filter = GetFilter(ext, false);
                dlg.Title = title;
                if (dlg.ShowDialog() == DialogResult.OK)
                    target.Text = dlg.FileName;
            }
        }

        public static void ChooseDirectory(string start, Control target)
        {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                dlg.SelectedPath = ExistsDir(start) ? start : DIR_START;
                if (dlg.ShowDialog() == DialogResult.OK)
                    target.Text = dlg.SelectedPath;
            }
        }

        /// <summary>
        /// Hands the path to the shell, which opens it with the associated program.
        /// </summary>
        public static void OpenFile(string path) { Process.Start(path); }
        public static void OpenDir(string path) { Process.Start(path); }
    }
}
