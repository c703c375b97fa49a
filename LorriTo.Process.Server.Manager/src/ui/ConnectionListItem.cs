/*
 * Shows one Connectivity as a small list row: its name (with the security protocol in brackets
 * when one is set) and whether it validated. Clicking the hot-zone label opens a menu whose Edit
 * and Delete items raise OnEditConnection or OnDeleteConnection with the same Connectivity given
 * to the constructor, leaving the edit or delete itself to the subscriber.
 */
using LorriTo.Process.Tasks.Pdf;
using LorriTo.Process.Tasks.Pdf.Logging;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LorriTo.Process.Server.Manager.ui
{
    public class ConnectionListItem : UserControl
    {
        private IContainer components;
        private Label lblHotZone;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private Label lblConnectionDescription;
        private Label lblJobDescriptionTitle;
        private Label lblBottom;

        public Connectivity Connection { get; private set; }

        public delegate void EditConnectionHandler(Connectivity e);
        public event EditConnectionHandler OnEditConnection;

        public delegate void DeleteConnectionHandler(Connectivity e);
        public event DeleteConnectionHandler OnDeleteConnection;

        public ConnectionListItem(Connectivity e)
        {
            InitializeComponent();

            Connection = e;
            // Must run after InitializeComponent, since it writes to labels that method creates.
            LoadConfiguration();
        }

        private void LoadConfiguration()
        {
            try
            {
                if (Connection != null)
                {
                    lblJobDescriptionTitle.Text = Connection.Name;
                    // A name "Main" with a protocol value P becomes "Main [P]".
                    if (Connection.SecurityProtocol.HasValue)
                        lblJobDescriptionTitle.Text += " [" + Connection.SecurityProtocol.ToString() + "]";

                    lblConnectionDescription.Text = Connection.IsValidated ? "Connection is validated" : "Connection could not be validated";
                }
            }
            catch (Exception e)
            {
                // The error is logged and not rethrown, so the row still shows, with whatever
                // label text was already set.
                TraceLogger.Error(e);
            }
        }

        #region Button Events
        private void lblHotZone_Click(object sender, EventArgs e)
        {
            // Control.MousePosition is in screen coordinates, so the menu opens at the cursor.
            contextMenuStrip1.Show(Control.MousePosition);
        }

        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The event is null when nothing has subscribed, so the click then does nothing.
            if (OnEditConnection != null)
            {
                OnEditConnection(Connection);
            }
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (OnDeleteConnection != null)
            {
                OnDeleteConnection(Connection);
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // components owns the context menu strip, so disposing it releases the menu too.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ConnectionListItem));
            lblHotZone = new Label();
            contextMenuStrip1 = new ContextMenuStrip(components);
            editToolStripMenuItem = new ToolStripMenuItem();
            deleteToolStripMenuItem = new ToolStripMenuItem();
            lblConnectionDescription = new Label();
            lblJobDescriptionTitle = new Label();
            lblBottom = new Label();
            contextMenuStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // lblHotZone
            // 
            resources.ApplyResources(lblHotZone, "lblHotZone");
            lblHotZone.ContextMenuStrip = contextMenuStrip1;
            lblHotZone.Cursor = Cursors.Hand;
            lblHotZone.Image = Properties.Resources.view_details_16;
            lblHotZone.Name = "lblHotZone";
            lblHotZone.Click += new EventHandler(lblHotZone_Click);
            // 
            // contextMenuStrip1
            // 
            resources.ApplyResources(contextMenuStrip1, "contextMenuStrip1");
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] { editToolStripMenuItem, deleteToolStripMenuItem });
            contextMenuStrip1.Name = "contextMenuStrip1";
            // 
            // editToolStripMenuItem
            // 
            resources.ApplyResources(editToolStripMenuItem, "editToolStripMenuItem");
            editToolStripMenuItem.Image = Properties.Resources.Draw_16x16;
            editToolStripMenuItem.Name = "editToolStripMenuItem";
            editToolStripMenuItem.Click += new EventHandler(editToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            resources.ApplyResources(deleteToolStripMenuItem, "deleteToolStripMenuItem");
            deleteToolStripMenuItem.Image = Properties.Resources.DeleteXLight;
            deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            deleteToolStripMenuItem.Click += new EventHandler(deleteToolStripMenuItem_Click);
            // 
            // lblConnectionDescription
            // 
            resources.ApplyResources(lblConnectionDescription, "lblConnectionDescription");
            lblConnectionDescription.AutoEllipsis = true;
            lblConnectionDescription.ForeColor = Color.YellowGreen;
            lblConnectionDescription.Name = "lblConnectionDescription";
            // 
            // lblJobDescriptionTitle
            // 
            resources.ApplyResources(lblJobDescriptionTitle, "lblJobDescriptionTitle");
            lblJobDescriptionTitle.AutoEllipsis = true;
            lblJobDescriptionTitle.ForeColor = Color.WhiteSmoke;
            lblJobDescriptionTitle.Name = "lblJobDescriptionTitle";
            // 
            // lblBottom
            // 
            resources.ApplyResources(lblBottom, "lblBottom");
            lblBottom.BackColor = Color.DimGray;
            lblBottom.Name = "lblBottom";
            // 
            // ConnectionListItem
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(64, 64, 64);
            BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(lblBottom);
            Controls.Add(lblHotZone);
            Controls.Add(lblConnectionDescription);
            Controls.Add(lblJobDescriptionTitle);
            Name = "ConnectionListItem";
            contextMenuStrip1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
