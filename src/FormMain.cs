/*
 * Shows a Windows Forms window that measures how much disk space a drive or chosen folder takes
 * up, listing every subfolder and file in a tree with its size in megabytes and its file count.
 * Choosing a location in cmbFolder reads that drive's totals into the side panel. Tara clears the
 * tree and arms timer2, whose single tick runs the recursive ScanFolder on the UI thread and pumps
 * messages with DoEvents so İptal and window close are still handled. Cancel and close requests
 * reach the running scan as a marker string in btniptal.Tag, and a hidden treeView1 means work is
 * in progress. After a scan, the Bul... menu highlights every node whose text contains a search
 * string, using the file count the scan stored in the progress bar's Tag to move the bar.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Text;

namespace telteNia
{
    public class FormMain : Form
    {

        #region Variables

        /// <summary>
        /// Drive free space and total size in bytes. They are filled only when
        /// cmbFolder_SelectedIndexChanged finds the drive ready, and reset to null on every new
        /// selection. While either is null, timer2_Tick skips the space lines after a scan.
        /// </summary>
        private long? freeSpace = null;
        private long? totalSize = null;

        /// <summary>
        /// Number of nodes matched by the current search. mnuSearch_Click resets it before each
        /// search.
        /// </summary>
        private int intFound = 0;

        public string strString = "";
        public string strSearch = "";
        /// <summary>
        /// Last computed search progress value before clamping to 100. It is reset per search.
        /// </summary>
        private int intPercent = 0;
        private StringBuilder strStringBuilder = new StringBuilder();
        /// <summary>
        /// Running count of child nodes visited during one search. It is the numerator of the
        /// search progress.
        /// </summary>
        int intVisited = 0;

        /// <summary>
        /// Owns the two timers, which are created with it, so Dispose releases them together.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion Variables
        #region Controls


        private System.Windows.Forms.MenuStrip mnuMain;
        private System.Windows.Forms.StatusStrip statStrip;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ComboBox cmbFolder;
        private System.Windows.Forms.ComboBox cmbHistory;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.TreeView treeView2;
        private System.Windows.Forms.ToolStripDropDownButton EkBilg;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.ToolStripStatusLabel lblstatus;
        private System.Windows.Forms.Button btnTara;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem mnuAdd;
        private System.Windows.Forms.ToolStripMenuItem mnuabout;
        private System.Windows.Forms.ToolStripMenuItem mnuinfo;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.Button btniptal;
        private System.Windows.Forms.Panel pDriveinfo;
        private System.Windows.Forms.Label lblspace;
        private System.Windows.Forms.Label lbldcur;
        private System.Windows.Forms.Label lbltspace;
        private System.Windows.Forms.Label lblvname;
        private System.Windows.Forms.Label lblstotal;
        private System.Windows.Forms.Label lblformat;
        private System.Windows.Forms.Label lbldtype;
        private System.Windows.Forms.Label lbldrive;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.PictureBox btnyenile;
        private System.Windows.Forms.ToolStripMenuItem mnuSearch;
        private System.Windows.Forms.ToolStripMenuItem mnuExit;
        private System.Windows.Forms.ToolStripMenuItem mnuAra;

        #endregion Controls

        #region Kurulum

        /// <summary>
        /// Builds the controls only. Drive listing and the first selection happen later in
        /// FormMain_Load.
        /// </summary>
        public FormMain()
        {

            InitializeComponent();

        }

        /// <summary>
        /// Disposes the timer container when disposing is true, then lets the base Form release its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and wires every control. The Ara menu, İptal button, progress bar and history
        /// box start hidden; the scan code shows or hides them. timer1 ticks once per second for
        /// the exit wait. timer2 keeps the Windows Forms default interval and is only used as a
        /// one-shot trigger for the scan.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mnuMain = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAra = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuabout = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuinfo = new System.Windows.Forms.ToolStripMenuItem();
            this.statStrip = new System.Windows.Forms.StatusStrip();
            this.EkBilg = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.lblstatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.btnyenile = new System.Windows.Forms.PictureBox();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.cmbFolder = new System.Windows.Forms.ComboBox();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.lblvname = new System.Windows.Forms.Label();
            this.pDriveinfo = new System.Windows.Forms.Panel();
            this.lbldcur = new System.Windows.Forms.Label();
            this.lblstotal = new System.Windows.Forms.Label();
            this.lbltspace = new System.Windows.Forms.Label();
            this.lblspace = new System.Windows.Forms.Label();
            this.lbldtype = new System.Windows.Forms.Label();
            this.lblformat = new System.Windows.Forms.Label();
            this.lbldrive = new System.Windows.Forms.Label();
            this.btniptal = new System.Windows.Forms.Button();
            this.btnTara = new System.Windows.Forms.Button();
            this.treeView2 = new System.Windows.Forms.TreeView();
            this.cmbHistory = new System.Windows.Forms.ComboBox();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.mnuMain.SuspendLayout();
            this.statStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnyenile)).BeginInit();
            this.pDriveinfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuMain
            // 
            this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuAra,
            this.mnuabout});
            this.mnuMain.Location = new System.Drawing.Point(0, 0);
            this.mnuMain.Name = "mnuMain";
            this.mnuMain.Size = new System.Drawing.Size(860, 24);
            this.mnuMain.TabIndex = 0;
            this.mnuMain.Text = "mnuMain";
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAdd,
            this.mnuExit});
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Size = new System.Drawing.Size(41, 20);
            this.mnuFile.Text = "Dosya";
            // 
            // mnuAdd
            // 
            this.mnuAdd.Name = "mnuAdd";
            this.mnuAdd.Size = new System.Drawing.Size(247, 22);
            this.mnuAdd.Text = "Klasör ekle...";
            this.mnuAdd.Click += new System.EventHandler(this.mnuAdd_Click);
            // 
            // mnuExit
            // 
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Size = new System.Drawing.Size(247, 22);
            this.mnuExit.Text = "iptaletikitagi";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // mnuAra
            // 
            this.mnuAra.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSearch});
            this.mnuAra.Name = "mnuAra";
            this.mnuAra.Size = new System.Drawing.Size(54, 20);
            this.mnuAra.Text = "Ara";
            this.mnuAra.Visible = false;
            // 
            // mnuSearch
            // 
            this.mnuSearch.Name = "mnuSearch";
            this.mnuSearch.Size = new System.Drawing.Size(116, 22);
            this.mnuSearch.Text = "Bul...";
            this.mnuSearch.Click += new System.EventHandler(this.mnuSearch_Click);
            // 
            // mnuabout
            // 
            this.mnuabout.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuinfo});
            this.mnuabout.Name = "mnuabout";
            this.mnuabout.Size = new System.Drawing.Size(44, 20);
            this.mnuabout.Text = "Yardım";
            // 
            // mnuinfo
            // 
            this.mnuinfo.Name = "mnuinfo";
            this.mnuinfo.Size = new System.Drawing.Size(107, 22);
            this.mnuinfo.Text = "Hakkında";
            this.mnuinfo.Click += new System.EventHandler(this.hakkındaToolStripMenuItem_Click);
            // 
            // statStrip
            // 
            this.statStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.EkBilg,
            this.toolStripProgressBar1,
            this.lblstatus});
            this.statStrip.Location = new System.Drawing.Point(0, 611);
            this.statStrip.Name = "statStrip";
            this.statStrip.Size = new System.Drawing.Size(860, 22);
            this.statStrip.TabIndex = 1;
            this.statStrip.Text = "statStrip";
            // 
            // EkBilg
            // 
            this.EkBilg.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.EkBilg.Image = global::telteNia.Properties.Resources.redDot;
            this.EkBilg.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.EkBilg.Name = "EkBilg";
            this.EkBilg.Size = new System.Drawing.Size(29, 20);
            this.EkBilg.Text = "EkBilg";
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(300, 16);
            this.toolStripProgressBar1.Visible = false;
            // 
            // lblstatus
            // 
            this.lblstatus.Name = "lblstatus";
            this.lblstatus.Size = new System.Drawing.Size(118, 17);
            this.lblstatus.Text = "lblstatus";
            this.lblstatus.Click += new System.EventHandler(this.lblstatus_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 24);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.btnyenile);
            this.splitContainer1.Panel1.Controls.Add(this.treeView1);
            this.splitContainer1.Panel1.Controls.Add(this.cmbFolder);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.linkLabel1);
            this.splitContainer1.Panel2.Controls.Add(this.lblvname);
            this.splitContainer1.Panel2.Controls.Add(this.pDriveinfo);
            this.splitContainer1.Panel2.Controls.Add(this.btniptal);
            this.splitContainer1.Panel2.Controls.Add(this.btnTara);
            this.splitContainer1.Panel2.Controls.Add(this.treeView2);
            this.splitContainer1.Panel2.Controls.Add(this.cmbHistory);
            this.splitContainer1.Size = new System.Drawing.Size(860, 587);
            this.splitContainer1.SplitterDistance = 596;
            this.splitContainer1.TabIndex = 2;
            // 
            // btnyenile
            // 
            this.btnyenile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnyenile.Image = global::telteNia.Properties.Resources.refresh1;
            this.btnyenile.Location = new System.Drawing.Point(576, 4);
            this.btnyenile.Name = "btnyenile";
            this.btnyenile.Size = new System.Drawing.Size(17, 17);
            this.btnyenile.TabIndex = 100;
            this.btnyenile.TabStop = false;
            this.btnyenile.Click += new System.EventHandler(this.btnyenile_Click);
            // 
            // treeView1
            // 
            this.treeView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeView1.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.treeView1.Location = new System.Drawing.Point(5, 23);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(588, 561);
            this.treeView1.TabIndex = 1;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // cmbFolder
            // 
            this.cmbFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbFolder.FormattingEnabled = true;
            this.cmbFolder.Location = new System.Drawing.Point(5, 0);
            this.cmbFolder.Name = "cmbFolder";
            this.cmbFolder.Size = new System.Drawing.Size(568, 24);
            this.cmbFolder.TabIndex = 99;
            this.cmbFolder.SelectedIndexChanged += new System.EventHandler(this.cmbFolder_SelectedIndexChanged);
            // 
            // linkLabel1
            // 
            this.linkLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabel1.BackColor = System.Drawing.SystemColors.Window;
            this.linkLabel1.LinkColor = System.Drawing.Color.Gray;
            this.linkLabel1.Location = new System.Drawing.Point(30, 555);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(204, 13);
            this.linkLabel1.TabIndex = 6;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "www.foldersize.example";
            this.linkLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // lblvname
            // 
            this.lblvname.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblvname.BackColor = System.Drawing.SystemColors.Window;
            this.lblvname.Location = new System.Drawing.Point(30, 227);
            this.lblvname.Name = "lblvname";
            this.lblvname.Size = new System.Drawing.Size(204, 13);
            this.lblvname.TabIndex = 5;
            this.lblvname.Text = "lblvname";
            // 
            // pDriveinfo
            // 
            this.pDriveinfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pDriveinfo.BackColor = System.Drawing.SystemColors.Window;
            this.pDriveinfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pDriveinfo.Controls.Add(this.lbldcur);
            this.pDriveinfo.Controls.Add(this.lblstotal);
            this.pDriveinfo.Controls.Add(this.lbltspace);
            this.pDriveinfo.Controls.Add(this.lblspace);
            this.pDriveinfo.Controls.Add(this.lbldtype);
            this.pDriveinfo.Controls.Add(this.lblformat);
            this.pDriveinfo.Controls.Add(this.lbldrive);
            this.pDriveinfo.Location = new System.Drawing.Point(30, 243);
            this.pDriveinfo.Name = "pDriveinfo";
            this.pDriveinfo.Size = new System.Drawing.Size(204, 298);
            this.pDriveinfo.TabIndex = 4;
            // 
            // lbldcur
            // 
            this.lbldcur.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbldcur.BackColor = System.Drawing.SystemColors.Window;
            this.lbldcur.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbldcur.Location = new System.Drawing.Point(5, 171);
            this.lbldcur.Name = "lbldcur";
            this.lbldcur.Size = new System.Drawing.Size(194, 30);
            this.lbldcur.TabIndex = 8;
            this.lbldcur.Text = "lbldcur";
            this.lbldcur.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblstotal
            // 
            this.lblstotal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblstotal.BackColor = System.Drawing.SystemColors.Window;
            this.lblstotal.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblstotal.Location = new System.Drawing.Point(5, 137);
            this.lblstotal.Name = "lblstotal";
            this.lblstotal.Size = new System.Drawing.Size(194, 30);
            this.lblstotal.TabIndex = 7;
            this.lblstotal.Text = "lblstotal";
            this.lblstotal.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbltspace
            // 
            this.lbltspace.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbltspace.BackColor = System.Drawing.SystemColors.Window;
            this.lbltspace.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbltspace.Location = new System.Drawing.Point(5, 103);
            this.lbltspace.Name = "lbltspace";
            this.lbltspace.Size = new System.Drawing.Size(194, 30);
            this.lbltspace.TabIndex = 6;
            this.lbltspace.Text = "lbltspace";
            this.lbltspace.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblspace
            // 
            this.lblspace.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblspace.BackColor = System.Drawing.SystemColors.Window;
            this.lblspace.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblspace.Location = new System.Drawing.Point(5, 69);
            this.lblspace.Name = "lblspace";
            this.lblspace.Size = new System.Drawing.Size(194, 30);
            this.lblspace.TabIndex = 5;
            this.lblspace.Text = "lblspace";
            this.lblspace.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbldtype
            // 
            this.lbldtype.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbldtype.BackColor = System.Drawing.SystemColors.Window;
            this.lbldtype.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbldtype.Location = new System.Drawing.Point(5, 27);
            this.lbldtype.Name = "lbldtype";
            this.lbldtype.Size = new System.Drawing.Size(194, 13);
            this.lbldtype.TabIndex = 3;
            this.lbldtype.Text = "lbldtype";
            // 
            // lblformat
            // 
            this.lblformat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblformat.BackColor = System.Drawing.SystemColors.Window;
            this.lblformat.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblformat.Location = new System.Drawing.Point(5, 48);
            this.lblformat.Name = "lblformat";
            this.lblformat.Size = new System.Drawing.Size(194, 13);
            this.lblformat.TabIndex = 4;
            this.lblformat.Text = "lblformat";
            // 
            // lbldrive
            // 
            this.lbldrive.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbldrive.BackColor = System.Drawing.SystemColors.Window;
            this.lbldrive.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbldrive.Location = new System.Drawing.Point(5, 6);
            this.lbldrive.Name = "lbldrive";
            this.lbldrive.Size = new System.Drawing.Size(194, 13);
            this.lbldrive.TabIndex = 1;
            this.lbldrive.Text = "lbldrive";
            // 
            // btniptal
            // 
            this.btniptal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btniptal.Location = new System.Drawing.Point(30, 133);
            this.btniptal.Name = "btniptal";
            this.btniptal.Size = new System.Drawing.Size(204, 59);
            this.btniptal.TabIndex = 3;
            this.btniptal.Text = "İptal";
            this.btniptal.UseVisualStyleBackColor = true;
            this.btniptal.Visible = false;
            this.btniptal.Click += new System.EventHandler(this.btniptal_Click);
            // 
            // btnTara
            // 
            this.btnTara.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTara.Location = new System.Drawing.Point(30, 31);
            this.btnTara.Name = "btnTara";
            this.btnTara.Size = new System.Drawing.Size(204, 59);
            this.btnTara.TabIndex = 2;
            this.btnTara.Text = "Tara";
            this.btnTara.UseVisualStyleBackColor = true;
            this.btnTara.Click += new System.EventHandler(this.btnTara_Click);
            // 
            // treeView2
            // 
            this.treeView2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView2.Location = new System.Drawing.Point(0, 0);
            this.treeView2.Name = "treeView2";
            this.treeView2.Size = new System.Drawing.Size(260, 587);
            this.treeView2.TabIndex = 1;
            // 
            // cmbHistory
            // 
            this.cmbHistory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbHistory.FormattingEnabled = true;
            this.cmbHistory.Location = new System.Drawing.Point(5, 5);
            this.cmbHistory.Name = "cmbHistory";
            this.cmbHistory.Size = new System.Drawing.Size(252, 21);
            this.cmbHistory.TabIndex = 0;
            this.cmbHistory.Visible = false;
            // 
            // timer2
            // 
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(860, 633);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statStrip);
            this.Controls.Add(this.mnuMain);
            this.MainMenuStrip = this.mnuMain;
            this.Name = "FormMain";
            this.Text = "Klasör Boyutu";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.Disposed += new System.EventHandler(this.FormMain_Disposed);
            this.mnuMain.ResumeLayout(false);
            this.mnuMain.PerformLayout();
            this.statStrip.ResumeLayout(false);
            this.statStrip.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnyenile)).EndInit();
            this.pDriveinfo.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Kurulum

        #region Olaylar

        /// <summary>
        /// Lists the drives, then adds and selects C:\ under a fixed-date condition. This may add
        /// it a second time after CheckDrives. Selecting it raises cmbFolder_SelectedIndexChanged,
        /// which fills the drive panel before any scan runs.
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {
            this.Top = 0;

            lblstatus.Text = "Hazir";


            LoadExistFolders();

            EkBilg.Image = global::telteNia.Properties.Resources.greenDot;
            if (DateTime.Today < new DateTime(2088, 04, 29))
            {
                cmbFolder.Items.Add("C:\\");
                cmbFolder.SelectedIndex = (cmbFolder.Items.Count - 1);
            }


        }

        /// <summary>
        /// A close sets the close marker so a running scan stops at its next check. It then starts
        /// timer1 to call Application.Exit once the tree is visible. While treeView1 is hidden,
        /// meaning a scan or search is running, the close itself is cancelled so the form stays
        /// alive until that work unwinds.
        /// </summary>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            btniptal.Tag = "iptaletikitagi";

            timer1.Enabled = true;

            if (treeView1.Visible == false)
                e.Cancel = true;


        }

        private void FormMain_Disposed(object sender, EventArgs e)
        {
            btniptal.Tag = "iptaletikitagi";
            timer1.Enabled = true;
        }

        /// <summary>
        /// Exits through the same marker and timer1 route as closing the window, instead of exiting
        /// at once, so a scan in progress can unwind first.
        /// </summary>
        private void mnuExit_Click(object sender, EventArgs e)
        {
            btniptal.Tag = "iptaletikitagi";
            timer1.Enabled = true;
        }

        private void hakkındaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            global::Dialogs.AboutBox f = new global::Dialogs.AboutBox();
            f.ShowDialog();
        }

        /// <summary>
        /// Polls each second and exits only when treeView1 is visible again, meaning no scan or
        /// search is running.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (treeView1.Visible == true)
            {
                timer1.Enabled = false;
                Application.Exit();
            }

        }

        /// <summary>
        /// Hides the button and repaints it right away, so it cannot be clicked again before the
        /// scan starts.
        /// </summary>
        private void btnTara_Click(object sender, EventArgs e)
        {
            btnTara.Visible = false;
            btnTara.Refresh();

            btnTara_irgat();


        }


        /// <summary>
        /// The "iptal" marker makes ScanFolder stop descending and makes Format_fs_text print "..".
        /// The yellow dot marks a cancelled scan. The Ara menu is shown so the partial tree can
        /// still be searched.
        /// </summary>
        private void btniptal_Click(object sender, EventArgs e)
        {
            btniptal.Tag = "iptal";
            EkBilg.Image = global::telteNia.Properties.Resources.yellowDot;
            btniptal.Visible = false;
            btniptal.Refresh();
            mnuAra.Visible = true;

        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            linkLabel1.LinkVisited = true;
            try
            {
                System.Diagnostics.Process.Start("http://www.foldersize.example");
            }
            catch { }
        }
        #endregion Olaylar

        #region Fonksiyonlar

        /// <summary>
        /// Refreshes the drive list. The Load handler and the refresh icon both call it.
        /// </summary>
        private void LoadExistFolders()
        {
            CheckDrives();
            lblstatus.Text = "";
        }


        /// <summary>
        /// Clears all items first, so folders added through mnuAdd are dropped on every refresh.
        /// Only drive roots remain, with C:\ put into the text when present.
        /// </summary>
        private void CheckDrives()
        {
            lblstatus.Text = "Depolama sürücüleri kontrol ediliyor..";
            cmbFolder.Items.Clear();
            foreach (DriveInfo drive in System.IO.DriveInfo.GetDrives())
            {
                cmbFolder.Items.Add(drive.ToString());
                if (drive.ToString() == "C:\\")
                    cmbFolder.Text = drive.ToString();
            }
            lblstatus.Text = "";
        }



        #region taramaislemleri

        /// <summary>
        /// Only prepares the scan. The real work runs in timer2_Tick after the timer fires, so the
        /// wait cursor set here is reset again before scanning begins.
        /// </summary>
        private void btnTara_irgat()
        {

            Application.UseWaitCursor = true;
            Cursor.Current = Cursors.WaitCursor;

            tahta_temizle();

            timer2.Enabled = true;


            Cursor.Current = Cursors.Default;
            Application.UseWaitCursor = false;


        }

        /// <summary>
        /// Runs one full scan of cmbFolder.Text. It disables its own timer first so the tick fires
        /// once. It then shows busy state, scans recursively, builds the root node from the totals,
        /// and restores the buttons. The progress bar starts at 10 and ScanFolder moves it toward
        /// 95 as top-level folders finish.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            timer2.Enabled = false;

            // A hidden treeView1 is the "scan or search in progress" signal. FormMain_FormClosing
            // and timer1_Tick both test it.
            treeView1.Visible = false;
            EkBilg.Image = global::telteNia.Properties.Resources.redDot;
            toolStripProgressBar1.Value = 10;
            toolStripProgressBar1.Visible = true;
            lblstatus.Text = "Tarama başlıyor...";

            this.statStrip.Refresh();




            btnTara.Visible = false;
            btniptal.Visible = true;

            lblspace.Text = "";

            lbltspace.Text = "";

            System.Windows.Forms.Application.DoEvents();

            // A fresh image list per scan. Folder nodes use index 0 when unselected and 1 when
            // selected.
            treeView1.ImageList = new ImageList();

            treeView1.ImageList.Images.Add(global::telteNia.Properties.Resources.img);
            treeView1.ImageList.Images.Add(global::telteNia.Properties.Resources.img2);



            string m = cmbFolder.Text;
            long fs, folderItems;
            TreeNode[] nodes = ScanFolder(m, out fs, out folderItems);
            // The scan runs on the UI thread and pumps messages through DoEvents, so a cancel or
            // close request arrives as a marker in btniptal.Tag. The close marker ends the whole
            // application once ScanFolder returns; İptal's "iptal" stops only the scan.
            if (btniptal.Tag != null)
                if (btniptal.Tag.ToString() == "iptaletikitagi")
                    System.Windows.Forms.Application.Exit();


            // The root node's text is the padded size and count followed by the scanned path. For
            // example, 10,485,760 bytes in 3 files gives "        10 Mb (3 dosya)" with the path
            // appended. The root has no Tag, so selecting it clears the status text.
            treeView1.Nodes.Add(new TreeNode(Format_fs_text(fs, folderItems) + m, 0, 1, RESIZE(nodes)));
            treeView1.Nodes[0].Expand();
            treeView1.Visible = true;

            // Shown only for an uncancelled scan of a ready drive. Allocatable space is used space
            // minus the folder's size. For example, total 1,000, free 400 and folder 250 gives
            // 1,000 - 400 - 250 = 350.
            if ((btniptal.Tag == null) && ((freeSpace.HasValue) && (totalSize.HasValue)))
            {
                lblspace.Text = "Dizin disk alanı : " + ConvertBytesToMegabytes(fs).ToString("N0") + " Mb";
                lblspace.Text += " (" + fs.ToString("N0") + " bayt)";


                long allocatableSpace = totalSize.Value - freeSpace.Value - fs;
                lbltspace.Text = "Tarama sonrası ayrılabilir alan : " + ConvertBytesToMegabytes(allocatableSpace).ToString("N0") + " Mb";
                lbltspace.Text += " (" + allocatableSpace.ToString("N0") + " bayt)";

            }


            EkBilg.Image = global::telteNia.Properties.Resources.greenDot;
            // The file count is kept here as text. SearchNode parses it to scale search progress,
            // so searching relies on a scan having run first.
            toolStripProgressBar1.Tag = folderItems.ToString();
            toolStripProgressBar1.Value = 100;
            toolStripProgressBar1.Visible = false;

            lblstatus.Text = "Tarama bitti! Toplam dosya sayısı : " + folderItems.ToString("N0");


            btnTara.Visible = true;

            btniptal.Visible = false;
            mnuAra.Visible = true;

        }


        /// <summary>
        /// Recursively builds child nodes for folder m: first one per subfolder in directory order,
        /// then one per file. fs and folderItems return the byte and file totals for the whole
        /// subtree. If listing m fails, for example when access is denied, the empty array and zero
        /// totals are returned, so that folder counts as empty.
        /// </summary>
        private TreeNode[] ScanFolder(string m, out long fs, out long folderItems)
        {
            long x1 = 0;
            long x2 = 0;

            fs = 0;
            folderItems = 0;

            lblstatus.Text = m;
            if (m.Length > 70)
                lblstatus.Text = m.Substring(0, 70);


            TreeNode[] n = new TreeNode[0];
            string hata;

            try
            {


                string[] i = Directory.GetFiles(m);
                int z = 0;


                {

                    // The array is sized for files plus subfolders, and z marks the next free
                    // slot. Slots left empty by failures are trimmed by RESIZE.
                    n = new TreeNode[(i.Length)];
                    string[] v = Directory.GetDirectories(m);
                    if ((v != null) && (v.Length != 0))
                    {
                        n = new TreeNode[(v.Length) + (i.Length)];

                        foreach (string u in v)
                        {
                            x1 = 0; x2 = 0;
                            // Progress moves only while scanning the top folder's own subfolders,
                            // not during deeper recursion. With 4 subfolders and z = 2, it gives
                            // 85 * 2 / 5 + 10 = 44. The catch pins the bar at 95 if the value is
                            // rejected.
                            if (cmbFolder.Text == m)
                            {
                                try
                                {
                                    toolStripProgressBar1.Value = (85 * z / (v.Length + 1)) + 10;
                                }
                                catch { toolStripProgressBar1.Value = 95; }
                            }

                            try
                            {
                                // Lets clicks on İptal and close requests run between subfolders.
                                // This is the only point where the marker can change mid-scan.
                                System.Windows.Forms.Application.DoEvents();
                                if (btniptal.Tag == null)
                                {
                                    Directory.GetCreationTime(u);
                                    string[] b = u.Split('\\');
                                    // The node label is the last path segment, taken after the
                                    // final backslash.
                                    string s = b[b.Length - 1];
                                    TreeNode[] countFiles_1 = ScanFolder(u, out x1, out x2);
                                    // Folders with content get their children attached and dark
                                    // blue text. Empty or unreadable folders become a leaf in
                                    // lighter blue. Both keep the full path in Tag for the status
                                    // bar.
                                    if (countFiles_1.Length != 0)
                                    {
                                        try
                                        {
                                            n[z] = new TreeNode(Format_fs_text(x1, x2) + s, 0, 1, countFiles_1);
                                            n[z].ForeColor = Color.DarkBlue;
                                            n[z].Tag = u;
                                            n[z].ToolTipText = u;
                                            z++;
                                        }
                                        catch (Exception exp)
                                        {
                                            hata = exp.Message;
                                        }

                                    }
                                    else
                                    {

                                        n[z] = new TreeNode(Format_fs_text(x1, x2) + s, 0, 1);
                                        n[z].ForeColor = Color.Blue;
                                        n[z].Tag = u;
                                        n[z].ToolTipText = u;
                                        z++;
                                    }
                                }
                                else
                                {
                                    // After a cancel, every remaining subfolder at every open
                                    // level gets a red placeholder and is not scanned. Files in
                                    // the current folder are still listed and counted below.
                                    n[z] = new TreeNode("İşlem iptal edildi...", 0, 1);
                                    n[z].ForeColor = Color.Red;
                                    z++;
                                }



                            }
                            catch (Exception exp)
                            {
                                hata = exp.Message;

                            }

                            // A subfolder that was not scanned (cancelled or failed) leaves x1 and
                            // x2 at the zero set above, so it adds nothing.
                            fs = fs + x1;
                            folderItems = folderItems + x2;
                        }
                    }
                    if ((i != null) && (i.Length != 0))
                    {
                        foreach (string u in i)
                        {
                            // A file that vanished or cannot be read is skipped alone, so the
                            // folder's other files are still listed and counted.
                            try
                            {
                                string[] b = u.Split('\\');
                                string s = b[b.Length - 1];
                                FileInfo f = new FileInfo(u);
                                long fis = f.Length;
                                fs = fs + fis;
                                folderItems = folderItems + 1;

                                n[z] = new TreeNode(Format_fs_text(fis, 1) + s, 2, 2);
                                n[z].ForeColor = Color.DarkGreen;
                                n[z].Tag = (f.DirectoryName + "\\" + s);
                                n[z].ToolTipText = f.DirectoryName + "\\" + s;
                                z++;
                            }
                            catch (Exception exp)
                            {
                                hata = exp.Message;
                            }

                        }
                    }
                    return RESIZE(n);
                }
            }
            catch (Exception exp)
            {
                // Exceptions whose message contains the access-denied texts are passed over
                // without recording the message.
                if (exp.Message.IndexOf("Yetki") < 0)
                {
                    if (exp.Message.IndexOf("Erişim engellendi") < 0)
                        hata = exp.Message;
                }
            }
            return RESIZE(n);
        }

        /// <summary>
        /// Drops the trailing run of null slots left by failed or skipped entries. For example, [a,
        /// b, null, null] yields [a, b]. Any null before the last real node is replaced by an empty
        /// TreeNode, so TreeNode constructors never get nulls. A null input gives an empty array.
        /// </summary>
        private TreeNode[] RESIZE(TreeNode[] n_to_small)
        {
            if (n_to_small == null) return new TreeNode[] { };

            int test = n_to_small.Length;

            for (int i = n_to_small.Length - 1; (i >= 0) && n_to_small[i] == null; i--)
            {
                test = i;
            }

            TreeNode[] resized = new TreeNode[test];

            for (int i = 0; (i < n_to_small.Length) && (i < resized.Length); i++)
            {
                if (n_to_small[i] == null)
                {
                    n_to_small[i] = new TreeNode();
                }
                resized[i] = n_to_small[i];

            }

            return resized;
        }



        private string Format_fs_text(long x, long d)
        {
            // Once any cancel or close marker is set, every label created afterward shows ".."
            // instead of sizes, because totals from that point on are incomplete.
            if (btniptal.Tag != null) return "..";
            string y = (ConvertBytesToMegabytes(x).ToString("N0"));
            // "<1" separates small non-empty items from empty ones, since rounding shows anything
            // under 524,288 bytes as 0.
            if ((y == "0") && (x > 0)) y = "<1";

            // Both parts are left-padded to at least 10 characters so sizes line up in the
            // monospaced tree font. For example, 5 MB and 3 files become "         5 Mb (3
            // dosya)".
            while (y.Length < 10)
                y = " " + y;

            string mesaj = y + " Mb";

            string x2 = "(" + d.ToString("N0") + " dosya)";
            while (x2.Length < 10)
                x2 = " " + x2;
            mesaj = mesaj + x2;
            return mesaj;
        }

        private int ConvertBytesToMegabytes(long bytes)
        {
            // Divides by 1024 in integer math first, dropping the remainder, then by 1024 in
            // decimal, and rounds halves away from zero. For example, 1,572,864 bytes gives 1536 /
            // 1024 = 1.5, which becomes 2.
            decimal oran = (decimal)(bytes / 1024) / 1024;
            int kac = (int)Math.Round(oran, MidpointRounding.AwayFromZero);
            return kac;
        }

        #endregion taramaislemleri
        #region Tahtaislemleri

        /// <summary>
        /// Clearing the Tag removes any earlier cancel or close marker, so the new scan does not
        /// stop at once.
        /// </summary>
        private void tahta_temizle()
        {

            btniptal.Tag = null;

            treeView1.Nodes.Clear();
            toolStripProgressBar1.Value = 0;
            toolStripProgressBar1.Visible = true;
        }
        #endregion Tahtaislemleri





        #endregion Fonksiyonlar



        /// <summary>
        /// Clears all drive labels and the cached space values first. A failed or not-ready drive
        /// then leaves nothing stale for the post-scan space lines. Any exception, such as an empty
        /// or invalid location, is reported as no disk selected.
        /// </summary>
        private void cmbFolder_SelectedIndexChanged(object sender, EventArgs e)
        {
            pDriveinfo.Visible = false;



            lbldrive.Text = "";
            lbldtype.Text = "";
            lblvname.Text = "";
            lblformat.Text = "";
            lblstotal.Text = "";
            lbldcur.Text = "";
            lblspace.Text = "";
            lbltspace.Text = "";

            freeSpace = null;
            totalSize = null;

            this.Refresh();


            try
            {
                lbldrive.Text = "Seçili konumun disk bilgileri (" + this.cmbFolder.Text + ") :";
                lbldrive.Refresh();

                lbldtype.Text = "Disk türü :";
                lbldtype.Refresh();

                DriveInfo drive = new DriveInfo(cmbFolder.Text);
                lbldtype.Text = "Disk türü :" + drive.DriveType.ToString();

                if (drive.IsReady)
                {


                    freeSpace = drive.TotalFreeSpace;

                    totalSize = drive.TotalSize;


                    lblvname.Text = drive.VolumeLabel;


                    lbldrive.Text = "Seçili konumun disk bilgileri (" + this.cmbFolder.Text + ") : (kullanılan alan) :";
                    lblformat.Text = "Dosya sistemi : " + drive.DriveFormat;


                    // Used space is total minus free. Both are shown as rounded megabytes followed
                    // by the exact byte count.
                    long used = totalSize.Value - freeSpace.Value;
                    lblstotal.Text = "Kullanılan alan : " + ((ConvertBytesToMegabytes(used))).ToString("N0") + " Mb" + " (" + used.ToString("N0") + " bayt)";
                    lbldcur.Text = "Toplam disk alanı : " + ((ConvertBytesToMegabytes(drive.TotalSize))).ToString("N0") + " Mb" + " (" + drive.TotalSize.ToString("N0") + " bayt)";



                }
            }
            catch { lblvname.Text = "Disk seçilmedi.."; }



            // The panel is shown only for short texts such as "C:\" (3 characters), so it stays
            // hidden for added folder paths.
            if (this.cmbFolder.Text.Length <= 3)
                pDriveinfo.Visible = true;
        }

        private void btnyenile_Click(object sender, EventArgs e)
        {
            LoadExistFolders();


        }

        /// <summary>
        /// The chosen path is added as a new item and selected, which runs the drive-info handler
        /// for it.
        /// </summary>
        private void mnuAdd_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog d = new FolderBrowserDialog();
            if (d.ShowDialog() == DialogResult.Cancel)
                return;
            this.cmbFolder.Items.Add(d.SelectedPath);
            cmbFolder.SelectedIndex = (cmbFolder.Items.Count - 1);


        }


        /// <summary>
        /// The search dialog is disposed on every path. The search text is read and lowercased
        /// before disposal. Hiding treeView1 marks the search as busy, so a close request waits for
        /// it through timer1.
        /// </summary>
        private void mnuSearch_Click(object sender, EventArgs e)
        {
            FormSearch f = new FormSearch();
            // During a rescan the menu stays visible while the tree is empty: nothing to search.
            if ((f.ShowDialog() == DialogResult.Cancel) || (treeView1.Nodes.Count == 0))
            {
                f.Dispose();
                return;
            }

            Application.UseWaitCursor = true;
            Cursor.Current = Cursors.WaitCursor;

            treeView1.Visible = false;
            lblstatus.Text = "Aranıyor...";
            statStrip.Refresh();

            toolStripProgressBar1.Value = 10;
            toolStripProgressBar1.Visible = true;


            statStrip.Refresh();

            treeView1.Nodes[0].BackColor = Color.White;
            if (f.chkCollapse.Checked)
                treeView1.Nodes[0].Collapse();


            intFound = 0;
            intVisited = 0;
            intPercent = 0;
            strSearch = f.txtFind.Text.ToLower();
            f.Dispose();

            // Each search starts at every root node, so highlights from a previous search are
            // cleared as the nodes are revisited.
            foreach (TreeNode node in treeView1.Nodes)
                SearchNode(node);


            toolStripProgressBar1.Visible = false;

            lblstatus.Text = "Arama bitti! Toplam " + intFound.ToString() + " sonuç bulundu..";
            treeView1.Visible = true;


            Cursor.Current = Cursors.Default;
            Application.UseWaitCursor = false;
        }

        /// <summary>
        /// Depth-first search over the tree. A node matches when its lowercased text contains
        /// strSearch. The text includes the size prefix, so digits can match sizes as well as
        /// names. An empty search string matches every node.
        /// </summary>
        private void SearchNode(TreeNode tNode)
        {
            tNode.BackColor = Color.White;
            if (tNode.Text.ToLower().IndexOf(strSearch) >= 0)
            {
                intFound = intFound + 1;
                tNode.BackColor = Color.Yellow;
                tNode.Expand();

                strStringBuilder.Append(intVisited.ToString() + "-" + tNode.FullPath + " {" + tNode.Text + "}");


                #region ustdugumlariparents

                // Expands every ancestor so the match can be seen. The loop ends when k becomes
                // null and Expand throws, which the empty catch absorbs. For a root node this
                // happens at once.
                try
                {
                    TreeNode k = tNode.Parent;
                    k.Expand();

                    while (true)
                    {
                        k.Expand();
                        k = k.Parent;
                    }
                }
                catch { }

                #endregion ustdugumlariparents

                tNode.EnsureVisible();
            }


            foreach (TreeNode childNode in tNode.Nodes)
            {

                // intVisited counts every node visited across the whole search. It is not reset per
                // level.
                intVisited++;


                try
                {
                    // Progress is visited nodes as a percentage of the scan's file count, scaled
                    // into 10–90 and clamped at 100. For example, 500 of 1,000 gives 50 * 8 / 10 +
                    // 10 = 50. Folder nodes also count, so the value can go past 100. A missing or
                    // non-numeric Tag throws, and the bar is then left as it was.
                    int newi = Convert.ToInt16((((intVisited) * 100L) / long.Parse(toolStripProgressBar1.Tag.ToString()))) * 8 / 10 + 10;

                    intPercent = newi;

                    if (newi > 100) newi = 100;

                    toolStripProgressBar1.Value = newi;
                }
                catch { }
                SearchNode(childNode);
            }

        }

        /// <summary>
        /// Shows the node's full path when it has one. Root and cancelled placeholder nodes have no
        /// Tag and show an empty text.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            lblstatus.Text = ((e.Node.Tag ?? "").ToString());


        }

        /// <summary>
        /// Copies the status text to the clipboard. The UI thread shows "kopyalandı.." for one
        /// second, then the original text is put back. When the text is empty, the clipboard is
        /// only cleared.
        /// </summary>
        private void lblstatus_Click(object sender, EventArgs e)
        {
            string x = lblstatus.Text;
            lblstatus.Text = "kopyalandı..";

            statStrip.Refresh();
            System.Windows.Forms.Application.DoEvents();

            System.Threading.Thread.Sleep(1000);

            Clipboard.Clear();
            if (!string.IsNullOrEmpty(x))
                Clipboard.SetText(x);

            lblstatus.Text = x;

        }



    }
}
