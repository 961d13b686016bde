namespace App.Ui
{
	partial class MainForm
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem fileMenuItem;
		private System.Windows.Forms.MenuItem recentMenuItem;
		private System.Windows.Forms.MenuItem saveMenuItem;
		private System.Windows.Forms.MenuItem exitMenuItem;
		private System.Windows.Forms.MenuItem dataMenuItem;
		private System.Windows.Forms.MenuItem columnsMenuItem;
		private System.Windows.Forms.MenuItem ColumnFilter1;
		private System.Windows.Forms.MenuItem ColumnFilter2;
		private System.Windows.Forms.MenuItem ColumnFilter3;
		private System.Windows.Forms.MenuItem ColumnFilter4;
		private System.Windows.Forms.MenuItem ColumnFilter5;
		private System.Windows.Forms.MenuItem ColumnFilter6;
		private System.Windows.Forms.MenuItem ColumnFilter7;
		private System.Windows.Forms.MenuItem ColumnFilter8;
		private System.Windows.Forms.MenuItem ColumnFilter9;
		private System.Windows.Forms.MenuItem ColumnFilter10;
		private System.Windows.Forms.MenuItem ColumnFilter11;
		private System.Windows.Forms.MenuItem ColumnFilter12;
		private System.Windows.Forms.MenuItem ColumnFilter13;
		private System.Windows.Forms.MenuItem ColumnFilter14;
		private System.Windows.Forms.MenuItem ColumnFilter15;
		private System.Windows.Forms.ImageList menuImages;
		private App.Components.ImageMenuExtender imageMenuExtender;
		private System.Windows.Forms.ToolBar mainToolBar;
		private System.Windows.Forms.ToolBar secondaryToolBar;
		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.Panel bottomPanel;
		private System.Windows.Forms.Button newRecordButton;
		private System.Windows.Forms.Button editButton;
		private System.Windows.Forms.TreeView navigationTree;
		private App.Signatures.HighlightSplitter treeSplitter;
		private System.Windows.Forms.TabControl mainTabs;
		private System.Windows.Forms.TabPage mainTab;
		private System.Windows.Forms.TabPage detailTab;
		private System.Windows.Forms.TabPage advancedTab;
		private System.Windows.Forms.TabPage diagnosticsTab;
		private System.Windows.Forms.DataGrid mainGrid;
		private System.Windows.Forms.DataGrid detailGrid;
		private System.Windows.Forms.DataGrid nodeGrid;
		private System.Windows.Forms.RadioButton alternateViewRadio;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Texts hold resource ids, which InitializeShell turns into the resource texts.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.recentMenuItem = new System.Windows.Forms.MenuItem("61402");
			this.saveMenuItem = new System.Windows.Forms.MenuItem("61403", new System.EventHandler(this.OnSaveClick));
			this.exitMenuItem = new System.Windows.Forms.MenuItem("61404", new System.EventHandler(this.OnExitRequested));
			this.fileMenuItem = new System.Windows.Forms.MenuItem("61401", new System.Windows.Forms.MenuItem[] {
				this.recentMenuItem, this.saveMenuItem, new System.Windows.Forms.MenuItem("-"), this.exitMenuItem});
			this.dataMenuItem = new System.Windows.Forms.MenuItem("61405", new System.Windows.Forms.MenuItem[] {
				new System.Windows.Forms.MenuItem("61406", new System.EventHandler(this.RefreshGrid)),
				new System.Windows.Forms.MenuItem("61407", new System.EventHandler(this.ReloadAllData)),
				new System.Windows.Forms.MenuItem("61408", new System.EventHandler(this.UpdateCaptionCount))});
			this.ColumnFilter1 = new System.Windows.Forms.MenuItem("61421", new System.EventHandler(this.EmptyHandler1));
			this.ColumnFilter2 = new System.Windows.Forms.MenuItem("61422", new System.EventHandler(this.EmptyHandler2));
			this.ColumnFilter3 = new System.Windows.Forms.MenuItem("61423", new System.EventHandler(this.EmptyHandler3));
			this.ColumnFilter4 = new System.Windows.Forms.MenuItem("61424", new System.EventHandler(this.EmptyHandler4));
			this.ColumnFilter5 = new System.Windows.Forms.MenuItem("61425", new System.EventHandler(this.EmptyHandler5));
			this.ColumnFilter6 = new System.Windows.Forms.MenuItem("61426", new System.EventHandler(this.EmptyHandler6));
			this.ColumnFilter7 = new System.Windows.Forms.MenuItem("61427", new System.EventHandler(this.EmptyHandler7));
			this.ColumnFilter8 = new System.Windows.Forms.MenuItem("61428", new System.EventHandler(this.EmptyHandler8));
			this.ColumnFilter9 = new System.Windows.Forms.MenuItem("61429", new System.EventHandler(this.EmptyHandler9));
			this.ColumnFilter10 = new System.Windows.Forms.MenuItem("61430", new System.EventHandler(this.EmptyHandler10));
			this.ColumnFilter11 = new System.Windows.Forms.MenuItem("61431", new System.EventHandler(this.EmptyHandler11));
			this.ColumnFilter12 = new System.Windows.Forms.MenuItem("61432", new System.EventHandler(this.EmptyHandler12));
			this.ColumnFilter13 = new System.Windows.Forms.MenuItem("61433", new System.EventHandler(this.EmptyHandler13));
			this.ColumnFilter14 = new System.Windows.Forms.MenuItem("61434", new System.EventHandler(this.EmptyHandler14));
			this.ColumnFilter15 = new System.Windows.Forms.MenuItem("61435", new System.EventHandler(this.EmptyHandler15));
			this.columnsMenuItem = new System.Windows.Forms.MenuItem("61411", new System.Windows.Forms.MenuItem[] {
				this.ColumnFilter1, this.ColumnFilter2, this.ColumnFilter3, this.ColumnFilter4, this.ColumnFilter5,
				this.ColumnFilter6, this.ColumnFilter7, this.ColumnFilter8, this.ColumnFilter9, this.ColumnFilter10,
				this.ColumnFilter11, this.ColumnFilter12, this.ColumnFilter13, this.ColumnFilter14, this.ColumnFilter15});
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.fileMenuItem, this.dataMenuItem, this.columnsMenuItem });
			// 
			// menuImages: blank placeholder pictures for the menu items drawn with an image
			// 
			this.menuImages = new System.Windows.Forms.ImageList(this.components);
			this.menuImages.ImageSize = new System.Drawing.Size(16, 16);
			for (int i = 0; i < 3; i++) this.menuImages.Images.Add(new System.Drawing.Bitmap(16, 16));
			this.imageMenuExtender = new App.Components.ImageMenuExtender(this.components);
			this.imageMenuExtender.ImageList = this.menuImages;
			this.imageMenuExtender.RegisterItem(this.recentMenuItem, "0");
			this.imageMenuExtender.RegisterItem(this.saveMenuItem, "1");
			this.imageMenuExtender.RegisterItem(this.exitMenuItem, "2");
			// 
			// mainToolBar: the 16 buttons that OnMainToolBarClick indexes; 4, 5, 10, 11 and 14 separate
			// 
			this.mainToolBar = new System.Windows.Forms.ToolBar();
			for (int i = 0; i < 16; i++)
			{
				System.Windows.Forms.ToolBarButton objButton = new System.Windows.Forms.ToolBarButton((61440 + i).ToString());
				if (i == 4 || i == 5 || i == 10 || i == 11 || i == 14) objButton.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
				this.mainToolBar.Buttons.Add(objButton);
			}
			this.mainToolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.mainToolBar.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.mainToolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.OnMainToolBarClick);
			// 
			// secondaryToolBar: expand, collapse and delete after a separator
			// 
			this.secondaryToolBar = new System.Windows.Forms.ToolBar();
			this.secondaryToolBar.Buttons.Add(new System.Windows.Forms.ToolBarButton());
			this.secondaryToolBar.Buttons[0].Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			for (int i = 1; i < 4; i++) this.secondaryToolBar.Buttons.Add(new System.Windows.Forms.ToolBarButton((61460 + i).ToString()));
			this.secondaryToolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.secondaryToolBar.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.secondaryToolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.OnTreeToolBarClick);
			// 
			// statusBar, bottomPanel
			// 
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.statusBar.Text = "61470";
			this.newRecordButton = new System.Windows.Forms.Button();
			this.newRecordButton.Text = "61409";
			this.newRecordButton.Size = new System.Drawing.Size(110, 28);
			this.newRecordButton.Location = new System.Drawing.Point(4, 4);
			this.newRecordButton.Click += new System.EventHandler(this.OnNewRecordClick);
			this.editButton = new System.Windows.Forms.Button();
			this.editButton.Text = "61410";
			this.editButton.Size = new System.Drawing.Size(110, 28);
			this.editButton.Location = new System.Drawing.Point(118, 4);
			this.editButton.Click += new System.EventHandler(this.OnEditClick);
			this.bottomPanel = new System.Windows.Forms.Panel();
			this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.bottomPanel.Height = 36;
			this.bottomPanel.Controls.AddRange(new System.Windows.Forms.Control[] { this.newRecordButton, this.editButton });
			// 
			// navigationTree, treeSplitter
			// 
			this.navigationTree = new System.Windows.Forms.TreeView();
			this.navigationTree.Dock = System.Windows.Forms.DockStyle.Left;
			this.navigationTree.Width = 240;
			this.navigationTree.CheckBoxes = true;
			this.navigationTree.HideSelection = false;
			this.navigationTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnTreeNodeSelected);
			this.navigationTree.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.OnTreeActionRead);
			this.navigationTree.DoubleClick += new System.EventHandler(this.EmptyHandler16);
			this.treeSplitter = new App.Signatures.HighlightSplitter();
			this.treeSplitter.Dock = System.Windows.Forms.DockStyle.Left;
			this.treeSplitter.Width = 6;
			this.treeSplitter.ControlToHide = this.navigationTree;
			// 
			// mainTabs and their grids
			// 
			this.mainGrid = new System.Windows.Forms.DataGrid();
			this.mainGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnGridMouseDown);
			this.mainGrid.CurrentCellChanged += new System.EventHandler(this.EmptyHandler17);
			this.detailGrid = new System.Windows.Forms.DataGrid();
			this.detailGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.NoOpGridMouse);
			this.detailGrid.CurrentCellChanged += new System.EventHandler(this.EmptyHandler18);
			this.nodeGrid = new System.Windows.Forms.DataGrid();
			this.nodeGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.NoOpGridMouse);
			this.nodeGrid.CurrentCellChanged += new System.EventHandler(this.EmptyHandler19);
			foreach (System.Windows.Forms.DataGrid objGrid in new System.Windows.Forms.DataGrid[] { this.mainGrid, this.detailGrid, this.nodeGrid })
			{
				objGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			}
			this.alternateViewRadio = new System.Windows.Forms.RadioButton();
			this.alternateViewRadio.Text = "61484";
			this.alternateViewRadio.Dock = System.Windows.Forms.DockStyle.Top;
			this.alternateViewRadio.CheckedChanged += new System.EventHandler(this.EmptyHandler20);
			this.mainTab = new System.Windows.Forms.TabPage("61480");
			this.mainTab.Controls.Add(this.mainGrid);
			this.detailTab = new System.Windows.Forms.TabPage("61481");
			this.detailTab.Controls.Add(this.detailGrid);
			this.advancedTab = new System.Windows.Forms.TabPage("61482");
			this.advancedTab.Controls.AddRange(new System.Windows.Forms.Control[] { this.nodeGrid, this.alternateViewRadio });
			this.diagnosticsTab = new System.Windows.Forms.TabPage("61483");
			this.mainTabs = new System.Windows.Forms.TabControl();
			this.mainTabs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainTabs.TabPages.AddRange(new System.Windows.Forms.TabPage[] { this.mainTab, this.detailTab, this.advancedTab, this.diagnosticsTab });
			this.mainTabs.SelectedIndexChanged += new System.EventHandler(this.RefreshActiveTab);
			// 
			// MainForm
			// 
			this.ClientSize = new System.Drawing.Size(900, 600);
			this.Menu = this.mainMenu;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.mainTabs, this.treeSplitter, this.navigationTree, this.bottomPanel, this.statusBar, this.secondaryToolBar, this.mainToolBar});
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		}
	}
}
