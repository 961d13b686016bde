using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using App.Forms;
using App.Signatures;
using App.Metadata;

namespace App.Ui
{
	public partial class MainForm
	{
		private MetadataDataSet catalog = null;
		private App.Signatures.RecentFilesStore recentList = new App.Signatures.RecentFilesStore();
		/// <summary>
		/// The assemblies that are open, which the catalog is filled from.
		/// </summary>
		private System.Collections.ArrayList openAssemblies = new System.Collections.ArrayList();
		/// <summary>
		/// The catalog file beside the executable.
		/// </summary>
		private string dataFileName = "catalog.xml";

		public MainForm()
		{
			this.InitializeComponent();
			this.Text = App.Signatures.MainWindowControls.GetText(90042.ToString());
			this.InitializeShell();
			this.RebuildRecentMenu();
		}

		/// <summary>
		/// Lets every message through.
		/// </summary>
		public bool PreFilterMessage(ref Message m)
		{
			return false;
		}

		/// <summary>
		/// Asks for an assembly file and opens it.
		/// </summary>
		private void OpenAssemblyFile()
		{
			OpenFileDialog objDialog = new OpenFileDialog();
			objDialog.Filter = "*.dll;*.exe|*.dll;*.exe|*.*|*.*";
			if (objDialog.ShowDialog(this) == DialogResult.OK)
			{
				this.OpenAssembly(objDialog.FileName);
				this.RebuildRecentMenu();
			}
			objDialog.Dispose();
		}

		/// <summary>
		/// Reads an assembly, adds its rows to the catalog (read first from the data file) and
		/// its module to the tree, and records it in the recent list. A module that is already
		/// open is not added again.
		/// </summary>
		private void OpenAssembly(string sFile)
		{
			AssemblyLoader objAssembly;
			try
			{
				objAssembly = new AssemblyLoader(sFile);
			}
			catch (Exception ex)
			{
				Dialogs.Show(ex.Message);
				return;
			}
			this.recentList.Add(sFile);
			string sModule = objAssembly.Tables.ModuleTable[0].Name;
			if (this.FindNode(this.navigationTree.Nodes, sModule) != null)
			{
				return;
			}
			if (this.catalog == null)
			{
				this.catalog = new MetadataDataSet();
				string sPath = Path.Combine(Application.StartupPath, this.dataFileName);
				if (File.Exists(sPath))
				{
					this.catalog.ReadXml(sPath, XmlReadMode.IgnoreSchema);
				}
			}
			this.openAssemblies.Add(objAssembly);
			this.catalog.Populate(this.mainGrid, this.openAssemblies, 4);

			// Parents come before their children in the node table, so one pass builds the tree.
			System.Collections.Hashtable objNodes = new System.Collections.Hashtable();
			foreach (DataRow objRow in this.catalog.Tables[MetadataDataSet.NodeTableName].Rows)
			{
				string sKey = (string)objRow["Key"];
				if (sKey != sModule && !sKey.StartsWith(sModule + "/")) continue;
				ItemTreeNode objNode = new ItemTreeNode(sKey, (string)objRow["Name"], (string)objRow["Kind"], 0, 0);
				objNodes[sKey] = objNode;
				ItemTreeNode objParent = (ItemTreeNode)objNodes[objRow["Parent"]];
				if (objParent == null) this.navigationTree.Nodes.Add(objNode); else objParent.Nodes.Add(objNode);
			}
		}

		private ItemTreeNode FindNode(TreeNodeCollection objNodes, string sKey)
		{
			foreach (ItemTreeNode objNode in objNodes)
			{
				if (objNode.GetKey() == sKey) return objNode;
				ItemTreeNode objFound = this.FindNode(objNode.Nodes, sKey);
				if (objFound != null) return objFound;
			}
			return null;
		}

		/// <summary>
		/// Asks for a project's name, creator and note, and shows the name in the status bar.
		/// </summary>
		private void ShowProjectDialog()
		{
			ProjectDialog objDialog = new ProjectDialog();
			if (objDialog.ShowDialog(this) == DialogResult.OK)
			{
				this.statusBar.Text = objDialog.ProjectName + " - " + objDialog.ProjectCreator + " - " + objDialog.ProjectDate;
			}
			objDialog.Dispose();
		}

		/// <summary>
		/// Shows the node's records on the first two tabs.
		/// </summary>
		private void ShowNodePage(ItemTreeNode objNode)
		{
			if (this.catalog == null) return;
			this.catalog.CurrentKey = objNode.GetKey();
			this.catalog.BindMain(this.mainGrid, true);
			this.catalog.BindDetail(this.detailGrid, true);
		}

		/// <summary>
		/// Shows the node's kind and key in the status bar and enables the node commands.
		/// </summary>
		private void ShowNodeActions(ItemTreeNode objNode)
		{
			this.statusBar.Text = objNode.NodeType + " " + objNode.GetKey();
			this.UpdateButtonStates(0);
		}

		/// <summary>
		/// Keeps the node's check state in the check column of its catalog row.
		/// </summary>
		private void MarkNode(ItemTreeNode objNode, bool bChecked)
		{
			if (this.catalog == null) return;
			DataRow objRow = this.catalog.Tables[MetadataDataSet.NodeTableName].Rows.Find(objNode.GetKey());
			if (objRow != null) objRow[0] = bChecked;
		}

		private bool CanDeleteNode()
		{
			return this.catalog != null;
		}

		/// <summary>
		/// Removes from the tree the node with the key of the given copy.
		/// </summary>
		private void RemoveNode(ItemTreeNode objNode)
		{
			ItemTreeNode objTreeNode = this.FindNode(this.navigationTree.Nodes, objNode.GetKey());
			if (objTreeNode != null) objTreeNode.Remove();
		}

		/// <summary>
		/// Removes the rows of the node and of the nodes below it from every catalog table.
		/// </summary>
		private void RemoveNodeData(ItemTreeNode objNode)
		{
			string sKey = objNode.GetKey();
			foreach (DataTable objTable in this.catalog.Tables)
			{
				foreach (DataRow objRow in objTable.Select())
				{
					string sRowKey = (string)objRow[1];
					if (sRowKey == sKey || sRowKey.StartsWith(sKey + "/")) objTable.Rows.Remove(objRow);
				}
			}
		}

		/// <summary>
		/// Flag 4 means every row is shown rather than one node's, so the commands that act on
		/// the selected node (edit, delete, new record) are disabled.
		/// </summary>
		private void UpdateButtonStates(int nFlags)
		{
			bool bNode = (nFlags & 4) == 0 && this.navigationTree.SelectedNode != null;
			this.mainToolBar.Buttons[6].Enabled = bNode;
			this.secondaryToolBar.Buttons[3].Enabled = bNode;
			this.newRecordButton.Enabled = bNode;
			this.editButton.Enabled = bNode;
		}

		/// <summary>
		/// Shares the node grid's width among its six columns.
		/// </summary>
		private void ApplyGridLayout()
		{
			this.nodeGrid.PreferredColumnWidth = Math.Max(75, (this.nodeGrid.ClientSize.Width - this.nodeGrid.RowHeaderWidth) / 6);
		}

		/// <summary>
		/// Lines the panel's buttons up from its right edge.
		/// </summary>
		private void LayoutButtons()
		{
			int nLeft = this.bottomPanel.ClientSize.Width;
			foreach (Control objButton in this.bottomPanel.Controls)
			{
				nLeft -= objButton.Width + 4;
				objButton.Location = new System.Drawing.Point(nLeft, 4);
			}
		}

		/// <summary>
		/// Writes the catalog to the data file beside the executable.
		/// </summary>
		private void WriteCatalog()
		{
			this.catalog.WriteXml(Path.Combine(Application.StartupPath, this.dataFileName), XmlWriteMode.IgnoreSchema);
		}

		/// <summary>
		/// The number of assemblies in the tree that are checked.
		/// </summary>
		private int GetCheckValue()
		{
			int nChecked = 0;
			foreach (TreeNode objNode in this.navigationTree.Nodes)
			{
				if (objNode.Checked) nChecked++;
			}
			return nChecked;
		}
	}
}
