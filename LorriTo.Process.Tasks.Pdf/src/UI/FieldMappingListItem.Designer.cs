namespace LorriTo.Process.Tasks.Pdf.UI
{
    partial class FieldMappingListItem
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FieldMappingListItem));
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.lblField = new System.Windows.Forms.Label();
            this.lblError = new System.Windows.Forms.Label();
            this.lblMatched = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.DimGray;
            this.label1.Name = "label1";
            this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // comboBox1
            // 
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.DisplayMember = "DisplayName";
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Name = "comboBox1";
            this.toolTip1.SetToolTip(this.comboBox1, resources.GetString("comboBox1.ToolTip"));
            this.comboBox1.ValueMember = "DbName";
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // lblField
            // 
            resources.ApplyResources(this.lblField, "lblField");
            this.lblField.BackColor = System.Drawing.Color.White;
            this.lblField.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblField.ForeColor = System.Drawing.Color.Black;
            this.lblField.Name = "lblField";
            this.toolTip1.SetToolTip(this.lblField, resources.GetString("lblField.ToolTip"));
            // 
            // lblError
            // 
            resources.ApplyResources(this.lblError, "lblError");
            this.lblError.Image = global::LorriTo.Process.Tasks.Pdf.Properties.Resources._109_AllAnnotations_Warning_16x16_72;
            this.lblError.Name = "lblError";
            this.toolTip1.SetToolTip(this.lblError, resources.GetString("lblError.ToolTip"));
            // 
            // lblMatched
            // 
            resources.ApplyResources(this.lblMatched, "lblMatched");
            this.lblMatched.Image = global::LorriTo.Process.Tasks.Pdf.Properties.Resources._109_AllAnnotations_Default_16x16_72;
            this.lblMatched.Name = "lblMatched";
            this.toolTip1.SetToolTip(this.lblMatched, resources.GetString("lblMatched.ToolTip"));
            // 
            // FieldMappingListItem
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.Controls.Add(this.lblError);
            this.Controls.Add(this.lblField);
            this.Controls.Add(this.lblMatched);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label1);
            this.Name = "FieldMappingListItem";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Load += new System.EventHandler(this.FieldMappingListItem_Load);
            this.VisibleChanged += new System.EventHandler(this.FieldMappingListItem_VisibleChanged);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label lblMatched;
        private System.Windows.Forms.Label lblField;
        private System.Windows.Forms.Label lblError;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
