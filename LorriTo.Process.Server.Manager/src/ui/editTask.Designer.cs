namespace LorriTo.Process.Server.Manager.ui
{
    partial class editTask
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(editTask));
            JHInc.DevNet.Utils.UI.Listviews.MenuListButton menuListButton1 = new JHInc.DevNet.Utils.UI.Listviews.MenuListButton();
            JHInc.DevNet.Utils.UI.Listviews.MenuListButton menuListButton2 = new JHInc.DevNet.Utils.UI.Listviews.MenuListButton();
            JHInc.DevNet.Utils.UI.Listviews.MenuListButton menuListButton3 = new JHInc.DevNet.Utils.UI.Listviews.MenuListButton();
            JHInc.DevNet.Utils.UI.Listviews.MenuListButton menuListButton4 = new JHInc.DevNet.Utils.UI.Listviews.MenuListButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.pnlTarget = new System.Windows.Forms.Panel();
            this.targetControl1 = new LorriTo.Process.Tasks.Pdf.UI.TargetControl();
            this.label11 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.pnlConnection = new System.Windows.Forms.Panel();
            this.tbConfigDisplayName = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblInvalidConnection = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbConnections = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlSchedule = new System.Windows.Forms.Panel();
            this.schedulerControl1 = new LorriTo.Process.Tasks.Pdf.UI.SchedulerControl();
            this.label14 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.menuGridButtons1 = new JHInc.DevNet.Utils.UI.Listviews.MenuGridButtons();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.pnlTarget.SuspendLayout();
            this.pnlConnection.SuspendLayout();
            this.pnlSchedule.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.Controls.Add(this.pnlTarget);
            this.splitContainer1.Panel1.Controls.Add(this.pnlConnection);
            this.splitContainer1.Panel1.Controls.Add(this.pnlSchedule);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.splitContainer1.Panel2.Controls.Add(this.menuGridButtons1);
            // 
            // pnlTarget
            // 
            this.pnlTarget.Controls.Add(this.targetControl1);
            this.pnlTarget.Controls.Add(this.label11);
            this.pnlTarget.Controls.Add(this.label13);
            resources.ApplyResources(this.pnlTarget, "pnlTarget");
            this.pnlTarget.Name = "pnlTarget";
            // 
            // targetControl1
            // 
            resources.ApplyResources(this.targetControl1, "targetControl1");
            this.targetControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.targetControl1.ForeColor = System.Drawing.Color.White;
            this.targetControl1.Name = "targetControl1";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.ForeColor = System.Drawing.Color.White;
            this.label11.Name = "label11";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.BackColor = System.Drawing.Color.Silver;
            this.label13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label13.Name = "label13";
            // 
            // pnlConnection
            // 
            this.pnlConnection.Controls.Add(this.tbConfigDisplayName);
            this.pnlConnection.Controls.Add(this.label5);
            this.pnlConnection.Controls.Add(this.label4);
            this.pnlConnection.Controls.Add(this.lblInvalidConnection);
            this.pnlConnection.Controls.Add(this.label3);
            this.pnlConnection.Controls.Add(this.cmbConnections);
            this.pnlConnection.Controls.Add(this.label1);
            this.pnlConnection.Controls.Add(this.label2);
            resources.ApplyResources(this.pnlConnection, "pnlConnection");
            this.pnlConnection.Name = "pnlConnection";
            // 
            // tbConfigDisplayName
            // 
            resources.ApplyResources(this.tbConfigDisplayName, "tbConfigDisplayName");
            this.tbConfigDisplayName.Name = "tbConfigDisplayName";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Name = "label4";
            // 
            // lblInvalidConnection
            // 
            resources.ApplyResources(this.lblInvalidConnection, "lblInvalidConnection");
            this.lblInvalidConnection.ForeColor = System.Drawing.Color.IndianRed;
            this.lblInvalidConnection.Name = "lblInvalidConnection";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Name = "label3";
            // 
            // cmbConnections
            // 
            this.cmbConnections.DisplayMember = "Name";
            this.cmbConnections.FormattingEnabled = true;
            resources.ApplyResources(this.cmbConnections, "cmbConnections");
            this.cmbConnections.Name = "cmbConnections";
            this.cmbConnections.ValueMember = "ConnectionId";
            this.cmbConnections.SelectionChangeCommitted += new System.EventHandler(this.cmbConnections_SelectionChangeCommitted);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Silver;
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label2.Name = "label2";
            // 
            // pnlSchedule
            // 
            this.pnlSchedule.Controls.Add(this.schedulerControl1);
            this.pnlSchedule.Controls.Add(this.label14);
            this.pnlSchedule.Controls.Add(this.label16);
            resources.ApplyResources(this.pnlSchedule, "pnlSchedule");
            this.pnlSchedule.Name = "pnlSchedule";
            // 
            // schedulerControl1
            // 
            resources.ApplyResources(this.schedulerControl1, "schedulerControl1");
            this.schedulerControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.schedulerControl1.ForeColor = System.Drawing.Color.White;
            this.schedulerControl1.Name = "schedulerControl1";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.ForeColor = System.Drawing.Color.White;
            this.label14.Name = "label14";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.BackColor = System.Drawing.Color.Silver;
            this.label16.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label16.Name = "label16";
            // 
            // menuGridButtons1
            // 
            this.menuGridButtons1.AllowMultiSelect = false;
            resources.ApplyResources(this.menuGridButtons1, "menuGridButtons1");
            this.menuGridButtons1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            menuListButton1.Caption = "Cancel";
            menuListButton1.IsEnabled = true;
            menuListButton1.IsSelected = false;
            menuListButton1.Item = null;
            menuListButton1.Key = "Cancel";
            menuListButton2.Caption = "Previous";
            menuListButton2.IsEnabled = false;
            menuListButton2.IsSelected = false;
            menuListButton2.Item = null;
            menuListButton2.Key = "Previous";
            menuListButton3.Caption = "Next";
            menuListButton3.IsEnabled = false;
            menuListButton3.IsSelected = false;
            menuListButton3.Item = null;
            menuListButton3.Key = "Next";
            menuListButton4.Caption = "Finish";
            menuListButton4.IsEnabled = false;
            menuListButton4.IsSelected = false;
            menuListButton4.Item = null;
            menuListButton4.Key = "Finish";
            this.menuGridButtons1.Buttons.Add(menuListButton1);
            this.menuGridButtons1.Buttons.Add(menuListButton2);
            this.menuGridButtons1.Buttons.Add(menuListButton3);
            this.menuGridButtons1.Buttons.Add(menuListButton4);
            this.menuGridButtons1.ItemSideSpacing = ((short)(5));
            this.menuGridButtons1.ItemSpacing = ((short)(5));
            this.menuGridButtons1.MaxButtonWidth = 100;
            this.menuGridButtons1.MenuButtonBackColor = System.Drawing.Color.DodgerBlue;
            this.menuGridButtons1.MenuButtonCursor = System.Windows.Forms.Cursors.Hand;
            this.menuGridButtons1.MenuButtonDisabledBackColor = System.Drawing.Color.DimGray;
            this.menuGridButtons1.MenuButtonDisabledForeColor = System.Drawing.Color.White;
            this.menuGridButtons1.MenuButtonFont = new System.Drawing.Font("Calibri", 10F);
            this.menuGridButtons1.MenuButtonForeColor = System.Drawing.Color.White;
            this.menuGridButtons1.MenuButtonMouseOverBackColor = System.Drawing.Color.LightSlateGray;
            this.menuGridButtons1.MenuButtonSelectedBackColor = System.Drawing.Color.SlateGray;
            this.menuGridButtons1.MenuButtonSelectedForeColor = System.Drawing.Color.White;
            this.menuGridButtons1.Name = "menuGridButtons1";
            this.menuGridButtons1.StackButtons = true;
            this.menuGridButtons1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.menuGridButtons1.ListButtonChanged += new System.EventHandler<JHInc.DevNet.Utils.UI.Listviews.SelectedListButtonChanged>(this.menuGridButtons1_ListButtonChanged);
            // 
            // editTask
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.Controls.Add(this.splitContainer1);
            this.Name = "editTask";
            this.Load += new System.EventHandler(this.editTask_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.pnlTarget.ResumeLayout(false);
            this.pnlConnection.ResumeLayout(false);
            this.pnlConnection.PerformLayout();
            this.pnlSchedule.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private JHInc.DevNet.Utils.UI.Listviews.MenuGridButtons menuGridButtons1;
        private System.Windows.Forms.Panel pnlConnection;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbConnections;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblInvalidConnection;
        private System.Windows.Forms.Panel pnlTarget;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Panel pnlSchedule;
        private LorriTo.Process.Tasks.Pdf.UI.SchedulerControl schedulerControl1;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label16;
        private LorriTo.Process.Tasks.Pdf.UI.TargetControl targetControl1;
        private System.Windows.Forms.TextBox tbConfigDisplayName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
    }
}
