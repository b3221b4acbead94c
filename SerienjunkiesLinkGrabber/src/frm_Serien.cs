/*
 * Management dialog for the stored series. A combo box lists the GrabbedSeries entries sorted by
 * name and shows the selected entry's URL and active flag. The user can add, delete or toggle
 * entries. Each change goes straight to the SQLite database through Dapper, and add and delete
 * rebuild the list by calling the load handler again.
 */
using System;
using System.ComponentModel;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Dapper;
using Serienjunkies_LinkGrabber.Table_Datafiles;

namespace Serienjunkies_LinkGrabber {
    public class frm_Serien : Form {
        private IContainer components;
        private ComboBox cb_Serien;
        private Button btn_New;
        private Button btn_Delete;
        private TextBox tb_Url;
        private Button btn_Close;
        private Label label1;
        private Label label2;
        private ToolTip tt_UTL;
        private ToolTip tt_Name;
        private CheckBox cb_Aktiv;

        public frm_Serien() {
            InitializeComponent();
        }

        private void frm_Serien_Load(object sender, EventArgs e) {
            tb_Url.Focus();
            // Replacing the DataSource rebuilds the list from the database, so rows added by
            // frm_AddSerie appear. Sorting by Name matches DisplayMember.
            cb_Serien.DataSource = new ListGrabbedSeries(true).ListOfGrabbedSeries.OrderBy(x=>x.Name).ToList();
        }

        private void cb_Serien_SelectedIndexChanged(object sender, EventArgs e) {
            // Rebinding can raise this event when no item is selected.
            if (cb_Serien.SelectedItem == null) return;
            tb_Url.Text = ((GrabbedSeries) cb_Serien.SelectedItem).URL;
            // When the value differs, setting Checked here raises cb_Aktiv_CheckedChanged, which
            // writes the flag the item already holds back to the database.
            cb_Aktiv.Checked = ((GrabbedSeries) cb_Serien.SelectedItem).Aktiv;
            tb_Url.Focus();
        }

        private void btn_New_Click(object sender, EventArgs e) {
            using (var frm = new frm_AddSerie())
            {
                // The dialog is modal, so the reload below runs only after it closes, whether or
                // not anything was saved.
                frm.ShowDialog(this);
            }

            frm_Serien_Load(null, null);
        }

        private void btn_Delete_Click(object sender, EventArgs e) {
            if (cb_Serien.SelectedItem != null) {
                using (var dbConnection = new SQLiteConnection(
                            Globe.ConnetionsString)) {
                    dbConnection.Execute(
                                         "delete from GrabbedSeries where id = @id;",
                                         new {
                                                 id =
                                                 ((GrabbedSeries)cb_Serien.SelectedItem).ID
                                             });
                }
                // Reload so the deleted entry leaves the combo box.
                frm_Serien_Load(null, null);
            }
        }

        private void cb_Aktiv_CheckedChanged(object sender, EventArgs e) {
            // The aktiv column is written as 1 or 0.
            var int_Active = cb_Aktiv.Checked ? 1 : 0;
            if (cb_Serien.SelectedItem != null) {
                ((GrabbedSeries)cb_Serien.SelectedItem).Aktiv = cb_Aktiv.Checked;
                // The bound item is updated before the write, so selecting it again later shows
                // the new state without a reload.
                using (var dbConnection = new SQLiteConnection(
                            Globe.ConnetionsString)) {
                    dbConnection.Execute(
                                         "update GrabbedSeries set aktiv = @aktiv where id = @id;",
                                         new {
                                                 aktiv = int_Active,
                                                 id = ((GrabbedSeries)
                                                       cb_Serien.SelectedItem).ID
                                             });
                }
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            components = new Container();
            cb_Serien = new ComboBox();
            btn_New = new Button();
            btn_Delete = new Button();
            tb_Url = new TextBox();
            btn_Close = new Button();
            label1 = new Label();
            label2 = new Label();
            tt_UTL = new ToolTip(components);
            tt_Name = new ToolTip(components);
            cb_Aktiv = new CheckBox();
            SuspendLayout();
            // 
            // cb_Serien
            // 
            cb_Serien.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            cb_Serien.AutoCompleteSource = AutoCompleteSource.ListItems;
            cb_Serien.DisplayMember = "Name";
            cb_Serien.FormattingEnabled = true;
            cb_Serien.Location = new Point(12, 23);
            cb_Serien.Name = "cb_Serien";
            cb_Serien.Size = new Size(232, 21);
            cb_Serien.TabIndex = 0;
            tt_Name.SetToolTip(cb_Serien, "Dieses Feld wird automatisch gefüllt!\r\n");
            cb_Serien.SelectedIndexChanged += cb_Serien_SelectedIndexChanged;
            // 
            // btn_New
            // 
            btn_New.Location = new Point(250, 21);
            btn_New.Name = "btn_New";
            btn_New.Size = new Size(75, 23);
            btn_New.TabIndex = 1;
            btn_New.Text = "Neu";
            btn_New.UseVisualStyleBackColor = true;
            btn_New.Click += btn_New_Click;
            // 
            // btn_Delete
            // 
            btn_Delete.Location = new Point(331, 21);
            btn_Delete.Name = "btn_Delete";
            btn_Delete.Size = new Size(75, 23);
            btn_Delete.TabIndex = 3;
            btn_Delete.Text = "Löschen";
            btn_Delete.UseVisualStyleBackColor = true;
            btn_Delete.Click += btn_Delete_Click;
            // 
            // tb_Url
            // 
            tb_Url.AccessibleDescription = "";
            tb_Url.BackColor = Color.White;
            tb_Url.Location = new Point(12, 61);
            tb_Url.Name = "tb_Url";
            tb_Url.ReadOnly = true;
            tb_Url.Size = new Size(394, 20);
            tb_Url.TabIndex = 4;
            tt_UTL.SetToolTip(tb_Url, "z.B. http://serienjunkies.org/serie/xxxxx/");
            // 
            // btn_Close
            // 
            btn_Close.DialogResult = DialogResult.OK;
            btn_Close.Location = new Point(329, 87);
            btn_Close.Name = "btn_Close";
            btn_Close.Size = new Size(75, 23);
            btn_Close.TabIndex = 5;
            btn_Close.Text = "Schließen";
            btn_Close.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label1.Location = new Point(9, 7);
            label1.Name = "label1";
            label1.Size = new Size(47, 13);
            label1.TabIndex = 6;
            label1.Text = "Serien:";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label2.Location = new Point(9, 47);
            label2.Name = "label2";
            label2.Size = new Size(82, 13);
            label2.TabIndex = 7;
            label2.Text = "Url der Serie:";
            // 
            // tt_UTL
            // 
            tt_UTL.AutomaticDelay = 0;
            tt_UTL.AutoPopDelay = 0;
            tt_UTL.InitialDelay = 500;
            tt_UTL.ReshowDelay = 0;
            tt_UTL.ToolTipIcon = ToolTipIcon.Info;
            tt_UTL.ToolTipTitle = "Tipp";
            // 
            // tt_Name
            // 
            tt_Name.AutomaticDelay = 0;
            tt_Name.AutoPopDelay = 0;
            tt_Name.InitialDelay = 500;
            tt_Name.ReshowDelay = 0;
            tt_Name.ToolTipIcon = ToolTipIcon.Info;
            tt_Name.ToolTipTitle = "Tipp";
            // 
            // cb_Aktiv
            // 
            cb_Aktiv.AutoSize = true;
            cb_Aktiv.Location = new Point(12, 91);
            cb_Aktiv.Name = "cb_Aktiv";
            cb_Aktiv.Size = new Size(50, 17);
            cb_Aktiv.TabIndex = 8;
            cb_Aktiv.Text = "Aktiv";
            cb_Aktiv.UseVisualStyleBackColor = true;
            cb_Aktiv.CheckedChanged += cb_Aktiv_CheckedChanged;
            // 
            // frm_Serien
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(416, 114);
            ControlBox = false;
            Controls.Add(cb_Aktiv);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(btn_Close);
            Controls.Add(tb_Url);
            Controls.Add(btn_Delete);
            Controls.Add(cb_Serien);
            Controls.Add(btn_New);
            MaximizeBox = false;
            MaximumSize = new Size(432, 153);
            MinimizeBox = false;
            MinimumSize = new Size(432, 153);
            Name = "frm_Serien";
            ShowIcon = false;
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Serien Verwaltung";
            Load += frm_Serien_Load;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
