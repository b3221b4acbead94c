/*
 * Dialog that turns user input into a reachable serienjunkies.org series URL and stores its name
 * and URL in the GrabbedSeries table. The check handler fills the titel and serienURL fields and
 * the title label. The save handler reruns that check, then rejects duplicate or non-series URLs
 * before inserting. The dialog closes only after a successful insert.
 */
using System;
using System.ComponentModel;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Dapper;

namespace Serienjunkies_LinkGrabber {
    public class frm_AddSerie : Form {
        /// <summary>
        /// Title that Globe.GetTitle returned for the accepted URL; null until a check succeeds.
        /// </summary>
        private string titel;
        /// <summary>
        /// Candidate URL that answered OK in the last check; null after a failed check, which the
        /// save path then rejects with the invalid-URL message.
        /// </summary>
        private string serienURL;
        private IContainer components;
        private Button btn_Save;
        private TextBox tb_Url;
        private Label label2;
        private Label lb_SerienTitel;
        private Button btn_abort;
        private Button btn_Check;

        public frm_AddSerie() {
            InitializeComponent();
        }

        private void btn_Save_Click(object sender, EventArgs e) {
            // Re-run the check so the values saved match the current text. If no candidate answers
            // OK, title and URL are null.
            btn_Check_Click(sender, e);

            // A database error is shown and leaves the dialog open so the user can try again.
            try {
                using (var dbConnection = new SQLiteConnection(Globe.ConnetionsString)) {
                    if (
                        dbConnection.Query<int>("Select Count(*) from GrabbedSeries Where URL = @url", new {url = serienURL})
                                    .FirstOrDefault()
                        > 0) {
                        MessageBox.Show("Es ist schon ein Eintrag mit dieser URL gespeichert", "Schon vorhanden!",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    if (serienURL == null || !serienURL.StartsWith("http://serienjunkies.org/serie/")) {
                        MessageBox.Show("Dies ist keine gültige serienjunkies.org URL", "Nicht gültig!",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // noch keine ID vorhanden => einfügen
                    dbConnection.Execute("insert into GrabbedSeries (Name, URL) values (@name, @url);",
                                         new {
                                                 name = titel,
                                                 url = serienURL
                                             });
                }
            } catch (Exception ex) {
                MessageBox.Show("Es ist ein Fehler aufgetreten:" + Environment.NewLine + ex.Message, "Ohoh",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }


            // Reached only after the insert; each earlier return keeps the dialog open.
            Close();
        }

        private void btn_Check_Click(object sender, EventArgs e) {
            // Cleared first so a failed check cannot keep values from an earlier, different input.
            titel = serienURL = null;
            foreach (var url in new[] {
                                          tb_Url.Text.Replace("http://serienjunkies.org/serie/", "http://serienjunkies.org/").Replace("http://serienjunkies.org/", "http://serienjunkies.org/serie/"),
                                          "http://serienjunkies.org/serie/" + tb_Url.Text
                                      }) {
                // A bare name such as foo is not an absolute URI, so the first candidate is
                // skipped and the second is tried.
                if (!Uri.IsWellFormedUriString(url, UriKind.Absolute)) continue;
                // The first candidate that answers OK wins, and the label changes only then.
                if (HttpStatusCode.OK == Globe.GetStatusCode(url)) {
                    titel = Globe.GetTitle(url);
                    serienURL = url;
                    lb_SerienTitel.Text = "Erkannt als: " + titel;
                    return;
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
            btn_Save = new Button();
            tb_Url = new TextBox();
            label2 = new Label();
            lb_SerienTitel = new Label();
            btn_abort = new Button();
            btn_Check = new Button();
            SuspendLayout();
            // 
            // btn_Save
            // 
            btn_Save.Location = new Point(330, 100);
            btn_Save.Name = "btn_Save";
            btn_Save.Size = new Size(75, 23);
            btn_Save.TabIndex = 7;
            btn_Save.Text = "Speichern";
            btn_Save.UseVisualStyleBackColor = true;
            btn_Save.Click += btn_Save_Click;
            // 
            // tb_Url
            // 
            tb_Url.AccessibleDescription = "";
            tb_Url.Location = new Point(11, 64);
            tb_Url.Name = "tb_Url";
            tb_Url.Size = new Size(394, 20);
            tb_Url.TabIndex = 6;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label2.Location = new Point(8, 48);
            label2.Name = "label2";
            label2.Size = new Size(82, 13);
            label2.TabIndex = 8;
            label2.Text = "Url der Serie:";
            // 
            // lb_SerienTitel
            // 
            lb_SerienTitel.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lb_SerienTitel.Location = new Point(8, 17);
            lb_SerienTitel.Name = "lb_SerienTitel";
            lb_SerienTitel.Size = new Size(397, 30);
            lb_SerienTitel.TabIndex = 9;
            lb_SerienTitel.Text = "Bitte trage die URL ein.";
            lb_SerienTitel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btn_abort
            // 
            btn_abort.DialogResult = DialogResult.Cancel;
            btn_abort.Location = new Point(249, 100);
            btn_abort.Name = "btn_abort";
            btn_abort.Size = new Size(75, 23);
            btn_abort.TabIndex = 10;
            btn_abort.Text = "Abbrechen";
            btn_abort.UseVisualStyleBackColor = true;
            // 
            // btn_Check
            // 
            btn_Check.Location = new Point(168, 100);
            btn_Check.Name = "btn_Check";
            btn_Check.Size = new Size(75, 23);
            btn_Check.TabIndex = 11;
            btn_Check.Text = "Prüfen";
            btn_Check.UseVisualStyleBackColor = true;
            btn_Check.Click += btn_Check_Click;
            // 
            // frm_AddSerie
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(417, 135);
            ControlBox = false;
            Controls.Add(btn_Check);
            Controls.Add(btn_abort);
            Controls.Add(lb_SerienTitel);
            Controls.Add(label2);
            Controls.Add(btn_Save);
            Controls.Add(tb_Url);
            MaximizeBox = false;
            MaximumSize = new Size(433, 151);
            MinimizeBox = false;
            MinimumSize = new Size(433, 151);
            Name = "frm_AddSerie";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
