/*
 * Keeps up to five recent file paths under a current-user registry key, in values named "0" to
 * "4", with "0" the newest. Load fills the array from the key. GetItems returns the non-empty
 * entries in order. Add moves a file to the front, rewrites all five values and makes that file
 * current.
 */
using System;

namespace App.Signatures
{
    /// <summary>
    /// Recent 的摘要说明。
    /// </summary>
    public class RecentFilesStore
    {
        private string currentFile = "";
        private string sectionName = HexXorDecoder.DecodeHexXor("62405D5857514603");
        private string userName = "";
        private string actionName = HexXorDecoder.DecodeHexXor("614B4146575F");
        private string today = "";
        private string lastFolder = "";
        private string lastProject = "";
        private string lastSolution = "";
        private string lastServer = "";
        private string lastUser = "";
        private string[] items = null;
        private System.Collections.SortedList entries = null;
        private string registryPath = "Software\\TORDALOR\\Desert\\Recent";
        /// <summary>
        /// The array length fixes how many registry values Load and Add read and write.
        /// </summary>
        private string[] recentFiles = new string[5];

        public RecentFilesStore()
        {
            // Formatted with the current culture's short date pattern.
            this.today = System.DateTime.Today.ToShortDateString();
            this.sectionName = HexXorDecoder.DecodeHexXor("62405D5857514603");
            this.actionName = HexXorDecoder.DecodeHexXor("614B4146575F");
        }

        /// <summary>
        /// Reads the list from the registry key; a missing key leaves it empty.
        /// </summary>
        public void Load()
        {
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(this.registryPath);
            if (key == null)
            {
                return;
            }
            for (int i = 0; i < this.recentFiles.Length; i++)
            {
                // A missing value reads as an empty string.
                this.recentFiles[i] = (string)key.GetValue(i.ToString(), "");
            }
            key.Close();
            // The current file is slot 0, which is empty when no files are stored yet.
            this.currentFile = this.recentFiles[0];
        }

        /// <summary>
        /// The entries that are set, most recent first.
        /// </summary>
        public string[] GetItems()
        {
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            foreach (string file in this.recentFiles)
            {
                // Null and empty slots are skipped, so gaps close up in the returned array.
                if (file != null && file.Length > 0) list.Add(file);
            }
            return (string[])list.ToArray(typeof(string));
        }

        public string GetCurrent()
        {
            return this.currentFile;
        }

        /// <summary>
        /// Puts an opened file first, drops an older copy of it and the oldest entry beyond five,
        /// and writes the list to the registry.
        /// </summary>
        public void Add(string file)
        {
            System.Collections.ArrayList list = new System.Collections.ArrayList(this.GetItems());
            // Remove compares strings exactly, so two paths differing only in case stay as two
            // separate entries. For example, [a,b,c,d,e] with Add(c) becomes [c,a,b,d,e], and
            // Add(f) drops e to give [f,a,b,c,d].
            list.Remove(file);
            list.Insert(0, file);
            // CreateSubKey opens the key, or creates it the first time a file is added.
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(this.registryPath);
            for (int i = 0; i < this.recentFiles.Length; i++)
            {
                // Slots past the end of the list are written as empty strings, which clears stale
                // values from earlier writes.
                this.recentFiles[i] = i < list.Count ? (string)list[i] : "";
                key.SetValue(i.ToString(), this.recentFiles[i]);
            }
            key.Close();
            this.currentFile = file;
        }
    }
}
