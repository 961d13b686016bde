using System;
using System.Drawing;
using System.IO;
using System.Reflection.Emit;
using System.Windows.Forms;
using App.Cil;
using App.Components;
using App.Signatures;
using Xunit;

namespace App.Tests
{
    public class PartsTests
    {
        [Fact]
        public void ClassifiesIlListingLines()
        {
            string prefix = HexXorDecoder.DecodeHexXor("7B7E6D");
            string separator = HexXorDecoder.DecodeHexXor("0812");
            IlLineParser branch = new IlLineParser("  " + prefix + "0000" + separator + "br.s " + prefix + "0010");
            Assert.Equal(IlKind.ILCODE, Ui.Get<IlKind>(branch, "kind"));
            Assert.Equal(prefix + "0000", Ui.Get<string>(branch, "label"));
            Assert.Equal(OpCodes.Br_S, Ui.Get<OpCode>(branch, "opCode"));
            Assert.Equal(1, Ui.Get<int>(branch, "operandSize"));
            Assert.Equal(new object[] { prefix + "0010" }, Ui.Get<System.Collections.ArrayList>(branch, "references").ToArray());

            IlLineParser literal = new IlLineParser(prefix + "0005" + separator + "ldstr \"" + prefix + "0099\"");
            Assert.Equal(4, Ui.Get<int>(literal, "operandSize"));
            Assert.Empty(Ui.Get<System.Collections.ArrayList>(literal, "references"));
            Assert.False(Ui.Get<bool>(new IlLineParser(prefix + "0006" + separator + "ret"), "hasOperand"));

            string[] lines = { "1C46404B", "515346515A", "545B5C535E5E4B", "49", "4F" };
            IlKind[] kinds = { IlKind.ILTRY, IlKind.ILCATCH, IlKind.ILFINALLY, IlKind.ILLEFTBRACE, IlKind.ILRIGHTBRACE };
            for (int i = 0; i < lines.Length; i++)
            {
                Assert.Equal(kinds[i], Ui.Get<IlKind>(new IlLineParser("    " + HexXorDecoder.DecodeHexXor(lines[i]) + " x"), "kind"));
            }
        }

        [Fact]
        public void ReadsTheSettingOfAKey()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "[main]\nname = first\n[paths]\nfolder = /tmp/data ; where data goes\n");
            Type loader = typeof(App.Models.SettingsFile).GetNestedType("FileLoader", System.Reflection.BindingFlags.NonPublic);
            object fields = Ui.Get<object>(Activator.CreateInstance(loader, file, "folder"), "fields");
            Assert.Equal("paths", Ui.Get<string>(fields, "section"));
            Assert.Equal("/tmp/data", Ui.Get<string>(fields, "value"));
            Assert.Equal("where data goes", Ui.Get<string>(fields, "comment"));
            Assert.Null(Ui.Get<string>(Ui.Get<object>(Activator.CreateInstance(loader, file, "missing"), "fields"), "value"));
        }

        [Fact]
        public void KeepsFiveRecentFilesMostRecentFirst()
        {
            Action restoreRecentFiles = Ui.KeepRecentFiles();
            RecentFilesStore store = new RecentFilesStore();
            for (int i = 1; i <= 6; i++) store.Add("/files/" + i + ".dll");
            store.Add("/files/3.dll");
            RecentFilesStore reloaded = new RecentFilesStore();
            reloaded.Load();
            Assert.Equal(new[] { "/files/3.dll", "/files/6.dll", "/files/5.dll", "/files/4.dll", "/files/2.dll" }, reloaded.GetItems());
            Assert.Equal("/files/3.dll", reloaded.GetCurrent());
            restoreRecentFiles();
        }

        [Fact]
        public void AboutBoxFormatsTheLicenceKeyOfTheSettings()
        {
            App.Models.AppSettings settings = new App.Models.AppSettings();
            Ui.Set(settings, "userName", "Ann");
            Ui.Set(settings, "userPassword", "ab12-cd34ef");
            App.Forms.AboutForm about = new App.Forms.AboutForm(settings, 1);
            string[] lines = Ui.Get<TextBox>(about, "licenseTextBox").Text.Split(new[] { "\r\n" }, StringSplitOptions.None);
            Assert.Equal(MainWindowControls.GetText("61111") + MainWindowControls.GetText("61109"), lines[0]);
            Assert.Equal(MainWindowControls.GetText("61106") + "Ann", lines[1]);
            Assert.Equal(MainWindowControls.GetText("61107") + "AB12-CD34-EF", lines[2]);
        }

        [Fact]
        public void SplitterHidesAndRestoresTheTree()
        {
            Assert.Equal(Color.FromArgb(170, 70, 30), HighlightSplitter.BlendColors(Color.FromArgb(200, 100, 0), Color.FromArgb(100, 0, 100), 70));
            Form form = new Form();
            TreeView tree = new TreeView();
            tree.Dock = DockStyle.Left;
            tree.Width = 150;
            HighlightSplitter splitter = new HighlightSplitter();
            splitter.Dock = DockStyle.Left;
            splitter.ControlToHide = tree;
            form.Controls.AddRange(new Control[] { splitter, tree });
            form.Show();
            Ui.Call(splitter, "OnClick", EventArgs.Empty);
            Ui.WaitWhile(() => Ui.Get<bool>(splitter, "isAnimating"));
            Assert.False(tree.Visible);
            Ui.Call(splitter, "OnClick", EventArgs.Empty);
            Ui.WaitWhile(() => Ui.Get<bool>(splitter, "isAnimating"));
            Assert.True(tree.Visible);
            Assert.Equal(150, tree.Width);
            form.Dispose();
        }

        [Fact]
        public void MenuItemsAreMeasuredAndDrawnWithTheirImages()
        {
            ImageList images = new ImageList();
            Bitmap red = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(red)) g.Clear(Color.Red);
            images.Images.Add(red);
            ImageMenuExtender extender = new ImageMenuExtender();
            extender.ImageList = images;
            MenuItem open = new MenuItem("Open", (EventHandler)null, Shortcut.CtrlO);
            MenuItem plain = new MenuItem("Plain");
            MenuItem separator = new MenuItem("-");
            new ContextMenu(new[] { open, plain, separator });
            extender.RegisterItem(open, "0");
            extender.RegisterItem(plain, "");
            extender.RegisterItem(separator, "");

            Bitmap canvas = new Bitmap(200, 24);
            using (Graphics g = Graphics.FromImage(canvas))
            {
                MeasureItemEventArgs size = new MeasureItemEventArgs(g, 0);
                Ui.Call(open, "OnMeasureItem", size);
                MeasureItemEventArgs plainSize = new MeasureItemEventArgs(g, 1);
                Ui.Call(plain, "OnMeasureItem", plainSize);
                Assert.True(size.ItemHeight >= 20);
                Assert.True(size.ItemWidth > plainSize.ItemWidth);
                MeasureItemEventArgs line = new MeasureItemEventArgs(g, 2);
                Ui.Call(separator, "OnMeasureItem", line);
                Assert.Equal(8, line.ItemHeight);

                Ui.Call(open, "OnDrawItem", new DrawItemEventArgs(g, SystemInformation.MenuFont, new Rectangle(0, 0, 200, 24), 0, DrawItemState.None));
                Assert.Equal(Color.Red.ToArgb(), canvas.GetPixel(8, 12).ToArgb());
                Ui.Call(plain, "OnDrawItem", new DrawItemEventArgs(g, SystemInformation.MenuFont, new Rectangle(0, 0, 200, 24), 1, DrawItemState.None));
                Assert.Equal(SystemColors.Menu.ToArgb(), canvas.GetPixel(8, 12).ToArgb());
            }
        }
    }
}
