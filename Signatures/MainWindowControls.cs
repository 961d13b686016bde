/*
 * Localizes the main window by treating each control's current text as a resource id and replacing
 * it with the matching resource string. The resource manager is static and built from the entry
 * assembly. Attach walks the main menu recursively, the tab pages, both tool bars, the status bar
 * and the panel's direct child controls. GetText is static, so other code, such as error messages,
 * can look up text without an instance.
 */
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
        private string versionCode = HexXorDecoder.DecodeHexXor("03000106");
        private bool isEnabled = true;

        private static bool initialized = true;
        /// <summary>
        /// Built once, when the class is first used; the base name comes from encoded text.
        /// </summary>
        private static System.Resources.ResourceManager resources = new System.Resources.ResourceManager(HexXorDecoder.DecodeHexXor("6162611C7657415740461C6057415D474051571C7657415740461F717A7C"), System.Reflection.Assembly.GetEntryAssembly());

        public MainWindowControls(System.Windows.Forms.MainMenu mainMenu, System.Windows.Forms.TabControl tab, System.Windows.Forms.ToolBar toolBar1, System.Windows.Forms.ToolBar toolBar2, System.Windows.Forms.StatusBar statusBar, System.Windows.Forms.Panel pnlButton)
        {
            this.mainMenu = mainMenu;
            this.tabControl = tab;
            this.primaryToolBar = toolBar1;
            this.secondaryToolBar = toolBar2;
            this.statusBar = statusBar;
            this.buttonPanel = pnlButton;
        }

        /// <summary>
        /// Replaces the text of every menu item, tab page, toolbar button, status bar and panel
        /// button with the resource text whose id that text holds.
        /// </summary>
        public void Attach()
        {
            // All six controls passed to the constructor must be non-null, or Attach throws at the
            // first null one.
            foreach (System.Windows.Forms.MenuItem item in this.mainMenu.MenuItems) AttachMenu(item);
            foreach (System.Windows.Forms.TabPage page in this.tabControl.TabPages) page.Text = GetText(page.Text);
            foreach (System.Windows.Forms.ToolBarButton button in this.primaryToolBar.Buttons) button.Text = GetText(button.Text);
            foreach (System.Windows.Forms.ToolBarButton button in this.secondaryToolBar.Buttons) button.Text = GetText(button.Text);
            this.statusBar.Text = GetText(this.statusBar.Text);
            // Only the panel's direct children are renamed, not controls nested inside them.
            foreach (System.Windows.Forms.Control button in this.buttonPanel.Controls) button.Text = GetText(button.Text);
        }

        private static void AttachMenu(System.Windows.Forms.MenuItem item)
        {
            item.Text = GetText(item.Text);
            // Recursion reaches submenus at any depth.
            foreach (System.Windows.Forms.MenuItem child in item.MenuItems) AttachMenu(child);
        }

        /// <summary>
        /// The resource text for an id; the id itself when the resource or the text is missing.
        /// </summary>
        public static string GetText(string id)
        {
            try
            {
                string text = resources.GetString(id);
                // A missing key yields null, so the id comes back unchanged; "90013" with no entry
                // returns "90013".
                return text == null ? id : text;
            }
            catch (System.Resources.MissingManifestResourceException)
            {
                // When the resource file itself cannot be found, every lookup returns its id
                // instead of throwing.
                return id;
            }
        }
    }
}
