/*
 * Edits the downloader connection settings. Load copies the stored values into the text boxes and
 * decrypts the password. Save trims the URL and host, encrypts the password for the current user,
 * saves all four values and closes. Abbrechen closes through CancelButton and writes nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LORLALIN.Tools;
using Serienjunkies_LinkGrabber.Properties;

namespace Serienjunkies_LinkGrabber {
    /// <summary>
    /// Dialog for the pyLoad and JDownloader hosts. The pyLoad password is stored encrypted for the
    /// current user.
    /// </summary>
    public class frm_Options : Form {
        private IContainer components;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private TextBox tb_PyloadUrl;
        private TextBox tb_User;
        private TextBox tb_Password;
        private TextBox tb_JDownloaderHost;
        private Button btn_Save;
        private Button btn_abort;

        public frm_Options() {
            InitializeComponent();
        }

        private void frm_Options_Load(object sender, EventArgs e) {
            tb_PyloadUrl.Text = Settings.Default.tb_PyloadUrl;
            tb_User.Text = Settings.Default.tb_User;
            // An empty stored value comes back as an empty box. A value that another Windows user
            // encrypted makes ProtectedData.Unprotect throw here.
            tb_Password.Text = Security.CurrentUserDecrypt(Settings.Default.tb_Password);
            tb_JDownloaderHost.Text = Settings.Default.tb_JDownloaderHost;
        }

        private void btn_Save_Click(object sender, EventArgs e) {
            Settings.Default.tb_PyloadUrl = tb_PyloadUrl.Text.Trim();
            // Unlike the URL and host, the user name is stored without trimming.
            Settings.Default.tb_User = tb_User.Text;
            Settings.Default.tb_Password = Security.CurrentUserEncrypt(tb_Password.Text);
            Settings.Default.tb_JDownloaderHost = tb_JDownloaderHost.Text.Trim();
            Settings.Default.Save();
            Close();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            label4 = new Label();
            tb_PyloadUrl = new TextBox();
            tb_User = new TextBox();
            tb_Password = new TextBox();
            tb_JDownloaderHost = new TextBox();
            btn_Save = new Button();
            btn_abort = new Button();
            SuspendLayout();
            // 
            // labels
            // 
            foreach (var label in new[] { label1, label2, label3, label4 }) {
                label.AutoSize = true;
                label.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            }
            label1.Location = new Point(8, 9);
            label1.Text = "Pyload URL (z.B. http://localhost:8000):";
            label2.Location = new Point(8, 51);
            label2.Text = "Pyload Benutzer:";
            label3.Location = new Point(210, 51);
            label3.Text = "Pyload Passwort:";
            label4.Location = new Point(8, 93);
            label4.Text = "JDownloader Host (z.B. localhost):";
            // 
            // text boxes
            // 
            tb_PyloadUrl.Location = new Point(11, 25);
            tb_PyloadUrl.Name = "tb_PyloadUrl";
            tb_PyloadUrl.Size = new Size(394, 20);
            tb_PyloadUrl.TabIndex = 0;
            tb_User.Location = new Point(11, 67);
            tb_User.Name = "tb_User";
            tb_User.Size = new Size(192, 20);
            tb_User.TabIndex = 1;
            tb_Password.Location = new Point(213, 67);
            tb_Password.Name = "tb_Password";
            tb_Password.Size = new Size(192, 20);
            tb_Password.TabIndex = 2;
            tb_Password.UseSystemPasswordChar = true;
            tb_JDownloaderHost.Location = new Point(11, 109);
            tb_JDownloaderHost.Name = "tb_JDownloaderHost";
            tb_JDownloaderHost.Size = new Size(394, 20);
            tb_JDownloaderHost.TabIndex = 3;
            // 
            // btn_Save
            // 
            btn_Save.Location = new Point(330, 140);
            btn_Save.Name = "btn_Save";
            btn_Save.Size = new Size(75, 23);
            btn_Save.TabIndex = 4;
            btn_Save.Text = "Speichern";
            btn_Save.UseVisualStyleBackColor = true;
            btn_Save.Click += btn_Save_Click;
            // 
            // btn_abort
            // 
            btn_abort.DialogResult = DialogResult.Cancel;
            btn_abort.Location = new Point(249, 140);
            btn_abort.Name = "btn_abort";
            btn_abort.Size = new Size(75, 23);
            btn_abort.TabIndex = 5;
            btn_abort.Text = "Abbrechen";
            btn_abort.UseVisualStyleBackColor = true;
            // 
            // frm_Options
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            CancelButton = btn_abort;
            ClientSize = new Size(417, 175);
            Controls.AddRange(new Control[] { label1, label2, label3, label4, tb_PyloadUrl, tb_User, tb_Password, tb_JDownloaderHost, btn_Save, btn_abort });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frm_Options";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Downloader Einstellungen";
            Load += frm_Options_Load;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
