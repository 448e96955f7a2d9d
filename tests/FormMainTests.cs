/*
 * Exercises the folder-size window end to end against a temporary folder tree of known sizes.
 * SetUp builds the tree and shows the form, and TearDown closes the form and deletes the tree.
 * Scan and Search start the work, then pump messages until the status text reports that it
 * finished. Answer is registered before any click that opens a modal dialog, because that click
 * does not return until the dialog closes. DuringScan hooks status changes so an action lands in
 * the middle of a running scan, and every wait shares PumpUntil's 30-second limit.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

namespace telteNia.Tests
{
    // Drives the real FormMain as Program.Main shows it: controls are found by name, buttons and
    // menu items clicked, messages pumped until timer2 has run the scan, and modal dialogs answered
    // from Application.Idle.
    [TestFixture, RequiresSTA]
    public class FormMainTests
    {
        /// <summary>
        /// Recreated in every SetUp. TearDown closes it unless a test has already disposed it.
        /// </summary>
        private FormMain form;
        private string root;

        [SetUp]
        public void Open()
        {
            // A unique folder under the temp path, so runs never share or collide with leftovers.
            root = Path.Combine(Path.GetTempPath(), "klasor-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "alpha", "inner"));
            Directory.CreateDirectory(Path.Combine(root, "empty"));
            // big.bin is 3,145,728 bytes. With note.txt's 7 bytes and top.txt's 1 byte, the scan
            // expects 3,145,736 bytes in three files.
            File.WriteAllBytes(Path.Combine(root, "alpha", "big.bin"), new byte[3 * 1024 * 1024]);
            File.WriteAllText(Path.Combine(root, "alpha", "inner", "note.txt"), "merhaba");
            File.WriteAllText(Path.Combine(root, "top.txt"), "x");
            form = new FormMain();
            form.Show();
            // Gives the form 200 ms of message processing so work queued at startup completes
            // before a test reads its controls.
            Pump(200);
        }

        [TearDown]
        public void Close()
        {
            if (!form.IsDisposed)
                form.Close();
            // FormMain_Disposed restarts timer1, whose tick may end the application: let it come
            // here and not during the next test.
            Pump(1300);
            // The recursive delete also removes the wide tree that some tests add.
            Directory.Delete(root, true);
        }

        [Test]
        public void Start_ListsDrivesWithGreenLight()
        {
            Assert.AreEqual("Klasör Boyutu", form.Text);
            foreach (DriveInfo d in DriveInfo.GetDrives())
                CollectionAssert.Contains(Folders.Items, d.ToString());
            // Samples the centre pixel of the EkBilg image, which is expected to be solid green at
            // start.
            Assert.AreEqual(Color.Green.ToArgb(), ((Bitmap)Item("EkBilg").Image).GetPixel(8, 8).ToArgb());
        }

        [Test]
        public void DriveFacts_FillPanelOrSayNoDisk()
        {
            // Picks the first ready drive with a short root name, so the form can read its type,
            // format and sizes.
            DriveInfo drive = DriveInfo.GetDrives().First(d => d.IsReady && d.Name.Length <= 3);
            Folders.SelectedItem = drive.ToString();
            Assert.IsTrue(C("pDriveinfo").Visible);
            Assert.AreEqual("Disk türü :" + drive.DriveType, C("lbldtype").Text);
            Assert.AreEqual("Dosya sistemi : " + drive.DriveFormat, C("lblformat").Text);
            StringAssert.Contains(drive.TotalSize.ToString("N0"), C("lbldcur").Text);
            // The used space, total less free; free space may move a little between the reads.
            string used = Regex.Match(C("lblstotal").Text, @"\(([\d.,]+) bayt\)").Groups[1].Value;
            // 64L << 20 is a tolerance of 67,108,864 bytes (64 MiB) passed as AreEqual's delta.
            Assert.AreEqual(drive.TotalSize - drive.TotalFreeSpace, long.Parse(used, System.Globalization.NumberStyles.AllowThousands), 64L << 20);

            Folders.SelectedItem = "C:\\";
            Assert.AreEqual("Disk seçilmedi..", C("lblvname").Text);
        }

        [Test]
        public void Refresh_ReadsDrivesAgain()
        {
            // A stale entry the refresh must drop, since afterwards the list has to equal the
            // drive list exactly.
            Folders.Items.Add("eski");
            // Invokes the protected OnClick by reflection, which raises Click as a user click
            // would.
            Raise(C("btnyenile"), "OnClick", EventArgs.Empty);
            CollectionAssert.AreEqual(DriveInfo.GetDrives().Select(d => d.ToString()).ToArray(), Folders.Items);
        }

        [Test]
        public void AddFolder_AddsChosenFolderAndCancelAddsNothing()
        {
            int before = Folders.Items.Count;
            // Registered before the click, because PerformClick blocks in the modal dialog and the
            // Idle handler answers from inside that modal loop.
            Answer("DialogForm", d => Click(d, "Cancel"));
            ((ToolStripMenuItem)Item("mnuAdd")).PerformClick();
            Assert.AreEqual(before, Folders.Items.Count);

            Answer("DialogForm", d =>
            {
                // Opens My Computer and the folders down to root in the dialog's tree, as a user
                // would, and selects root.
                TreeView tree = d.Controls.OfType<TreeView>().First();
                // RealPath is read by reflection because the node type is known only at run time.
                Func<TreeNode, string> real = n => (string)n.GetType().GetProperty("RealPath").GetValue(n, null);
                tree.Nodes[0].Expand();
                TreeNode node = tree.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "My Computer");
                while (real(node) != root)
                {
                    node.Expand();
                    // Among the children that are root or one of its ancestors, the longest path
                    // is the next step down. Ancestry is tested with '/' separators, so the walk
                    // expects Unix-style paths.
                    node = node.Nodes.Cast<TreeNode>().Where(n => real(n) == root || root.StartsWith(real(n).TrimEnd('/') + "/")).OrderBy(n => real(n).Length).Last();
                }
                tree.SelectedNode = node;
                Click(d, "OK");
            });
            ((ToolStripMenuItem)Item("mnuAdd")).PerformClick();
            Assert.AreEqual(before + 1, Folders.Items.Count);
            Assert.AreEqual(root, Folders.SelectedItem);
            StringAssert.Contains(root, C("lbldrive").Text);
        }

        [Test]
        public void Scan_ShowsSizesCountsAndSpace()
        {
            Scan(root);
            // Counts the three files big.bin, note.txt and top.txt; folders are not counted.
            Assert.AreEqual("Tarama bitti! Toplam dosya sayısı : 3", Status);
            StringAssert.Contains("3 Mb (3 dosya)", Tree.Nodes[0].Text);
            StringAssert.Contains("3 Mb (2 dosya)", Node("alpha").Text);
            // <1 Mb is how a nonzero size below one megabyte is shown.
            StringAssert.Contains("<1 Mb (1 dosya)", Node("top.txt").Text);
            StringAssert.Contains("0 Mb (0 dosya)", Node("empty").Text);
            // An empty folder gets no child nodes.
            Assert.AreEqual(0, Node("empty").Nodes.Count);

            // 3,145,728 + 7 + 1 = 3,145,736, the sum of the file lengths, shown in N0 format after
            // the rounded megabytes.
            long fs = 3 * 1024 * 1024 + 7 + 1;
            Assert.AreEqual("Dizin disk alanı : 3 Mb (" + fs.ToString("N0") + " bayt)", C("lblspace").Text);
            StringAssert.StartsWith("Tarama sonrası ayrılabilir alan : ", C("lbltspace").Text);
        }

        [Test]
        public void Search_MarksMatchesCancelChangesNothingCollapseFirst()
        {
            Scan(root);
            // A match is highlighted yellow and its ancestors are expanded so it is visible.
            Search("note", false, true);
            Assert.AreEqual(Color.Yellow, Node("note.txt").BackColor);
            Assert.IsTrue(Node("inner").IsExpanded && Node("alpha").IsExpanded);
            Assert.AreEqual(Color.White, Node("top.txt").BackColor);
            Assert.AreEqual("Arama bitti! Toplam 1 sonuç bulundu..", Status);

            // A cancelled dialog leaves top.txt white, and the status keeps the previous search's
            // result.
            Search("top", false, false);
            Assert.AreEqual(Color.White, Node("top.txt").BackColor);
            Assert.AreEqual("Arama bitti! Toplam 1 sonuç bulundu..", Status);

            // Collapse first and find nothing: the root closes and the earlier yellow highlight is
            // cleared.
            Search("yok", true, true);
            Assert.IsFalse(Tree.Nodes[0].IsExpanded);
            Assert.AreEqual(Color.White, Node("note.txt").BackColor);
            Assert.AreEqual("Arama bitti! Toplam 0 sonuç bulundu..", Status);

            // A search started during a rescan, while the tree is empty, is skipped. The scan pumps
            // messages inside DoEvents, where Mono raises no Idle: the answer is queued instead.
            string wide = WideTree();
            Exception thrown = null;
            DuringScan(wide, () =>
            {
                form.BeginInvoke((Action)(() => Click(Application.OpenForms.OfType<FormSearch>().First(), "Tamam")));
                // Any exception from the search is captured, so the assertion below reports it
                // instead of letting it escape the pump.
                try { ((ToolStripMenuItem)Item("mnuSearch")).PerformClick(); }
                catch (Exception e) { thrown = e; }
            });
            // Starts the scan that the DuringScan hook watches; the search runs inside it.
            Scan(wide);
            Assert.IsNull(thrown);
            // 40 files, 10 in the d folders plus 30 in the s folders, show that the skipped search
            // left the scan intact.
            Assert.AreEqual("Tarama bitti! Toplam dosya sayısı : 40", Status);
        }

        [Test]
        public void About_OpensAndClosesWithOk()
        {
            Form about = null;
            string shown = null;
            // The label text is captured while the dialog is still shown.
            Answer("AboutBox", d => { about = d; shown = d.Controls.Find("lblName", true)[0].Text; Click(d, "Tamam"); });
            ((ToolStripMenuItem)Item("mnuinfo")).PerformClick();
            StringAssert.StartsWith("Klasör Boyutu", shown);
            StringAssert.Contains(typeof(FormMain).Assembly.GetName().Version.ToString(), shown);
            Assert.AreEqual(DialogResult.OK, about.DialogResult);
            // Not visible means the OK click ended the modal dialog.
            Assert.IsFalse(about.Visible);
        }

        [Test]
        public void NodePath_ShowsInStatus()
        {
            Scan(root);
            Tree.SelectedNode = Node("alpha");
            // Selecting a node puts its full path in the status, and the root node gives an empty
            // status.
            Assert.AreEqual(Path.Combine(root, "alpha"), Status);
            Tree.SelectedNode = Tree.Nodes[0];
            Assert.AreEqual("", Status);
        }

        [Test]
        public void Copy_PutsStatusOnClipboardAndEmptyCopiesNothing()
        {
            Scan(root);
            Tree.SelectedNode = Node("alpha");
            List<string> seen = new List<string>();
            // Records every status change, since "kopyalandı.." appears only briefly before the
            // path returns.
            Item("lblstatus").TextChanged += delegate { seen.Add(Status); };
            Item("lblstatus").PerformClick();
            CollectionAssert.Contains(seen, "kopyalandı..");
            Assert.AreEqual(Path.Combine(root, "alpha"), Clipboard.GetText());
            Assert.AreEqual(Path.Combine(root, "alpha"), Status);

            Tree.SelectedNode = Tree.Nodes[0];
            Item("lblstatus").PerformClick();
            // With an empty status, the clipboard is expected to hold no text after the click.
            Assert.IsFalse(Clipboard.ContainsText());
        }

        [Test]
        public void WebsiteLink_MissingBrowserIsSwallowed()
        {
            LinkLabel link = (LinkLabel)C("linkLabel1");
            string path = Environment.GetEnvironmentVariable("PATH");
            // An empty PATH makes starting a browser fail. The link click must absorb that failure
            // and still mark the link visited.
            Environment.SetEnvironmentVariable("PATH", "");
            try
            {
                Raise(link, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(link.Links[0]));
            }
            finally { Environment.SetEnvironmentVariable("PATH", path); }
            Assert.IsTrue(link.LinkVisited);
        }

        [Test]
        public void Cancel_StopsOnlyTheScan()
        {
            string wide = WideTree();
            DuringScan(wide, () => ((Button)C("btniptal")).PerformClick());
            Scan(wide);
            // Waits past a timer1 tick, so a cancel that also ended the application would show up
            // as a disposed form.
            Pump(1500);
            Assert.IsFalse(form.IsDisposed);
            Assert.IsTrue(Item("mnuAra").Visible);
            List<TreeNode> all = All(Tree.Nodes).ToList();
            Assert.IsTrue(all.Any(n => n.Text == "İşlem iptal edildi..."));
            // The final count must equal the nodes with image index 2, the file nodes reached
            // before the cancel.
            Assert.AreEqual("Tarama bitti! Toplam dosya sayısı : " + all.Count(n => n.ImageIndex == 2), Status);
        }

        [TestCase("mnuExit")]
        [TestCase("window")]
        public void Exit_DuringScan_EndsOnceScanUnwound(string how)
        {
            string wide = WideTree();
            int nodesAtClose = -1;
            // Records the cancellation markers present when a close actually proceeds. A value of
            // -1 or zero would mean the form closed without the scan unwinding first.
            form.FormClosing += (s, e) =>
            {
                if (!e.Cancel)
                    nodesAtClose = All(Tree.Nodes).Count(n => n.Text == "İşlem iptal edildi...");
            };
            DuringScan(wide, () =>
            {
                if (how == "window") form.Close();
                else ((ToolStripMenuItem)Item(how)).PerformClick();
            });
            // Only starts the scan, since Scan would wait for a finished status that never arrives
            // once the form closes.
            StartScan(wide);
            PumpUntil(() => form.IsDisposed);
            Assert.Greater(nodesAtClose, 0);
        }

        // Ten folders of three subfolders, one file in each folder.
        private string WideTree()
        {
            string wide = Path.Combine(root, "wide");
            for (int d = 0; d < 10; d++)
                for (int s = 0; s < 3; s++)
                {
                    // Thirty subfolders with one file each, plus one f.txt per d folder that is
                    // rewritten three times, for 40 files in all.
                    Directory.CreateDirectory(Path.Combine(wide, "d" + d, "s" + s));
                    File.WriteAllText(Path.Combine(wide, "d" + d, "s" + s, "f.txt"), "x");
                    File.WriteAllText(Path.Combine(wide, "d" + d, "f.txt"), "x");
                }
            return wide;
        }

        // Queues act once ScanFolder has entered the second folder under wide, so it runs while the
        // scan pumps messages, with one folder fully scanned before it.
        private void DuringScan(string wide, Action act)
        {
            int tops = 0;
            Item("lblstatus").TextChanged += delegate
            {
                // Counts status texts naming a direct child of wide and fires only on the second.
                // Later changes push tops past 2, so act never fires again.
                if (Path.GetDirectoryName(Status) == wide && ++tops == 2)
                    form.BeginInvoke(act);
            };
        }

        private void StartScan(string folder)
        {
            // Adds the folder to the combo box and selects it, the way an added folder appears.
            Folders.Items.Add(folder);
            Folders.SelectedItem = folder;
            ((Button)C("btnTara")).PerformClick();
        }

        private void Scan(string folder)
        {
            StartScan(folder);
            PumpUntil(() => Status.StartsWith("Tarama bitti!"));
        }

        private void Search(string text, bool collapse, bool ok)
        {
            Answer("FormSearch", d =>
            {
                ((FormSearch)d).txtFind.Text = text;
                ((FormSearch)d).chkCollapse.Checked = collapse;
                Click(d, ok ? "Tamam" : "İptal");
            });
            ((ToolStripMenuItem)Item("mnuSearch")).PerformClick();
        }

        private Control C(string name)
        {
            // Searches nested controls. An absent name gives an empty array, and [0] then throws
            // IndexOutOfRangeException.
            return form.Controls.Find(name, true)[0];
        }

        private ComboBox Folders { get { return (ComboBox)C("cmbFolder"); } }

        private TreeView Tree { get { return (TreeView)C("treeView1"); } }

        private string Status { get { return Item("lblstatus").Text; } }

        private ToolStripItem Item(string name)
        {
            // Menu items and status-strip items form one depth-first sequence. First throws if no
            // item has the name.
            return Items(((ToolStrip)C("mnuMain")).Items).Concat(Items(((ToolStrip)C("statStrip")).Items)).First(i => i.Name == name);
        }

        private static IEnumerable<ToolStripItem> Items(ToolStripItemCollection items)
        {
            foreach (ToolStripItem i in items)
            {
                yield return i;
                if (i is ToolStripDropDownItem)
                    foreach (ToolStripItem c in Items(((ToolStripDropDownItem)i).DropDownItems))
                        yield return c;
            }
        }

        private TreeNode Node(string leaf)
        {
            // Matches by suffix because node texts put the size before the name, as the Contains
            // checks in the scan test show.
            return All(Tree.Nodes).First(n => n.Text.EndsWith(leaf));
        }

        private static IEnumerable<TreeNode> All(TreeNodeCollection nodes)
        {
            foreach (TreeNode n in nodes)
            {
                yield return n;
                foreach (TreeNode c in All(n.Nodes))
                    yield return c;
            }
        }

        // Answers the next modal dialog whose class is named typeName, once its loop is idle.
        private static void Answer(string typeName, Action<Form> act)
        {
            EventHandler idle = null;
            idle = delegate
            {
                // Requiring Visible keeps a dialog that exists but is not yet shown from being
                // answered early.
                Form d = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == typeName && f.Visible);
                // Keeps waiting through idle periods until the dialog appears.
                if (d == null)
                    return;
                // Unhooked before act runs, so it answers exactly one dialog and act's own clicks
                // cannot re-enter it.
                Application.Idle -= idle;
                act(d);
            };
            Application.Idle += idle;
        }

        private static void Click(Form dialog, string text)
        {
            // Covers the dialog's controls and their direct children one level deep, so a button
            // inside a panel is still found.
            Control[] all = dialog.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.Cast<Control>())).ToArray();
            all.OfType<Button>().First(b => b.Text == text).PerformClick();
        }

        private static void Raise(Control target, string method, EventArgs e)
        {
            // Finds the non-public instance overload whose single parameter is exactly e's runtime
            // type.
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(target, new object[] { e });
        }

        private static void Pump(int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            PumpUntil(() => DateTime.Now >= end);
        }

        private static void PumpUntil(Func<bool> done)
        {
            // Each wait gets a 30-second ceiling, and the Assert fails the test instead of letting
            // it hang.
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!done())
            {
                Assert.Less(DateTime.Now, end, "timed out");
                Application.DoEvents();
                // The sleep keeps the loop from spinning at full CPU between batches of messages.
                Thread.Sleep(10);
            }
        }
    }
}
