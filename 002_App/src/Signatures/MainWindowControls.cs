namespace App.Signatures
{
    public class MainWindowControls
    {
        private System.Windows.Forms.MainMenu mainMenu = null;
        private System.Windows.Forms.TabControl tabControl = null;
        private System.Windows.Forms.ToolBar primaryToolBar = null;
        private System.Windows.Forms.ToolBar secondaryToolBar = null;
        private System.Windows.Forms.StatusBar statusBar = null;
        private System.Windows.Forms.Panel buttonPanel = null;


        private static string defaultCode = "1234";
        private string versionCode = HexXorDecryptor.DecryptHex("03000106");
        private bool isEnabled = true;

        private static bool initialized = true;
        /// <summary>
        /// Resources are looked up in the entry assembly, so messages come from the running
        /// executable and not from this library.
        /// </summary>
        private System.Resources.ResourceManager resources = new System.Resources.ResourceManager(HexXorDecryptor.DecryptHex("6162611C7657415740461C6057415D474051571C7657415740461F717A7C"), System.Reflection.Assembly.GetEntryAssembly());

        /// <summary>
        /// Keeps references to the main window's menu, tabs, toolbars, status bar and button panel;
        /// it does not create or own them.
        /// </summary>
        public MainWindowControls(System.Windows.Forms.MainMenu mainMenu, System.Windows.Forms.TabControl tab, System.Windows.Forms.ToolBar toolBar1, System.Windows.Forms.ToolBar toolBar2, System.Windows.Forms.StatusBar statusBar, System.Windows.Forms.Panel pnlButton)
        {
            this.mainMenu = mainMenu;
            this.tabControl = tab;
            this.primaryToolBar = toolBar1;
            this.secondaryToolBar = toolBar2;
            this.statusBar = statusBar;
            this.buttonPanel = pnlButton;
        }
    }
}
