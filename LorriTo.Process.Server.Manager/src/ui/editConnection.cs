/*
 * Dialog form for editing a copy of a connection's settings and writing the validated values back
 * onto that copy when Finish is chosen. The constructor deep-copies the passed object and fills
 * the controls from the original. The Load handler then decides which collapsible sections start
 * expanded and preselects the security protocol. The button grid's handler either cancels, or
 * validates the main and proxy URIs, copies the fields onto Connection and closes with OK. The
 * object passed in is only read, so callers take the edited values from Connection.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;
using JHInc.DevNet.Utils;
using JHInc.DevNet.Utils.UI;
using JHInc.DevNet.Utils.UI.Listviews;
using PrisaTor.IPC;
using PrisaTor.IPC.Messages;
using LorriTo.Process.Tasks.Pdf;
using VelriLix.Serialization;
using VelriLix.Serialization.Convertor;

namespace LorriTo.Process.Server.Manager.ui
{
    /// <summary>
    /// The class handles the editing of a connection object
    /// </summary>
    public partial class editConnection : Form
    {

        #region Properties

        /// <summary>
        /// Gets the connection object
        /// </summary>
        public Connectivity Connection { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="e">the connection object</param>
        public editConnection(Connectivity e)
        {
            InitializeComponent();
            // Serializing to XML and back gives Connection its own copy, so edits made on Finish
            // leave the caller's object as it was.
            Connection = Translate.FromXml<Connectivity>(Translate.ToXml<Connectivity>(e));
            tbConnectionName.Text = e.Name;
            tbUsername.Text = e.UserName;
            // A null Password leaves the box empty through the null-conditional call.
            tbPassword.Text = e.Password?.GetDecryptedValue();
            cmbOrganization.Text = e.Organization;
            tbUri.Text = e.Uri;
            // Proxy is read without a null check, so the passed connection must carry a Proxy
            // object.
            tbProxyDomain.Text = e.Proxy.Domain;
            tbProxyPassword.Text = e.Proxy.Password?.GetDecryptedValue();
            tbProxyUri.Text = e.Proxy.ProxyUri;
            tbProxyUserName.Text = e.Proxy.UserName;
            cbUseDefaultCredentials.Checked = e.Proxy.UseDefaultCredentials;
            cbUseDefaultProxy.Checked = e.Proxy.UseDefaultProxy;
            cbUseProxy.Checked = e.Proxy.IsEnabled;
            // The enum's integer value is used as the combo position, and Finish casts the
            // position back, so enum values must match the three item positions.
            cmbFtpTransferMode.SelectedIndex = (int)e.FTPMode;
            tbFtpDirectory.Text = e.DirectoryPath;
            tbSimultaneousUpload.Text = e.MaxSimultaneousUpload.ToString();
            tbApiPause.Text = e.PauseApiIterateRows.ToString();
            tbResultBlockSize.Text = e.MaximumResultBlock.ToString();
            // The leading empty entry stands for no protocol and is turned into a null
            // SecurityProtocol on Finish.
            cmbSecurity.Items.Add("");
            cmbSecurity.Items.AddRange(Enum.GetNames(typeof(SecurityProtocolType)));
        }

        #endregion

        #region Event Handlers

        private void lblAdvanced_Click(object sender, EventArgs e)
        {
            // Height is set along with visibility so the flow layout closes or reopens the gap.
            // Image 0 of imageList1 marks collapsed and image 1 marks expanded.
            pnlConnectionAdvanced.Visible = !pnlConnectionAdvanced.Visible;
            if (!pnlConnectionAdvanced.Visible)
            {
                lblAdvanced.ImageIndex = 0;
                pnlConnectionAdvanced.Height = 0;
            }
            else
            {
                lblAdvanced.ImageIndex = 1;
                pnlConnectionAdvanced.Height = 380;
            }
        }

        private void lblFTP_Click(object sender, EventArgs e)
        {
            pnlConnectionFTP.Visible = !pnlConnectionFTP.Visible;
            if (!pnlConnectionFTP.Visible)
            {
                lblFTP.ImageIndex = 0;
                pnlConnectionFTP.Height = 0;
            }
            else
            {
                lblFTP.ImageIndex = 1;
                // 89 is the expanded height for the FTP panel, the same value the Load handler
                // uses.
                pnlConnectionFTP.Height = 89;
            }
        }

        private void editConnection_Load(object sender, EventArgs e)
        {

            // Here only visibility changes, so an expanded advanced panel keeps its designer
            // height.
            pnlConnectionAdvanced.Visible = Connection.Proxy.IsEnabled;
            if (!pnlConnectionAdvanced.Visible)
            {
                lblAdvanced.ImageIndex = 0;
            }
            else
            {
                lblAdvanced.ImageIndex = 1;
            }

            // The "FTP" value matches what Finish stores when the URI scheme contains "ftp".
            pnlConnectionFTP.Visible = Connection.AuthenticationMode == "FTP";
            if (!pnlConnectionFTP.Visible)
            {
                lblFTP.ImageIndex = 0;
                pnlConnectionFTP.Height = 0;
            }
            else
            {
                lblFTP.ImageIndex = 1;
                pnlConnectionFTP.Height = 89;
            }

            if (Connection.SecurityProtocol.HasValue)
            {
                // Selection is matched by enum name, the same names the constructor added to the
                // list.
                cmbSecurity.SelectedItem = Connection.SecurityProtocol.ToString();
            }
        }

        private void menuGridButtons1_ListButtonChanged(object sender, SelectedListButtonChanged e)
        {
            // Only the Cancel and Finish keys are handled, so Previous and Next do nothing here.
            switch (e.SelectedItem.Key)
            {
                case "Cancel":
                    {
                        DialogResult = DialogResult.Cancel;
                        Close();
                        break;
                    }
                case "Finish":
                    {
                        // Setting e.Cancel and returning keeps the dialog open with the red
                        // invalid-URI label shown.
                        if (!Uri.IsWellFormedUriString(tbUri.Text, UriKind.Absolute))
                        {
                            e.Cancel = true;
                            lblInvalidUri.Visible = true;
                            return;
                        }
                        // A blank name keeps the existing name. A blank organization below
                        // likewise keeps the old one.
                        Connection.Name = string.IsNullOrWhiteSpace(tbConnectionName.Text) ? Connection.Name : tbConnectionName.Text;
                        Connection.UserName = tbUsername.Text;
                        Connection.Password = tbPassword.Text;
                        Connection.Uri = tbUri.Text;
                        if (!string.IsNullOrWhiteSpace(cmbOrganization.Text))
                        {
                            Connection.Organization = cmbOrganization.Text;
                        }

                        if (new Uri(Connection.Uri).Scheme.Contains("ftp")) { Connection.AuthenticationMode = "FTP"; }
                        else { Connection.AuthenticationMode = "DocuWare"; }

                        // The proxy URI is checked only when a proxy is on and the default proxy
                        // is off. Name, credentials, Uri, Organization and AuthenticationMode are
                        // already written to Connection by this point and stay written if this
                        // check cancels.
                        if (cbUseProxy.Checked && !cbUseDefaultProxy.Checked && !Uri.IsWellFormedUriString(tbProxyUri.Text, UriKind.Absolute))
                        {
                            e.Cancel = true;
                            lblInvalidProxyUri.Visible = true;
                            return;
                        }

                        if (cmbSecurity.SelectedItem != null && !string.IsNullOrWhiteSpace(cmbSecurity.SelectedItem.ToString()))
                        {
                            // The combo holds enum names, so the name parses straight back to the
                            // value.
                            Connection.SecurityProtocol = (SecurityProtocolType)Enum.Parse(typeof(SecurityProtocolType), cmbSecurity.SelectedItem.ToString());
                        }
                        else
                        {
                            Connection.SecurityProtocol = null;
                        }

                        Connection.Proxy.IsEnabled = cbUseProxy.Checked;
                        Connection.Proxy.UserName = tbProxyUserName.Text;
                        Connection.Proxy.Password = tbProxyPassword.Text;
                        Connection.Proxy.Domain = tbProxyDomain.Text;
                        Connection.Proxy.UseDefaultCredentials = cbUseDefaultCredentials.Checked;
                        Connection.Proxy.ProxyUri = tbProxyUri.Text;
                        Connection.Proxy.UseDefaultProxy = cbUseDefaultProxy.Checked;
                        Connection.FTPMode = (FileTransferMode)cmbFtpTransferMode.SelectedIndex;
                        Connection.DirectoryPath = tbFtpDirectory.Text;

                        int x;
                        Int32.TryParse(tbSimultaneousUpload.Text, out x);
                        // On a failed parse TryParse leaves x at 0, so empty, non-numeric, zero or
                        // negative text all become 5. For example, "abc" gives 0 and then 5, while
                        // "8" stays 8.
                        Connection.MaxSimultaneousUpload = x > 0 ? x : 5;
                        var result = 100;
                        // Only a failed parse falls back to 100. Zero or negative numbers are
                        // stored as typed, for example "-3" stays -3.
                        if (!Int32.TryParse(tbResultBlockSize.Text, out result)) { result = 100; }
                        Connection.MaximumResultBlock = result;

                        var pause = 2;
                        // As with the block size, only unparsable text falls back to 2.
                        if (!Int32.TryParse(tbApiPause.Text, out pause)) { pause = 2; }
                        Connection.PauseApiIterateRows = pause;

                        DialogResult = DialogResult.OK;
                        Close();
                        break;
                    }
            }
        }

        private void tbUri_TextChanged(object sender, EventArgs e)
        {
            // The second line hides the label for blank text, so an empty box shows no warning
            // here, though Finish still rejects it.
            lblInvalidUri.Visible = !Uri.IsWellFormedUriString(tbUri.Text, UriKind.Absolute);
            lblInvalidUri.Visible = !string.IsNullOrWhiteSpace(tbUri.Text) && lblInvalidUri.Visible;
        }

        private void tbProxyUri_TextChanged(object sender, EventArgs e)
        {
            // The same rule applies to the proxy box: the warning shows only for non-blank text
            // that is not an absolute URI.
            lblInvalidProxyUri.Visible = !Uri.IsWellFormedUriString(tbProxyUri.Text, UriKind.Absolute);
            lblInvalidProxyUri.Visible = !string.IsNullOrWhiteSpace(tbProxyUri.Text) && lblInvalidProxyUri.Visible;
        }

        #endregion
    }

}
