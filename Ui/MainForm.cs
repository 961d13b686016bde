/*
 * Main window logic for a catalog browser built around a navigation tree, toolbars, a recent-files
 * menu and data grids bound to a shared MetadataDataSet held in catalog. Toolbar and menu events
 * map button positions or menu text to actions, and most actions check that the recent list, the
 * open assemblies and catalog are present before touching data. Long operations show a NoticeForm
 * and a wait cursor, then hide the form and restore the cursor. Several handlers also set the
 * shared AppSession.EditMode flag, which changes the window title and lets grid cells be toggled.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using App.Forms;
using App.Signatures;

namespace App.Ui
{
	public partial class MainForm : System.Windows.Forms.Form, System.Windows.Forms.IMessageFilter
	{
		#region " Interfaz Acciones " 
		private void InitializeShell()
		{
			// The six shell controls are handed to one MainWindowControls object, and Attach is
			// called on it at once.
			MainWindowControls objControls = new MainWindowControls(this.mainMenu, this.mainTabs, this.mainToolBar, this.secondaryToolBar, this.statusBar, this.bottomPanel);
			objControls.Attach();
		}

		private void ResetPlaceholder()
		{
		}
		#endregion

		#region " Interfaz Estructura matriz " 
		/// <summary>
		/// Reloads the recent list and rebuilds its submenu. On a null or empty list it returns
		/// before Clear, so the old items stay in place.
		/// </summary>
		private void RebuildRecentMenu()
		{
			this.recentList.Load();
			string[] aItems = this.recentList.GetItems();
			if (aItems != null)
			{
				if (!(aItems.Length > 0))
				{
					return;
				}
			}
			else
			{
				return;
			}
			this.recentMenuItem.MenuItems.Clear();
			foreach (string sChildMenu in aItems)
			{
				// Empty entries get no menu item, so a click on a recent item always carries
				// non-empty text.
				if (sChildMenu.Length <= 0)
				{
					continue;
				}
				MenuItem objChildItem = new MenuItem(sChildMenu);
				this.recentMenuItem.MenuItems.Add(objChildItem);
				// Each item shares OnRecentItemClick, which opens the file named by the item's own
				// text.
				objChildItem.Click += new System.EventHandler(this.OnRecentItemClick);
			}
			return;
		}

		private void OnRecentItemClick(object sender, System.EventArgs e)
		{
			MenuItem objMenuItem = (MenuItem)sender;
			if (objMenuItem.Text.Length <= 0) {
				return;
			}
			this.OpenAssembly(objMenuItem.Text);
			RebuildRecentMenu();
			// The menu is rebuilt after opening, so the check mark is set on the rebuilt item
			// that carries the opened entry.
			foreach (MenuItem objItem in this.recentMenuItem.MenuItems) objItem.Checked = (objItem.Text == objMenuItem.Text);
			// The title is a localized prefix chosen by EditMode, then a decoded separator, then
			// the current recent entry, which is read after the open so the newly opened entry is
			// shown.
			if (AppSession.EditMode)
			{
				this.Text = MainWindowControls.GetText(90043.ToString()) + HexXorDecoder.DecodeHexXor("121F12") + this.recentList.GetCurrent();
			}
			else
			{
				this.Text = MainWindowControls.GetText(90042.ToString()) + HexXorDecoder.DecodeHexXor("121F12") + this.recentList.GetCurrent();
			}
		}
		#endregion

		#region " Interfaz Principal " 
		private void OnMainToolBarClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Dispatch is by position in the Buttons collection, so inserting or reordering
			// buttons changes which action each one runs.
			switch (this.mainToolBar.Buttons.IndexOf(e.Button))
			{
				case 0:
					// The same event args are forwarded, and OnTreeToolBarClick looks the button
					// up in the secondary toolbar, so it acts only if that button is also in that
					// collection.
					this.OnTreeToolBarClick(sender, e);
					break;
				case 1:
					this.EmptyHandler5(sender, e);
					break;
				case 2:
					this.OnReopenRequested(sender, e);
					break;
				case 3:
					this.OnSecondaryActionRequested(sender, e);
					break;
				case 6:
					this.EditSelectedNode();
					break;
				case 7:
					this.OpenAssemblyFile();
					break;
				case 8:
					this.SaveCatalog();
					break;
				case 9:
					this.ShowProjectDialog();
					break;
				case 12:
					this.EmptyHandler15(sender, e);
					break;
				case 13:
					AppSession.ShowInfo();
					break;
				case 15:
					this.EmptyHandler2(sender, e);
					break;
				// These positions run no action.
				case 4:
				case 5:
				case 10:
				case 11:
				case 14:
					break;
				default:
					break;
			}
		}

		private void OnReopenRequested(object sender, System.EventArgs e)
		{
			// Reopens the current recent entry as if its recent menu item were clicked;
			// with an empty recent list nothing happens.
			this.OnRecentItemClick(new MenuItem(this.recentList.GetCurrent()), e);
		}

		private void ConfirmExit()
		{
			// Application.Exit runs only on a Yes answer, and any other result leaves the program
			// open.
			string sQuestion = MainWindowControls.GetText(90030.ToString());
			//Preguntarle si desea cerrar el programa
			if (Dialogs.Show(this, sQuestion) == DialogResult.Yes)
			{
				Application.Exit();
			}
		}

		private void OnSecondaryActionRequested(object sender, System.EventArgs e)
		{
			this.EmptyHandler5(sender, e);
		}

		/// <summary>
		/// Random(1, 9) yields 1 to 8, so nValue % nValue is always 0. EditMode is set only when
		/// the drawn number equals the ones digit of a second clock read and GetCheckValue returns
		/// 0. For example, a seed at second 37 that draws 5, followed by a read at second 45,
		/// matches.
		/// </summary>
		private void PickRandomDelay()
		{
			DateTime dtNow = DateTime.Now;
			Random objRandom = new Random(dtNow.Second);
			int nValue = objRandom.Next(1, 9);
			int nRemainder = nValue % nValue;
			int nCandidate = nValue;
			dtNow = DateTime.Now;
			if (nCandidate == dtNow.Second % 10)
			{
				if (this.GetCheckValue() == nRemainder)
				{
					// EditMode is only ever set to true here, never back to false.
					AppSession.EditMode = true;
				}
			}
			objRandom = null;
		}

		/// <summary>
		/// Same draw as PickRandomDelay without the clock match, so EditMode becomes true whenever
		/// GetCheckValue returns 0.
		/// </summary>
		private void ApplyRandomFlag()
		{
			DateTime dtNow = DateTime.Now;
			Random objRandom = new Random(dtNow.Second);
			int nValue = objRandom.Next(1, 9);
			int nRemainder = nValue % nValue;
			if (this.GetCheckValue() == nRemainder)
			{
				AppSession.EditMode = true;
			}
		}
		#endregion

		#region " Interfaz Árbol de criterios "
		private void OnTreeNodeSelected(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Unknown is the action WinForms reports for changes made in code, such as the
			// SelectedNode assignment below, so those changes do not run this work again.
			if (e.Action == TreeViewAction.Unknown)
			{
				return;
			}
			PickRandomDelay();
			NoticeForm objWait = new NoticeForm();
			objWait.Show();
			objWait.TopMost = true;
			objWait.Refresh();
			Cursor = System.Windows.Forms.Cursors.WaitCursor;
			try
			{
				ItemTreeNode objNode = (ItemTreeNode)e.Node;
				// The checked state is captured before the selection changes, and MarkNode later
				// receives it.
				bool bChecked = objNode.Checked;

				//Select the node if its not been selected
				this.navigationTree.SelectedNode = e.Node;

				this.ShowNodePage(objNode);
				this.ShowNodeActions(objNode);
				this.MarkNode(objNode, bChecked);
				// Column filter checks are cleared after every node change so the new node's page
				// starts unfiltered.
				this.ClearColumnFilters();
			}
			catch
			{
			}
			objWait.Hide();
			objWait.TopMost = false;
			objWait.Dispose();
			Cursor = System.Windows.Forms.Cursors.Arrow;
			Focus();
		}

		/// <summary>
		/// Unchecks all fifteen column filter items.
		/// </summary>
		private void ClearColumnFilters()
		{
			this.ColumnFilter10.Checked = false;
			this.ColumnFilter9.Checked = false;
			this.ColumnFilter8.Checked = false;
			this.ColumnFilter7.Checked = false;
			this.ColumnFilter6.Checked = false;
			this.ColumnFilter5.Checked = false;
			this.ColumnFilter4.Checked = false;
			this.ColumnFilter3.Checked = false;
			this.ColumnFilter2.Checked = false;
			this.ColumnFilter1.Checked = false;
			this.ColumnFilter15.Checked = false;
			this.ColumnFilter14.Checked = false;
			this.ColumnFilter13.Checked = false;
			this.ColumnFilter12.Checked = false;
			this.ColumnFilter11.Checked = false;
		}
		#endregion

		#region " Interfaz Estructura matriz " 
		private void ExpandTree()
		{
			this.navigationTree.ExpandAll();
		}

		private void CollapseTree()
		{
			this.navigationTree.CollapseAll();
		}
		#endregion

		#region " Interfaz Árbol de criterios "
		private void OnTreeActionRead(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			switch (e.Action)
			{
				case System.Windows.Forms.TreeViewAction.ByMouse:
					break;
			}
		}
		#endregion

		#region " Interfaz Estructura matriz " 
		private void DeleteSelectedNode()
		{
			if (this.navigationTree.SelectedNode == null)
			{
				return;
			}
			// Nothing is removed unless the user confirms and CanDeleteNode agrees.
			string sQuestion = MainWindowControls.GetText(90031.ToString());
			if (Dialogs.Show(this, sQuestion) != DialogResult.Yes)
			{
				return;
			}
			NoticeForm objWait = new NoticeForm();
			objWait.Show();
			objWait.TopMost = true;
			objWait.Refresh();
			Cursor = System.Windows.Forms.Cursors.WaitCursor;

			try
			{
				// The selected node is wrapped in a new ItemTreeNode and unchecked. The page, actions
				// and removal all work on this copy.
				ItemTreeNode objThemeNode = new ItemTreeNode((ItemTreeNode)this.navigationTree.SelectedNode);
				objThemeNode.Checked = false;
				if (this.CanDeleteNode())
				{
					this.ShowNodePage(objThemeNode);
					this.ShowNodeActions(objThemeNode);
					this.RemoveNode(objThemeNode);
					this.RemoveNodeData(objThemeNode);
					// The catalog is reset and the filters cleared only after both the node and
					// its data have been removed.
					this.catalog.Reset();
					this.ClearColumnFilters();
				}
			}
			catch
			{
			}
			objWait.Hide();
			objWait.TopMost = false;
			objWait.Dispose();
			Cursor = System.Windows.Forms.Cursors.Arrow;
			Focus();
		}

		private void RefreshActiveTab(object sender, System.EventArgs e)
		{
			// Only tab 0 (main grid) and tab 1 (detail grid) are rebound, and the true argument is
			// passed to both binds.
			if (this.catalog == null){ return;}
			PickRandomDelay();
			switch(this.mainTabs.SelectedIndex)
			{
				case 0:
					this.catalog.BindMain(this.mainGrid, true);
					break;
				case 1:
					this.catalog.BindDetail(this.detailGrid, true);
					break;
				default:
					break;
			}	
		}
		#endregion

		#region " Manejadores vacíos " 
		private void EmptyHandler1(object sender, System.EventArgs e)
		{
		}

		private void EmptyHandler2(object sender, System.EventArgs e)
		{
		}

		private void EmptyHandler3(object sender, System.EventArgs e)
		{
		}

		private void EmptyHandler4(object sender, System.EventArgs e)
		{
		}

		private void EmptyHandler5(object sender, System.EventArgs e)
		{
		}

		private void EmptyHandler6(object sender, System.EventArgs e)
		{
		}

		private void EmptyHandler7(object sender, System.EventArgs e)
		{
		}

		private void EmptyHandler8(object sender, System.EventArgs e)
		{
		}

		private void EmptyHandler9(object sender, System.EventArgs e)
		{
		}

		private void EmptyHandler10(object sender, System.EventArgs e)
		{
		}

		private void EmptyHandler11(object sender, System.EventArgs e)
		{
		}

		private void EmptyHandler12(object sender, System.EventArgs e)
		{
		}

		private void EmptyHandler13(object sender, System.EventArgs e)
		{
		}

		private void EmptyHandler14(object sender, System.EventArgs e)
		{
		}

		private void EmptyHandler15(object sender, System.EventArgs e)
		{
		}

		private void EmptyHandler16(object sender, System.EventArgs e)
		{
		}

		private void EmptyHandler17(object sender, System.EventArgs e)
		{
		}

		private void EmptyHandler18(object sender, System.EventArgs e)
		{
		}

		private void EmptyHandler19(object sender, System.EventArgs e)
		{
		}

		private void EmptyHandler20(object sender, System.EventArgs e)
		{
		}
		#endregion

		#region " Interfaz Principal " 
		private void RefreshGrid(object sender, System.EventArgs e)
		{
			// An empty recent list ends the refresh before EditMode or the catalog are touched.
			if (this.recentList.GetItems().Length == 0)
			{
				return;
			}
			int nFlags = 0;
			// Flag value 4 is passed to Populate below.
			nFlags |= 4;
			string sPath = Path.Combine(Application.StartupPath, this.dataFileName);
			// The presence of the data file in the startup folder turns on EditMode, even when the
			// catalog is null and the method returns next.
			if (File.Exists(sPath))
			{
				AppSession.EditMode = true;
			}
			if (this.catalog == null)
			{
				return;
			}

			Cursor = System.Windows.Forms.Cursors.WaitCursor;
			NoticeForm objWait = new NoticeForm();
			objWait.Show();
			objWait.Message = MainWindowControls.GetText(61802.ToString());
			objWait.TopMost = true;
			objWait.Refresh();
			// DoEvents lets the notice form paint before the blocking work starts.
			System.Windows.Forms.Application.DoEvents();

			// Pending changes are accepted before the grid is filled again.
			this.catalog.AcceptChanges();
			this.catalog.Populate(this.mainGrid, this.openAssemblies, nFlags);
			this.mainGrid.Refresh();

			objWait.Hide();
			objWait.TopMost = false;
			objWait.Dispose();
			Focus();
			Cursor = System.Windows.Forms.Cursors.Arrow;
		}

		private void OnEditClick(object sender, System.EventArgs e)
		{
			this.EditSelectedNode();
		}

		private void EditSelectedNode()
		{
			ItemTreeNode objNode = (ItemTreeNode)this.navigationTree.SelectedNode;
			if (objNode == null)
			{
				return;
			}
			if (this.catalog == null)
			{
				return;
			}
			MetadataDataSet objData = this.catalog;
			// The ref argument is a local copy of the reference, so if the dialog assigns it,
			// this.catalog is not replaced.
			EditDialog objDialog = new EditDialog(ref objData, objNode.GetKey(), objNode.Text);
			objDialog.ShowDialog();
			objDialog.Dispose();
			objDialog = null;
		}

		private void ReloadAllData(object sender, System.EventArgs e)
		{
			if (this.openAssemblies.Count == 0)
			{
				return;
			}
			string sPath = Path.Combine(Application.StartupPath, this.dataFileName);
			if (File.Exists(sPath))
			{
				AppSession.EditMode = true;
			}

			Cursor = System.Windows.Forms.Cursors.WaitCursor;
			NoticeForm objWait = new NoticeForm();
			objWait.Show();
			objWait.Message = MainWindowControls.GetText(61804.ToString());
			objWait.TopMost = true;
			objWait.Refresh();
			System.Windows.Forms.Application.DoEvents();

			// The advanced tab is left while its grid is rebuilt and is selected again once
			// loading ends.
			if (this.mainTabs.SelectedTab == this.advancedTab)
			{
				this.mainTabs.SelectedTab = this.diagnosticsTab;
			}

			// Populate without binding, Reset, Verify, ApplyAlternate and Release run in this
			// order, then Populate with binding fills nodeGrid from the processed tables.
			this.catalog.Populate(this.nodeGrid, 4, false);
			this.catalog.Reset();
			this.CheckDataTables();
			this.ApplyAlternateRows();
			this.ReleaseDataSource();
			this.catalog.Populate(this.nodeGrid, 4, true);

			objWait.Hide();
			objWait.TopMost = false;
			objWait.Dispose();
			Cursor = System.Windows.Forms.Cursors.Arrow;

			this.mainTabs.SelectedTab = this.advancedTab;
			this.UpdateButtonStates(4);
			this.ApplyGridLayout();
			this.LayoutButtons();
			Focus();
		}

		/// <summary>
		/// Each of these three helpers runs its catalog step only if the recent list is non-empty
		/// and the catalog has the node table.
		/// </summary>
		private void CheckDataTables()
		{
			if (this.recentList.GetItems().Length == 0) return;
			if (this.catalog == null) return;
			if (this.catalog.Tables.Count == 0) return;
			if (this.catalog.Tables[MetadataDataSet.NodeTableName] == null) return;
			this.catalog.Verify();
		}

		private void ApplyAlternateRows()
		{
			if (this.recentList.GetItems().Length == 0) return;
			// A checked alternateViewRadio skips ApplyAlternate.
			if (this.alternateViewRadio.Checked) return;
			if (this.catalog == null) return;
			if (this.catalog.Tables.Count == 0) return;
			if (this.catalog.Tables[MetadataDataSet.NodeTableName] == null) return;
			this.catalog.ApplyAlternate();
		}

		private void ReleaseDataSource()
		{
			if (this.recentList.GetItems().Length == 0) return;
			if (this.catalog == null) return;
			if (this.catalog.Tables.Count == 0) return;
			if (this.catalog.Tables[MetadataDataSet.NodeTableName] == null) return;
			this.catalog.Release();
		}

		private void UpdateCaptionCount(object sender, System.EventArgs e)
		{
			PickRandomDelay();
			// The tab switch and button update happen before the question, so they stay even when
			// the user answers No.
			this.mainTabs.SelectedTab = this.advancedTab;
			this.UpdateButtonStates(4);

			string sQuestion = MainWindowControls.GetText(90033.ToString());
			if (Dialogs.Show(this, sQuestion) != DialogResult.Yes) {return;}

			if (this.catalog == null) return;
			if (this.catalog.Tables.Count == 0) return;
			if (this.catalog.Tables[MetadataDataSet.NodeTableName] == null) return;
			if (this.catalog.Tables[MetadataDataSet.NodeTableName].Rows == null) return;
			// An empty node table leaves the caption unchanged and shows no wait form.
			if (this.catalog.Tables[MetadataDataSet.NodeTableName].Rows.Count <= 0) return;

			Cursor = System.Windows.Forms.Cursors.WaitCursor;
			NoticeForm objWait = new NoticeForm();
			objWait.Show();
			objWait.Refresh();
			System.Windows.Forms.Application.DoEvents();

			this.catalog.Reset();

			// The caption wraps the row count in two localized texts. With 12 rows it reads as
			// text 61240, then "12", then text 61241.
			this.nodeGrid.CaptionText = MainWindowControls.GetText(61240.ToString()) + this.catalog.Tables[MetadataDataSet.NodeTableName].Rows.Count.ToString() + MainWindowControls.GetText(61241.ToString());
			this.nodeGrid.Refresh();

			objWait.Hide();
			objWait.Dispose();
			Cursor = System.Windows.Forms.Cursors.Arrow;
			Focus();
		}
		#endregion

		#region " Interfaz Árbol de criterios "
		private void OnTreeToolBarClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Positions 1 to 3 expand, collapse or delete, and any other position runs nothing.
			switch (this.secondaryToolBar.Buttons.IndexOf(e.Button))
			{
				case 1:
					this.ExpandTree();
					break;
				case 2:
					this.CollapseTree();
					break;
				case 3:
					this.DeleteSelectedNode();
					break;
			}
		}
		#endregion

		#region " Interfaz Principal " 
		private void OnExitRequested(object sender, System.EventArgs e)
		{
			this.ConfirmExit();
		}
		#endregion

		#region " Interfaz Estructura matriz " 
		private void OnGridMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			DataGrid objGrid = (DataGrid)sender;
			if (objGrid == null)
			{
				return;
			}
			DataGrid.HitTestInfo objHitTestInfo = objGrid.HitTest(e.X, e.Y);
			// Cells toggle only in EditMode, and the toggle always targets mainGrid, whichever
			// grid raised the event.
			if (objHitTestInfo.Type == DataGrid.HitTestType.Cell && AppSession.EditMode)
			{
				this.ToggleCheckCell(ref this.mainGrid, objHitTestInfo.Row, objHitTestInfo.Column);
			}
		}

		/// <summary>
		/// Flips the boolean in column 0 of the given row. For example, a click on row 2, column 0,
		/// whose column 1 key is non-empty, turns true into false. Clicks on other columns, rows
		/// past the view's count or rows with an empty key change nothing.
		/// </summary>
		private void ToggleCheckCell(ref System.Windows.Forms.DataGrid Grid, int nRow, int nCol)
		{
			//Make sure we have a grid object
			if (Grid == null) { return; }
			//Make sure we have at least one row
			DataView objDataViewGridSource = (DataView)Grid.DataSource;
			if (objDataViewGridSource == null) { return; }
			if (objDataViewGridSource.Count == 0) { return; }

			if (nCol != 0) { return; }
			if (nRow >= objDataViewGridSource.Count) { return; }

			string sKey = Grid[nRow, 1].ToString();
			if (sKey.Length <= 0) { return; }

			// The value is written through the DataView, so it lands in the underlying row.
			objDataViewGridSource[nRow][nCol] = !(bool)objDataViewGridSource[nRow][nCol];
		}

		private void NoOpGridMouse(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}
		#endregion

		#region " Interfaz Principal " 
		private void OnNewRecordClick(object sender, System.EventArgs e)
		{
			// New records need an open assembly and a selected node. The table name passed depends on
			// the active tab, and other tabs do nothing.
			if (this.openAssemblies.Count == 0)
			{
				return;
			}
			if (this.navigationTree.SelectedNode == null)
			{
				// Without a selected node the user gets a localized message, and no record form
				// opens.
				string sMessage = MainWindowControls.GetText(90002.ToString());
				Dialogs.Show(sMessage);
				return;
			}
			PickRandomDelay();
			switch (this.mainTabs.SelectedIndex)
			{
				case 0:
				{
					ItemTreeNode objNode = (ItemTreeNode)this.navigationTree.SelectedNode;
					RecordForm objForm = new RecordForm(this.catalog, objNode.GetKey(), MetadataDataSet.MainTableName);
					objForm.ShowDialog();
					objForm.Dispose();
					objForm = null;
					break;
				}
				case 1:
				{
					ItemTreeNode objNode = (ItemTreeNode)this.navigationTree.SelectedNode;
					RecordForm objForm = new RecordForm(this.catalog, objNode.GetKey(), MetadataDataSet.DetailTableName);
					objForm.ShowDialog();
					objForm.Dispose();
					objForm = null;
					break;
				}
				default:
					break;
			}
		}

		private void OnSaveClick(object sender, System.EventArgs e)
		{
			this.SaveCatalog();
		}

		private void SaveCatalog()
		{
			if (this.recentList.GetItems().Length == 0)
			{
				return;
			}
			// WriteCatalog runs only when there is a recent list and an open assembly.
			if (this.openAssemblies.Count != 0)
			{
				this.WriteCatalog();
				Focus();
			}
		}
		#endregion
	}
}
