using System;

namespace App.Signatures
{
    /// <summary>
    /// Recent 的摘要说明。
    /// </summary>
    public class RecentFilesStore
    {
        private string currentFile = "";
        private string sectionName = HexXorDecryptor.DecryptHex("62405D5857514603");
        private string userName = "";
        private string actionName = HexXorDecryptor.DecryptHex("614B4146575F");
        private string today = "";
        private string lastFolder = "";
        private string lastProject = "";
        private string lastSolution = "";
        private string lastServer = "";
        private string lastUser = "";
        private string[] items = null;
        private System.Collections.SortedList entries = null;
        /// <summary>
        /// The registry key below the current user where the recent list is kept.
        /// </summary>
        private string registryPath = "Software\\TORDALOR\\Desert\\Recent";
        /// <summary>
        /// Holds at most 5 recent entries.
        /// </summary>
        private string[] recentFiles = new string[5];

        public RecentFilesStore()
        {
            // Today's date is captured once, in the current culture's short format.
            this.today = System.DateTime.Today.ToShortDateString();
            this.sectionName = HexXorDecryptor.DecryptHex("62405D5857514603");
            this.actionName = HexXorDecryptor.DecryptHex("614B4146575F");
        }
    }
}
