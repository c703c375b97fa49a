using System.Windows.Forms;
using JHInc.DevNet.Utils.UI.Listviews;
using LorriTo.Process.Server.Manager.ui;
using LorriTo.Process.Tasks.Pdf;
using Xunit;
using static Tests.UI.EditorHost;

namespace Tests.UI
{
    public class EditConnectionTests
    {
        /// <summary>
        /// Opens the editor on the given connection and fills name, credentials and URI. Username
        /// and password are fixed, so every case checks the same stored password.
        /// </summary>
        static editConnection Edit(Connectivity connection, string name, string uri)
        {
            var form = new editConnection(connection);
            form.Show();
            Get<TextBox>(form, "tbConnectionName").Text = name;
            Get<TextBox>(form, "tbUsername").Text = "admin";
            Get<TextBox>(form, "tbPassword").Text = "pw";
            Get<TextBox>(form, "tbUri").Text = uri;
            return form;
        }

        /// <summary>
        /// Finish goes through the wizard's button grid, the same path a user's click takes.
        /// </summary>
        static void Finish(editConnection form) => Get<MenuGridButtons>(form, "menuGridButtons1").Select("Finish");

        [Fact]
        public void CreatesDocuWareAndSftpConnectionsEditsOneAndRefusesABadUri()
        {
            var form = Edit(new Connectivity(), "Archive", "not a uri");
            Assert.True(Get<Label>(form, "lblInvalidUri").Visible);
            // While the invalid-URI label shows, Finish must leave the dialog without an OK
            // result.
            Finish(form);
            Assert.NotEqual(DialogResult.OK, form.DialogResult);
            Get<TextBox>(form, "tbUri").Text = "http://127.0.0.1/DocuWare/Platform";
            Assert.False(Get<Label>(form, "lblInvalidUri").Visible);
            Finish(form);
            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal(("Archive", "DocuWare", "pw"), (form.Connection.Name, form.Connection.AuthenticationMode, form.Connection.Password.GetDecryptedValue()));

            form = Edit(new Connectivity(), "Drop", "SFTP://127.0.0.1:2222");
            // The upper-case "SFTP" scheme is accepted. Clicking lblFTP switches the editor to its
            // FTP panel.
            Click(form, "lblFTP");
            Assert.True(Get<Panel>(form, "pnlConnectionFTP").Visible);
            Get<ComboBox>(form, "cmbFtpTransferMode").SelectedItem = "SFTP";
            Get<TextBox>(form, "tbFtpDirectory").Text = "in/docs";
            Finish(form);
            Connectivity sftp = form.Connection;
            // The directory is stored with a leading slash: "in/docs" becomes "/in/docs".
            Assert.Equal(("FTP", FileTransferMode.SFTP, "/in/docs"), (sftp.AuthenticationMode, sftp.FTPMode, sftp.DirectoryPath));

            // Reopening the saved connection must restore its transfer mode and show the FTP panel
            // again.
            form = new editConnection(sftp);
            form.Show();
            Assert.Equal("SFTP", Get<ComboBox>(form, "cmbFtpTransferMode").Text);
            Assert.True(Get<Panel>(form, "pnlConnectionFTP").Visible);
            Get<TextBox>(form, "tbConnectionName").Text = "Outbox";
            Get<TextBox>(form, "tbFtpDirectory").Text = "/out";
            Finish(form);
            // Edits keep the ConnectionId and transfer mode of the connection they start from.
            Assert.Equal(("Outbox", "/out", sftp.ConnectionId, FileTransferMode.SFTP), (form.Connection.Name, form.Connection.DirectoryPath, form.Connection.ConnectionId, form.Connection.FTPMode));
            // The edit lands on a separate object: the connection passed in still holds its old
            // name.
            Assert.Equal("Drop", sftp.Name);
        }
    }
}
