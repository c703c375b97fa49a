/*
 * Shows one PDF task configuration as a Windows Forms tile, with its name, next run time and zone
 * abbreviation, a progress bar and a disabled-schedule marker. The constructor fills the labels
 * from the configuration once. After that, SetScheduleStatus and SetProgress may be called from
 * any thread and move themselves onto the UI thread before touching controls. A click on the hot
 * zone opens a menu whose four items raise run, stop, edit and delete events, each passing the
 * tile so the owner can act on its Configuration. The update methods and menu handlers log
 * exceptions through TraceLogger instead of rethrowing them.
 */
using System;
using System.Windows.Forms;
using JHInc.DevNet.Utils.UI.Progress;
using LorriTo.Process.Server.Manager.Properties;
using LorriTo.Process.Tasks;
using LorriTo.Process.Tasks.Pdf;
using LorriTo.Process.Tasks.Pdf.Logging;
using LorriTo.Process.Tasks.Pdf.Scheduling;

namespace LorriTo.Process.Server.Manager.ui
{
    /// <summary>
    /// Its signature matches SetScheduleStatus, so Invoke can call that method back with the same
    /// argument on the UI thread.
    /// </summary>
    internal delegate void SetScheduleStatusHandler(ScheduleStatusEventArgs e);

    /// <summary>
    /// Its parameter order (status, current, total) must match SetProgress, because Invoke passes
    /// its arguments positionally.
    /// </summary>
    internal delegate void SetProgressHandler(string status, int current, int total);

    public class JobStatusCntl : UserControl
    {
        private System.ComponentModel.IContainer components;
        private UpdateProgressControl updateProgressControl1;
        private Label lblJobDescriptionTitle;
        private Label lblScheduledTime;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem runImmediatelyToolStripMenuItem;
        private ToolStripMenuItem stopToolStripMenuItem;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem deleteToolStripMenuItem;
        /// <summary>
        /// This label is the tile's only menu trigger. It opens the menu on left click through
        /// lblHotZone_Click and on right click through its ContextMenuStrip.
        /// </summary>
        private Label lblHotZone;
        private Label lblBottom;
        private ToolTip toolTip1;
        /// <summary>
        /// Shown only when the loaded schedule is disabled; nothing after construction changes it.
        /// </summary>
        private Label lblDisabledSchedule;


        /// <summary>
        /// InitializeComponent must run first because LoadConfiguration writes to the controls it
        /// creates.
        /// </summary>
        public JobStatusCntl(PdfTaskConfiguration config)
        {
            InitializeComponent();
            Configuration = config;
            LoadConfiguration();
        }

        /// <summary>
        /// Setting this after construction does not refresh the labels, because LoadConfiguration
        /// runs only from the constructor. A new value changes only which TaskId SetScheduleStatus
        /// accepts and which schedule's timezone it uses.
        /// </summary>
        public PdfTaskConfiguration Configuration { get; set; }
        /// <summary>
        /// Each event carries the tile as its argument rather than an EventArgs, so a handler reads
        /// the job from the tile's Configuration.
        /// </summary>
        public event EventHandler<JobStatusCntl> RunImmediatelyEvent;
        public event EventHandler<JobStatusCntl> DeleteConfigurationEvent;
        public event EventHandler<JobStatusCntl> StopJobEvent;
        public event EventHandler<JobStatusCntl> EditJobEvent;

        private void LoadConfiguration()
        {
            try
            {
                // With a null configuration the designer defaults stay in place.
                if (Configuration != null)
                {
                    lblJobDescriptionTitle.Text = Configuration.Name;
                    // The title label uses AutoEllipsis and may be cut off, so the tooltip shows
                    // the full name.
                    toolTip1.SetToolTip(lblJobDescriptionTitle, Configuration.Name);
                    var date = Configuration.Scheduled.GetNextRunTime();
                    // The abbreviation is looked up for the run date itself, not for the current
                    // time.
                    lblScheduledTime.Text = string.Format("Next scheduled run: {0} {1}"
                        , date.ToString(), Configuration.Scheduled.Timezone.GetAbbrevTzName(date));
                    // Resets the bar to Idle at 0 against the designer's Maximum of 100, until the
                    // first SetProgress call supplies a real total.
                    updateProgressControl1.ApplyProgress("Idle", 0);
                    // The marker is shown only when the schedule is not Enabled.
                    lblDisabledSchedule.Visible = !Configuration.Scheduled.Enabled;
                }
            }
            catch (Exception exception)
            {
                // Errors are logged and swallowed, so a bad configuration never stops the tile
                // from being built.
                TraceLogger.Error(exception);
            }
        }

        public void SetScheduleStatus(ScheduleStatusEventArgs e)
        {
            try
            {
                if (InvokeRequired)
                {
                    // Invoke runs this same method again on the UI thread and blocks the caller
                    // until it finishes. The return stops the worker thread from touching the
                    // labels itself, which Windows Forms rejects.
                    Invoke(new SetScheduleStatusHandler(SetScheduleStatus), e);
                    return;
                }
                // Updates for other tasks are ignored, so one broadcast can be sent to every tile.
                // A null Configuration throws here and is only logged.
                if (e.TaskId == Configuration.Id)
                {
                    // Unlike LoadConfiguration, the time comes from the event and not from the
                    // schedule, so the label shows whatever the sender computed. The abbreviation
                    // still uses this tile's own timezone.
                    lblScheduledTime.Text = string.Format("Next scheduled run: {0} {1}"
                        , e.NextRunAt, Configuration.Scheduled.Timezone.GetAbbrevTzName(e.NextRunAt));
                }
            }
            catch (Exception exception)
            {
                TraceLogger.Error(exception);
            }
        }

        public void SetProgress(string status, int current, int total)
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new SetProgressHandler(SetProgress), status, current, total);
                    // Only the UI-thread pass reaches the lines below, so Maximum and the progress
                    // text are set once per call.
                    return;
                }
                // Maximum is set before the value so that current is applied against the new
                // total, for example 10 of 40 rather than 10 of the old maximum.
                updateProgressControl1.Maximum = total;
                updateProgressControl1.ApplyProgress(status, current);
            }
            catch (Exception exception)
            {
                TraceLogger.Error(exception);
            }
        }

        /// <summary>
        /// MousePosition is in screen coordinates, which is what ContextMenuStrip.Show(Point)
        /// expects, so the menu opens at the cursor.
        /// </summary>
        private void lblHotZone_Click(object sender, EventArgs e)
        {
            // A left click opens the same menu that is attached to the hot zone for right clicks.
            contextMenuStrip1.Show(MousePosition);
        }

        private void runImmediatelyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // With no subscriber the menu item does nothing; the same holds for the stop, edit
                // and delete items below.
                if (RunImmediatelyEvent != null)
                {
                    // The sender is the clicked menu item. The tile itself is passed as the event
                    // argument so handlers can tell which job was chosen.
                    RunImmediatelyEvent(sender, this);
                }
            }
            catch (Exception exception)
            {
                TraceLogger.Error(exception);
            }
        }

        private void stopToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Exceptions from a StopJobEvent handler are caught and logged here, so a failing
                // subscriber does not crash the UI.
                if (StopJobEvent != null)
                {
                    StopJobEvent(sender, this);
                }
            }
            catch (Exception exception)
            {
                TraceLogger.Error(exception);
            }
        }

        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (EditJobEvent != null)
                {
                    EditJobEvent(sender, this);
                }
            }
            catch (Exception exception)
            {
                TraceLogger.Error(exception);
            }
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The tile does not remove itself; any removal from its parent is left to the
                // handler.
                if (DeleteConfigurationEvent != null)
                {
                    DeleteConfigurationEvent(sender, this);
                }
            }
            catch (Exception exception)
            {
                TraceLogger.Error(exception);
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the context menu and tooltip, which were created with it, so
            // disposing it releases them. The child controls are released by base.Dispose through
            // the Controls collection.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JobStatusCntl));
            this.updateProgressControl1 = new JHInc.DevNet.Utils.UI.Progress.UpdateProgressControl();
            this.lblJobDescriptionTitle = new System.Windows.Forms.Label();
            this.lblScheduledTime = new System.Windows.Forms.Label();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.runImmediatelyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lblHotZone = new System.Windows.Forms.Label();
            this.lblBottom = new System.Windows.Forms.Label();
            this.lblDisabledSchedule = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // updateProgressControl1
            // 
            resources.ApplyResources(this.updateProgressControl1, "updateProgressControl1");
            this.updateProgressControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.updateProgressControl1.Current = 0;
            this.updateProgressControl1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(170)))), ((int)(((byte)(17)))));
            this.updateProgressControl1.Maximum = 100;
            this.updateProgressControl1.Name = "updateProgressControl1";
            this.updateProgressControl1.ProgressBarColor = System.Drawing.Color.DarkOrchid;
            this.toolTip1.SetToolTip(this.updateProgressControl1, resources.GetString("updateProgressControl1.ToolTip"));
            // 
            // lblJobDescriptionTitle
            // 
            resources.ApplyResources(this.lblJobDescriptionTitle, "lblJobDescriptionTitle");
            this.lblJobDescriptionTitle.AutoEllipsis = true;
            this.lblJobDescriptionTitle.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblJobDescriptionTitle.Name = "lblJobDescriptionTitle";
            this.toolTip1.SetToolTip(this.lblJobDescriptionTitle, resources.GetString("lblJobDescriptionTitle.ToolTip"));
            // 
            // lblScheduledTime
            // 
            resources.ApplyResources(this.lblScheduledTime, "lblScheduledTime");
            this.lblScheduledTime.AutoEllipsis = true;
            this.lblScheduledTime.ForeColor = System.Drawing.Color.YellowGreen;
            this.lblScheduledTime.Name = "lblScheduledTime";
            this.toolTip1.SetToolTip(this.lblScheduledTime, resources.GetString("lblScheduledTime.ToolTip"));
            // 
            // contextMenuStrip1
            // 
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.runImmediatelyToolStripMenuItem,
            this.stopToolStripMenuItem,
            this.editToolStripMenuItem,
            this.deleteToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.toolTip1.SetToolTip(this.contextMenuStrip1, resources.GetString("contextMenuStrip1.ToolTip"));
            // 
            // runImmediatelyToolStripMenuItem
            // 
            resources.ApplyResources(this.runImmediatelyToolStripMenuItem, "runImmediatelyToolStripMenuItem");
            this.runImmediatelyToolStripMenuItem.Image = global::LorriTo.Process.Server.Manager.Properties.Resources.PlayBlue;
            this.runImmediatelyToolStripMenuItem.Name = "runImmediatelyToolStripMenuItem";
            this.runImmediatelyToolStripMenuItem.Click += new System.EventHandler(this.runImmediatelyToolStripMenuItem_Click);
            // 
            // stopToolStripMenuItem
            // 
            resources.ApplyResources(this.stopToolStripMenuItem, "stopToolStripMenuItem");
            this.stopToolStripMenuItem.Image = global::LorriTo.Process.Server.Manager.Properties.Resources.stopx1;
            this.stopToolStripMenuItem.Name = "stopToolStripMenuItem";
            this.stopToolStripMenuItem.Click += new System.EventHandler(this.stopToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            resources.ApplyResources(this.editToolStripMenuItem, "editToolStripMenuItem");
            this.editToolStripMenuItem.Image = global::LorriTo.Process.Server.Manager.Properties.Resources.Draw_16x16;
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
            this.deleteToolStripMenuItem.Image = global::LorriTo.Process.Server.Manager.Properties.Resources.DeleteXLight;
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // lblHotZone
            // 
            resources.ApplyResources(this.lblHotZone, "lblHotZone");
            this.lblHotZone.ContextMenuStrip = this.contextMenuStrip1;
            this.lblHotZone.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblHotZone.Image = global::LorriTo.Process.Server.Manager.Properties.Resources.view_details_16;
            this.lblHotZone.Name = "lblHotZone";
            this.toolTip1.SetToolTip(this.lblHotZone, resources.GetString("lblHotZone.ToolTip"));
            this.lblHotZone.Click += new System.EventHandler(this.lblHotZone_Click);
            // 
            // lblBottom
            // 
            resources.ApplyResources(this.lblBottom, "lblBottom");
            this.lblBottom.BackColor = System.Drawing.Color.DimGray;
            this.lblBottom.Name = "lblBottom";
            this.toolTip1.SetToolTip(this.lblBottom, resources.GetString("lblBottom.ToolTip"));
            // 
            // lblDisabledSchedule
            // 
            resources.ApplyResources(this.lblDisabledSchedule, "lblDisabledSchedule");
            this.lblDisabledSchedule.ForeColor = System.Drawing.Color.IndianRed;
            this.lblDisabledSchedule.Name = "lblDisabledSchedule";
            this.toolTip1.SetToolTip(this.lblDisabledSchedule, resources.GetString("lblDisabledSchedule.ToolTip"));
            // 
            // JobStatusCntl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.lblDisabledSchedule);
            this.Controls.Add(this.lblBottom);
            this.Controls.Add(this.lblHotZone);
            this.Controls.Add(this.lblScheduledTime);
            this.Controls.Add(this.lblJobDescriptionTitle);
            this.Controls.Add(this.updateProgressControl1);
            this.Name = "JobStatusCntl";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
