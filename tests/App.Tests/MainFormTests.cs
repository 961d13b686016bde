using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using App.Signatures;
using App.Ui;
using Xunit;

namespace App.Tests
{
    public class MainFormTests : IDisposable
    {
        private readonly string dataFile = Path.Combine(Application.StartupPath, "catalog.xml");
        private readonly string library = SampleAssemblies.Build(SampleAssemblies.Library, "Lib");
        private readonly string tools = SampleAssemblies.Build(SampleAssemblies.Tools, "Tools");
        private readonly Action restoreRecentFiles = Ui.KeepRecentFiles();
        private MainForm form;

        public MainFormTests()
        {
            File.Delete(this.dataFile);
            AppSession.EditMode = false;
            this.form = new MainForm();
            this.form.Show();
        }

        public void Dispose()
        {
            this.form.Dispose();
            File.Delete(this.dataFile);
            this.restoreRecentFiles();
        }

        private TreeView Tree
        {
            get { return Ui.Get<TreeView>(this.form, "navigationTree"); }
        }

        private MetadataDataSet Catalog
        {
            get { return Ui.Get<MetadataDataSet>(this.form, "catalog"); }
        }

        private ItemTreeNode Node(string text)
        {
            return this.Tree.Nodes.Cast<TreeNode>().SelectMany(Flatten).Cast<ItemTreeNode>().First(n => n.Text == text);
        }

        private static System.Collections.Generic.IEnumerable<TreeNode> Flatten(TreeNode node)
        {
            return new[] { node }.Concat(node.Nodes.Cast<TreeNode>().SelectMany(Flatten));
        }

        private void Select(string text)
        {
            Ui.Call(this.form, "OnTreeNodeSelected", this.Tree, new TreeViewEventArgs(this.Node(text), TreeViewAction.ByMouse));
        }

        private void ClickTool(string toolBar, int index)
        {
            ToolBar bar = Ui.Get<ToolBar>(this.form, toolBar);
            Ui.Call(this.form, toolBar == "mainToolBar" ? "OnMainToolBarClick" : "OnTreeToolBarClick", bar, new ToolBarButtonClickEventArgs(bar.Buttons[index]));
        }

        private DataView Shown(string grid)
        {
            return (DataView)Ui.Get<DataGrid>(this.form, grid).DataSource;
        }

        [Fact]
        public void OpensEditsRecordsSavesAndReopensAssemblies()
        {
            string caption = this.form.Text;
            this.ClickTool("mainToolBar", 2);
            Assert.Equal(caption, this.form.Text);
            Ui.Call(this.form, "OpenAssembly", this.library);
            Ui.Call(this.form, "OpenAssembly", this.tools);
            this.ClickTool("mainToolBar", 2);
            Assert.EndsWith(this.tools, this.form.Text);
            Assert.Equal(new[] { "Lib.dll", "Tools.dll" }, this.Tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal(new[] { "Width", "Label", ".ctor", "Area", "Clear" }, this.Node("Lib.Shape").Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal(new[] { "scale", "offset" }, this.Node("Area").Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal("Tools.IRunner", this.Node("Tools.IRunner").Text);

            this.Select("Lib.Shape");
            Assert.Equal(5, this.Shown("mainGrid").Count);
            Assert.Equal("Field Width", this.Shown("mainGrid")[0]["Text"]);

            Ui.Answer("EditDialog", dialog =>
            {
                Ui.Get<TextBox>(dialog, "descriptionTextBox").Text = "Measured shapes";
                Ui.Click(dialog, "okButton");
            });
            Ui.Call(this.form, "OnEditClick", null, EventArgs.Empty);
            Ui.Answer("RecordForm", dialog =>
            {
                Ui.Get<TextBox>(dialog, "recordTextBox").Text = "Checked by hand";
                Ui.Click(dialog, "addButton");
            });
            Ui.Call(this.form, "OnNewRecordClick", null, EventArgs.Empty);
            Assert.Equal(6, this.Shown("mainGrid").Count);
            this.ClickTool("mainToolBar", 8);
            Assert.True(File.Exists(this.dataFile));

            this.form.Dispose();
            this.form = new MainForm();
            this.form.Show();
            Menu.MenuItemCollection recent = Ui.Get<MenuItem>(this.form, "recentMenuItem").MenuItems;
            Assert.Equal(this.tools, recent[0].Text);
            Assert.Equal(this.library, recent[1].Text);
            recent[1].PerformClick();
            Assert.Equal(this.library, Ui.Get<MenuItem>(this.form, "recentMenuItem").MenuItems[0].Text);
            Assert.EndsWith(this.library, this.form.Text);

            string key = this.Node("Lib.Shape").GetKey();
            Assert.Equal("Measured shapes", this.Catalog.Tables[MetadataDataSet.NodeTableName].Rows.Find(key)["Description"]);
            this.Select("Lib.Shape");
            Assert.Equal("Checked by hand", this.Shown("mainGrid")[5]["Text"]);
            Assert.Equal(1, this.Tree.Nodes.Count);
        }

        [Fact]
        public void TogglesOnlyTheCheckColumnOfTheMainGrid()
        {
            Ui.Call(this.form, "OpenAssembly", this.library);
            this.Select("Lib.Shape");
            DataGrid grid = Ui.Get<DataGrid>(this.form, "mainGrid");
            Ui.Call(this.form, "ToggleCheckCell", grid, 1, 0);
            Ui.Call(this.form, "ToggleCheckCell", grid, 2, 1);
            Assert.Equal(new object[] { false, true, false }, this.Shown("mainGrid").Cast<DataRowView>().Take(3).Select(r => r[0]));
        }

        [Fact]
        public void DeletesExpandsCollapsesCountsAndRefreshes()
        {
            Ui.Call(this.form, "OpenAssembly", this.library);
            this.Select("Lib.Shape");
            string key = this.Node("Lib.Shape").GetKey();

            Ui.AnswerMessage(DialogResult.No);
            this.ClickTool("secondaryToolBar", 3);
            Assert.NotNull(this.Node("Lib.Shape"));
            Ui.AnswerMessage(DialogResult.Yes);
            this.ClickTool("secondaryToolBar", 3);
            Assert.Equal(new[] { "Lib.dll", "<Module>", "Lib.Point", "X", "Make", "x", "y", "z" }, Flatten(this.Tree.Nodes[0]).Select(n => n.Text));
            DataTable nodes = this.Catalog.Tables[MetadataDataSet.NodeTableName];
            Assert.DoesNotContain(nodes.Rows.Cast<DataRow>(), r => ((string)r["Key"]).StartsWith(key));
            Assert.DoesNotContain(this.Catalog.Tables[MetadataDataSet.MainTableName].Rows.Cast<DataRow>(), r => ((string)r["Key"]).StartsWith(key));

            Ui.AnswerMessage(DialogResult.Yes);
            Ui.Call(this.form, "UpdateCaptionCount", null, EventArgs.Empty);
            DataGrid nodeGrid = Ui.Get<DataGrid>(this.form, "nodeGrid");
            Assert.Equal(MainWindowControls.GetText("61240") + nodes.Rows.Count + MainWindowControls.GetText("61241"), nodeGrid.CaptionText);

            Ui.Call(this.form, "ReloadAllData", null, EventArgs.Empty);
            Assert.Equal(nodes.Rows.Count, this.Shown("nodeGrid").Count);
            Assert.Equal(System.Drawing.Color.Lavender, Ui.Get<DataGrid>(this.form, "nodeGrid").AlternatingBackColor);
            Assert.Same(Ui.Get<TabPage>(this.form, "advancedTab"), Ui.Get<TabControl>(this.form, "mainTabs").SelectedTab);
            Ui.Call(this.form, "RefreshGrid", null, EventArgs.Empty);
            Assert.Equal(this.Catalog.Tables[MetadataDataSet.MainTableName].Rows.Count, this.Shown("mainGrid").Count);

            this.ClickTool("secondaryToolBar", 1);
            Assert.True(this.Node("Lib.Point").IsExpanded);
            this.ClickTool("secondaryToolBar", 2);
            Assert.False(this.Tree.Nodes[0].IsExpanded);
        }

        [Fact]
        public void OpensAboutProjectAndExitDialogs()
        {
            string licence = null;
            Ui.Answer("AboutForm", about =>
            {
                licence = Ui.Get<TextBox>(about, "licenseTextBox").Text;
                about.Close();
            });
            this.ClickTool("mainToolBar", 13);
            Assert.StartsWith(MainWindowControls.GetText("61111") + MainWindowControls.GetText("61100"), licence);
            Assert.Contains(MainWindowControls.GetText("61107"), licence);

            bool refused = false;
            Ui.Answer("ProjectDialog", dialog =>
            {
                Ui.Click(dialog, "buttonOk");
                refused = dialog.Visible && dialog.DialogResult == DialogResult.None;
                Ui.Get<TextBox>(dialog, "textProjectName").Text = "Survey";
                Ui.Get<TextBox>(dialog, "textCreator").Text = "Ann";
                Ui.Click(dialog, "buttonOk");
            });
            this.ClickTool("mainToolBar", 9);
            Assert.True(refused);
            Assert.Equal("Survey - Ann - " + DateTime.Today.ToShortDateString(), Ui.Get<StatusBar>(this.form, "statusBar").Text);

            Ui.AnswerMessage(DialogResult.No);
            Ui.Call(this.form, "OnExitRequested", null, EventArgs.Empty);
            Assert.True(this.form.Visible);
        }
    }
}
