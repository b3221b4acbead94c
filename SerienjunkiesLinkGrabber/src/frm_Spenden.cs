/*
 * Shows a donation and information dialog with no state of its own; each of its three click
 * handlers opens one fixed web address through Globe.OpenUrl.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Serienjunkies_LinkGrabber
{
    public partial class frm_Spenden : Form
    {
        public frm_Spenden()
        {
            InitializeComponent();
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            Globe.OpenUrl("https://www.paypal.me/ExampleDonor");
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Globe.OpenUrl("https://code.example/linkgrabber/LICENSE.md");
        }

        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Globe.OpenUrl("http://artwork.example/?p=8119");
        }
    }
}
