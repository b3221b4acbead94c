namespace Serienjunkies_LinkGrabber
{
    partial class frm_Main
    {
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_Main));
            this.cb_Serie = new System.Windows.Forms.ComboBox();
            this.bg_Grabber = new System.ComponentModel.BackgroundWorker();
            this.cb_Download = new System.Windows.Forms.ComboBox();
            this.cb_Staffel = new System.Windows.Forms.ComboBox();
            this.cb_Qualli = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.pb_Cover = new System.Windows.Forms.PictureBox();
            this.lb_Update = new System.Windows.Forms.Label();
            this.lb_version = new System.Windows.Forms.Label();
            this.cbo_Browser = new System.Windows.Forms.CheckBox();
            this.cbo_Pyload = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cbo_JDownloader = new System.Windows.Forms.CheckBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.einstellungenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pyloadEinstellungenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.serienVerwaltenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.spendenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cbo_German = new System.Windows.Forms.CheckBox();
            this.cb_Crew = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btn_DownloadStaffel = new System.Windows.Forms.Button();
            this.cb_Hoster = new System.Windows.Forms.ComboBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.pb_Spenden = new System.Windows.Forms.PictureBox();
            this.gb_Downloads = new System.Windows.Forms.GroupBox();
            this.bg_UpdateCheck = new System.ComponentModel.BackgroundWorker();
            this.lb_BereitGeladen = new System.Windows.Forms.Label();
            this.bg_NextPlay = new System.ComponentModel.BackgroundWorker();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pb_NetPlayWait = new System.Windows.Forms.PictureBox();
            this.lb_NextPlay = new System.Windows.Forms.Label();
            this.groupBox2.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Cover)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Spenden)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_NetPlayWait)).BeginInit();
            this.SuspendLayout();
            // 
            // cb_Serie
            // 
            this.cb_Serie.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cb_Serie.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cb_Serie.DisplayMember = "Name";
            this.cb_Serie.FormattingEnabled = true;
            this.cb_Serie.Location = new System.Drawing.Point(15, 41);
            this.cb_Serie.Name = "cb_Serie";
            this.cb_Serie.Size = new System.Drawing.Size(643, 21);
            this.cb_Serie.TabIndex = 999;
            this.cb_Serie.SelectedIndexChanged += new System.EventHandler(this.cb_Serie_SelectedIndexChanged);
            // 
            // bg_Grabber
            // 
            this.bg_Grabber.WorkerSupportsCancellation = true;
            this.bg_Grabber.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bg_Grabber_DoWork);
            this.bg_Grabber.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bg_Grabber_RunWorkerCompleted);
            // 
            // cb_Download
            // 
            this.cb_Download.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cb_Download.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cb_Download.DisplayMember = "Title";
            this.cb_Download.FormattingEnabled = true;
            this.cb_Download.Location = new System.Drawing.Point(15, 144);
            this.cb_Download.Name = "cb_Download";
            this.cb_Download.Size = new System.Drawing.Size(643, 21);
            this.cb_Download.TabIndex = 9999;
            this.cb_Download.SelectedIndexChanged += new System.EventHandler(this.cb_Download_SelectedIndexChanged);
            // 
            // cb_Staffel
            // 
            this.cb_Staffel.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cb_Staffel.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cb_Staffel.DisplayMember = "Title";
            this.cb_Staffel.FormattingEnabled = true;
            this.cb_Staffel.Location = new System.Drawing.Point(15, 79);
            this.cb_Staffel.Name = "cb_Staffel";
            this.cb_Staffel.Size = new System.Drawing.Size(130, 21);
            this.cb_Staffel.TabIndex = 10002;
            this.cb_Staffel.SelectedIndexChanged += new System.EventHandler(this.cb_Staffel_SelectedIndexChanged);
            this.cb_Staffel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Control_Leave);
            this.cb_Staffel.Click += new System.EventHandler(this.Control_Leave);
            // 
            // cb_Qualli
            // 
            this.cb_Qualli.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cb_Qualli.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cb_Qualli.DisplayMember = "Title";
            this.cb_Qualli.FormattingEnabled = true;
            this.cb_Qualli.Items.AddRange(new object[] {
            "Alle",
            "SD",
            "720p",
            "1080p"});
            this.cb_Qualli.Location = new System.Drawing.Point(151, 79);
            this.cb_Qualli.Name = "cb_Qualli";
            this.cb_Qualli.Size = new System.Drawing.Size(117, 21);
            this.cb_Qualli.TabIndex = 10003;
            this.cb_Qualli.Text = "Alle";
            this.cb_Qualli.SelectedIndexChanged += new System.EventHandler(this.cb_Qualität_SelectedIndexChanged);
            this.cb_Qualli.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Control_Leave);
            this.cb_Qualli.Click += new System.EventHandler(this.Control_Leave);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.label1.Location = new System.Drawing.Point(12, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 13);
            this.label1.TabIndex = 10004;
            this.label1.Text = "Serien Titel";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.label2.Location = new System.Drawing.Point(12, 65);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(69, 13);
            this.label2.TabIndex = 10005;
            this.label2.Text = "Staffelfilter";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.label3.Location = new System.Drawing.Point(148, 65);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(82, 13);
            this.label3.TabIndex = 10006;
            this.label3.Text = "Qualitätsfilter";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.label4.Location = new System.Drawing.Point(12, 128);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(105, 13);
            this.label4.TabIndex = 10007;
            this.label4.Text = "Episodenauswahl";
            // 
            // pb_Cover
            // 
            this.pb_Cover.BackColor = System.Drawing.Color.Transparent;
            this.pb_Cover.Image = ((System.Drawing.Image)(resources.GetObject("pb_Cover.Image")));
            this.pb_Cover.Location = new System.Drawing.Point(15, 186);
            this.pb_Cover.Name = "pb_Cover";
            this.pb_Cover.Size = new System.Drawing.Size(643, 191);
            this.pb_Cover.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pb_Cover.TabIndex = 10009;
            this.pb_Cover.TabStop = false;
            this.pb_Cover.LoadCompleted += new System.ComponentModel.AsyncCompletedEventHandler(this.pb_Cover_LoadCompleted);
            // 
            // lb_Update
            // 
            this.lb_Update.AutoSize = true;
            this.lb_Update.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lb_Update.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lb_Update.ForeColor = System.Drawing.Color.Red;
            this.lb_Update.Location = new System.Drawing.Point(233, 6);
            this.lb_Update.Name = "lb_Update";
            this.lb_Update.Size = new System.Drawing.Size(210, 13);
            this.lb_Update.TabIndex = 10010;
            this.lb_Update.Text = "[Es steht ein Update zur Verfügung]";
            this.lb_Update.Visible = false;
            this.lb_Update.Click += new System.EventHandler(this.lb_Update_Click);
            // 
            // lb_version
            // 
            this.lb_version.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lb_version.AutoSize = true;
            this.lb_version.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lb_version.Location = new System.Drawing.Point(587, 484);
            this.lb_version.Name = "lb_version";
            this.lb_version.Size = new System.Drawing.Size(81, 13);
            this.lb_version.TabIndex = 10011;
            this.lb_version.Text = "Version: 0.0.0.1\r\n";
            this.lb_version.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_version.UseMnemonic = false;
            // 
            // cbo_Browser
            // 
            this.cbo_Browser.AutoSize = true;
            this.cbo_Browser.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.cbo_Browser.Location = new System.Drawing.Point(6, 19);
            this.cbo_Browser.Name = "cbo_Browser";
            this.cbo_Browser.Size = new System.Drawing.Size(64, 17);
            this.cbo_Browser.TabIndex = 10012;
            this.cbo_Browser.Text = "Browser";
            this.cbo_Browser.UseVisualStyleBackColor = true;
            this.cbo_Browser.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Control_Leave);
            // 
            // cbo_Pyload
            // 
            this.cbo_Pyload.AutoSize = true;
            this.cbo_Pyload.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.cbo_Pyload.Location = new System.Drawing.Point(73, 19);
            this.cbo_Pyload.Name = "cbo_Pyload";
            this.cbo_Pyload.Size = new System.Drawing.Size(58, 17);
            this.cbo_Pyload.TabIndex = 10013;
            this.cbo_Pyload.Text = "Pyload";
            this.cbo_Pyload.UseVisualStyleBackColor = true;
            this.cbo_Pyload.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Control_Leave);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cbo_JDownloader);
            this.groupBox2.Controls.Add(this.cbo_Pyload);
            this.groupBox2.Controls.Add(this.cbo_Browser);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.groupBox2.Location = new System.Drawing.Point(373, 69);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(137, 71);
            this.groupBox2.TabIndex = 10015;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Link senden an:";
            // 
            // cbo_JDownloader
            // 
            this.cbo_JDownloader.AutoSize = true;
            this.cbo_JDownloader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.cbo_JDownloader.Location = new System.Drawing.Point(6, 43);
            this.cbo_JDownloader.Name = "cbo_JDownloader";
            this.cbo_JDownloader.Size = new System.Drawing.Size(88, 17);
            this.cbo_JDownloader.TabIndex = 10014;
            this.cbo_JDownloader.Text = "JDownloader";
            this.cbo_JDownloader.UseVisualStyleBackColor = true;
            this.cbo_JDownloader.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Control_Leave);
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.Color.White;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.einstellungenToolStripMenuItem,
            this.spendenToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.menuStrip1.Size = new System.Drawing.Size(671, 24);
            this.menuStrip1.TabIndex = 10016;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // einstellungenToolStripMenuItem
            // 
            this.einstellungenToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pyloadEinstellungenToolStripMenuItem,
            this.serienVerwaltenToolStripMenuItem});
            this.einstellungenToolStripMenuItem.Name = "einstellungenToolStripMenuItem";
            this.einstellungenToolStripMenuItem.Size = new System.Drawing.Size(90, 20);
            this.einstellungenToolStripMenuItem.Text = "Einstellungen";
            // 
            // pyloadEinstellungenToolStripMenuItem
            // 
            this.pyloadEinstellungenToolStripMenuItem.Image = global::Serienjunkies_LinkGrabber.Properties.Resources.Spanner_UI;
            this.pyloadEinstellungenToolStripMenuItem.Name = "pyloadEinstellungenToolStripMenuItem";
            this.pyloadEinstellungenToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
            this.pyloadEinstellungenToolStripMenuItem.Text = "Downloader Einstellungen";
            this.pyloadEinstellungenToolStripMenuItem.Click += new System.EventHandler(this.pyloadEinstellungenToolStripMenuItem_Click);
            // 
            // serienVerwaltenToolStripMenuItem
            // 
            this.serienVerwaltenToolStripMenuItem.Image = global::Serienjunkies_LinkGrabber.Properties.Resources.Video_UI;
            this.serienVerwaltenToolStripMenuItem.Name = "serienVerwaltenToolStripMenuItem";
            this.serienVerwaltenToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
            this.serienVerwaltenToolStripMenuItem.Text = "Serien Verwaltung";
            this.serienVerwaltenToolStripMenuItem.Click += new System.EventHandler(this.serienVerwaltenToolStripMenuItem_Click);
            // 
            // spendenToolStripMenuItem
            // 
            this.spendenToolStripMenuItem.Name = "spendenToolStripMenuItem";
            this.spendenToolStripMenuItem.Size = new System.Drawing.Size(68, 20);
            this.spendenToolStripMenuItem.Text = "Spenden!";
            this.spendenToolStripMenuItem.Click += new System.EventHandler(this.spendenToolStripMenuItem_Click);
            // 
            // cbo_German
            // 
            this.cbo_German.AutoSize = true;
            this.cbo_German.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.cbo_German.Location = new System.Drawing.Point(15, 110);
            this.cbo_German.Name = "cbo_German";
            this.cbo_German.Size = new System.Drawing.Size(124, 17);
            this.cbo_German.TabIndex = 10014;
            this.cbo_German.Text = "Filtern nach Deutsch";
            this.cbo_German.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbo_German.UseVisualStyleBackColor = true;
            this.cbo_German.CheckedChanged += new System.EventHandler(this.cb_German_CheckedChanged);
            this.cbo_German.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Control_Leave);
            // 
            // cb_Crew
            // 
            this.cb_Crew.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cb_Crew.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cb_Crew.DisplayMember = "Title";
            this.cb_Crew.FormattingEnabled = true;
            this.cb_Crew.Location = new System.Drawing.Point(274, 79);
            this.cb_Crew.Name = "cb_Crew";
            this.cb_Crew.Size = new System.Drawing.Size(93, 21);
            this.cb_Crew.TabIndex = 10017;
            this.cb_Crew.SelectedIndexChanged += new System.EventHandler(this.cb_Crew_SelectedIndexChanged);
            this.cb_Crew.Leave += new System.EventHandler(this.Control_Leave);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.label6.Location = new System.Drawing.Point(271, 65);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(35, 13);
            this.label6.TabIndex = 10018;
            this.label6.Text = "Crew";
            // 
            // btn_DownloadStaffel
            // 
            this.btn_DownloadStaffel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btn_DownloadStaffel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_DownloadStaffel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btn_DownloadStaffel.Location = new System.Drawing.Point(6, 41);
            this.btn_DownloadStaffel.Name = "btn_DownloadStaffel";
            this.btn_DownloadStaffel.Size = new System.Drawing.Size(130, 23);
            this.btn_DownloadStaffel.TabIndex = 10019;
            this.btn_DownloadStaffel.Text = "Download";
            this.btn_DownloadStaffel.UseVisualStyleBackColor = false;
            this.btn_DownloadStaffel.Click += new System.EventHandler(this.btn_DownloadStaffel_Click);
            // 
            // cb_Hoster
            // 
            this.cb_Hoster.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cb_Hoster.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cb_Hoster.DisplayMember = "Title";
            this.cb_Hoster.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.cb_Hoster.FormattingEnabled = true;
            this.cb_Hoster.Location = new System.Drawing.Point(6, 15);
            this.cb_Hoster.Name = "cb_Hoster";
            this.cb_Hoster.Size = new System.Drawing.Size(130, 21);
            this.cb_Hoster.TabIndex = 10022;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cb_Hoster);
            this.groupBox3.Controls.Add(this.btn_DownloadStaffel);
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.groupBox3.Location = new System.Drawing.Point(516, 69);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(142, 71);
            this.groupBox3.TabIndex = 10016;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Staffel Download:";
            // 
            // pb_Spenden
            // 
            this.pb_Spenden.BackColor = System.Drawing.Color.Transparent;
            this.pb_Spenden.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pb_Spenden.Image = global::Serienjunkies_LinkGrabber.Properties.Resources.donate_shojo_25;
            this.pb_Spenden.Location = new System.Drawing.Point(516, -4);
            this.pb_Spenden.Name = "pb_Spenden";
            this.pb_Spenden.Size = new System.Drawing.Size(155, 50);
            this.pb_Spenden.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pb_Spenden.TabIndex = 10014;
            this.pb_Spenden.TabStop = false;
            this.pb_Spenden.Click += new System.EventHandler(this.pb_Spenden_Click);
            // 
            // gb_Downloads
            // 
            this.gb_Downloads.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.gb_Downloads.BackColor = System.Drawing.Color.White;
            this.gb_Downloads.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.gb_Downloads.Location = new System.Drawing.Point(15, 389);
            this.gb_Downloads.Name = "gb_Downloads";
            this.gb_Downloads.Size = new System.Drawing.Size(643, 89);
            this.gb_Downloads.TabIndex = 10001;
            this.gb_Downloads.TabStop = false;
            this.gb_Downloads.Text = "Downloads";
            // 
            // bg_UpdateCheck
            // 
            this.bg_UpdateCheck.WorkerSupportsCancellation = true;
            this.bg_UpdateCheck.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bg_UpdateCheck_DoWork);
            this.bg_UpdateCheck.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bg_UpdateCheck_RunWorkerCompleted);
            // 
            // lb_BereitGeladen
            // 
            this.lb_BereitGeladen.AutoSize = true;
            this.lb_BereitGeladen.BackColor = System.Drawing.Color.MediumSpringGreen;
            this.lb_BereitGeladen.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lb_BereitGeladen.Cursor = System.Windows.Forms.Cursors.Default;
            this.lb_BereitGeladen.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lb_BereitGeladen.ForeColor = System.Drawing.Color.DimGray;
            this.lb_BereitGeladen.Location = new System.Drawing.Point(287, 168);
            this.lb_BereitGeladen.Name = "lb_BereitGeladen";
            this.lb_BereitGeladen.Size = new System.Drawing.Size(101, 15);
            this.lb_BereitGeladen.TabIndex = 10019;
            this.lb_BereitGeladen.Text = "Bereits geladen!";
            this.lb_BereitGeladen.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lb_BereitGeladen.Visible = false;
            // 
            // bg_NextPlay
            // 
            this.bg_NextPlay.WorkerSupportsCancellation = true;
            this.bg_NextPlay.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bg_NextPlay_DoWork);
            this.bg_NextPlay.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bg_NextPlay_RunWorkerCompleted);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pb_NetPlayWait);
            this.groupBox1.Controls.Add(this.lb_NextPlay);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.groupBox1.Location = new System.Drawing.Point(145, 103);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(222, 37);
            this.groupBox1.TabIndex = 10016;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Austrahlungstermin:";
            // 
            // pb_NetPlayWait
            // 
            this.pb_NetPlayWait.BackColor = System.Drawing.Color.Transparent;
            this.pb_NetPlayWait.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pb_NetPlayWait.Image = ((System.Drawing.Image)(resources.GetObject("pb_NetPlayWait.Image")));
            this.pb_NetPlayWait.Location = new System.Drawing.Point(3, 16);
            this.pb_NetPlayWait.Name = "pb_NetPlayWait";
            this.pb_NetPlayWait.Size = new System.Drawing.Size(216, 18);
            this.pb_NetPlayWait.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pb_NetPlayWait.TabIndex = 10020;
            this.pb_NetPlayWait.TabStop = false;
            this.pb_NetPlayWait.Visible = false;
            // 
            // lb_NextPlay
            // 
            this.lb_NextPlay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, 0);
            this.lb_NextPlay.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lb_NextPlay.Location = new System.Drawing.Point(4, 18);
            this.lb_NextPlay.Name = "lb_NextPlay";
            this.lb_NextPlay.Size = new System.Drawing.Size(215, 13);
            this.lb_NextPlay.TabIndex = 10022;
            this.lb_NextPlay.Text = "DO. 21.09.2016 12:20 - Der Höllen Ritt";
            this.lb_NextPlay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frm_Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(671, 498);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lb_BereitGeladen);
            this.Controls.Add(this.cb_Serie);
            this.Controls.Add(this.pb_Spenden);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cb_Crew);
            this.Controls.Add(this.cbo_German);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.lb_version);
            this.Controls.Add(this.lb_Update);
            this.Controls.Add(this.pb_Cover);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cb_Qualli);
            this.Controls.Add(this.cb_Staffel);
            this.Controls.Add(this.gb_Downloads);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.cb_Download);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(687, 537);
            this.MinimumSize = new System.Drawing.Size(687, 537);
            this.Name = "frm_Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Serienjunkies Linkgrabber";
            this.Load += new System.EventHandler(this.frm_Main_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Cover)).EndInit();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pb_Spenden)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pb_NetPlayWait)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
