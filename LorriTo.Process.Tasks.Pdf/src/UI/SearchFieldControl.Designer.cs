namespace LorriTo.Process.Tasks.Pdf.UI
{
    partial class SearchFieldControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchFieldControl));
            this.cbExtended = new System.Windows.Forms.CheckBox();
            this.lblFieldDisplay = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.lblSortOrder = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tbInputOne = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tbInputTwo = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblSortDisplay = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbExtended
            // 
            resources.ApplyResources(this.cbExtended, "cbExtended");
            this.cbExtended.ForeColor = System.Drawing.Color.DodgerBlue;
            this.cbExtended.Name = "cbExtended";
            this.cbExtended.TabStop = false;
            this.toolTip1.SetToolTip(this.cbExtended, resources.GetString("cbExtended.ToolTip"));
            this.cbExtended.UseVisualStyleBackColor = true;
            this.cbExtended.CheckedChanged += new System.EventHandler(this.cbExtended_CheckedChanged);
            // 
            // lblFieldDisplay
            // 
            resources.ApplyResources(this.lblFieldDisplay, "lblFieldDisplay");
            this.lblFieldDisplay.AutoEllipsis = true;
            this.lblFieldDisplay.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblFieldDisplay.Name = "lblFieldDisplay";
            this.toolTip1.SetToolTip(this.lblFieldDisplay, resources.GetString("lblFieldDisplay.ToolTip"));
            // 
            // lblSortOrder
            // 
            resources.ApplyResources(this.lblSortOrder, "lblSortOrder");
            this.lblSortOrder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSortOrder.Image = global::LorriTo.Process.Tasks.Pdf.Properties.Resources.updown;
            this.lblSortOrder.Name = "lblSortOrder";
            this.toolTip1.SetToolTip(this.lblSortOrder, resources.GetString("lblSortOrder.ToolTip"));
            this.lblSortOrder.Click += new System.EventHandler(this.lblSortOrder_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.tbInputOne);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Name = "panel1";
            this.toolTip1.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            // 
            // tbInputOne
            // 
            resources.ApplyResources(this.tbInputOne, "tbInputOne");
            this.tbInputOne.Name = "tbInputOne";
            this.toolTip1.SetToolTip(this.tbInputOne, resources.GetString("tbInputOne.ToolTip"));
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.tbInputTwo);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Name = "panel2";
            this.toolTip1.SetToolTip(this.panel2, resources.GetString("panel2.ToolTip"));
            // 
            // tbInputTwo
            // 
            resources.ApplyResources(this.tbInputTwo, "tbInputTwo");
            this.tbInputTwo.Name = "tbInputTwo";
            this.toolTip1.SetToolTip(this.tbInputTwo, resources.GetString("tbInputTwo.ToolTip"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.AutoEllipsis = true;
            this.label2.Name = "label2";
            this.toolTip1.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.DimGray;
            this.label1.Name = "label1";
            this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // lblSortDisplay
            // 
            resources.ApplyResources(this.lblSortDisplay, "lblSortDisplay");
            this.lblSortDisplay.ForeColor = System.Drawing.Color.YellowGreen;
            this.lblSortDisplay.Name = "lblSortDisplay";
            this.toolTip1.SetToolTip(this.lblSortDisplay, resources.GetString("lblSortDisplay.ToolTip"));
            // 
            // SearchFieldControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.Controls.Add(this.lblSortDisplay);
            this.Controls.Add(this.lblSortOrder);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblFieldDisplay);
            this.Controls.Add(this.cbExtended);
            this.ForeColor = System.Drawing.Color.DimGray;
            this.Name = "SearchFieldControl";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox cbExtended;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label lblFieldDisplay;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox tbInputOne;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TextBox tbInputTwo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblSortOrder;
        private System.Windows.Forms.Label lblSortDisplay;
    }
}
