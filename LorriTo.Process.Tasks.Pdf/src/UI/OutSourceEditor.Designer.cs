namespace LorriTo.Process.Tasks.Pdf.UI
{
    partial class OutSourceEditor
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutSourceEditor));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblCollapse = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlFixedProperties = new System.Windows.Forms.Panel();
            this.pnlCsvOptions = new System.Windows.Forms.Panel();
            this.cbIncludeHeaders = new System.Windows.Forms.CheckBox();
            this.cbEnabled = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbOutSourceType = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbFileExtension = new System.Windows.Forms.TextBox();
            this.pnlCollapse = new System.Windows.Forms.Panel();
            this.fileNameFieldOrderList1 = new LorriTo.Process.Tasks.Pdf.UI.FileNameFieldOrderList();
            this.pnlHeader.SuspendLayout();
            this.pnlFixedProperties.SuspendLayout();
            this.pnlCsvOptions.SuspendLayout();
            this.pnlCollapse.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "CollapseUp24.png");
            this.imageList1.Images.SetKeyName(1, "CollapseDown24.png");
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlHeader.Controls.Add(this.lblCollapse);
            this.pnlHeader.Controls.Add(this.label1);
            resources.ApplyResources(this.pnlHeader, "pnlHeader");
            this.pnlHeader.Name = "pnlHeader";
            // 
            // lblCollapse
            // 
            resources.ApplyResources(this.lblCollapse, "lblCollapse");
            this.lblCollapse.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblCollapse.ImageList = this.imageList1;
            this.lblCollapse.Name = "lblCollapse";
            this.lblCollapse.Click += new System.EventHandler(this.lblCollapse_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Name = "label1";
            // 
            // pnlFixedProperties
            // 
            this.pnlFixedProperties.Controls.Add(this.pnlCsvOptions);
            this.pnlFixedProperties.Controls.Add(this.cbEnabled);
            this.pnlFixedProperties.Controls.Add(this.label3);
            this.pnlFixedProperties.Controls.Add(this.cmbOutSourceType);
            this.pnlFixedProperties.Controls.Add(this.label2);
            this.pnlFixedProperties.Controls.Add(this.tbFileExtension);
            resources.ApplyResources(this.pnlFixedProperties, "pnlFixedProperties");
            this.pnlFixedProperties.Name = "pnlFixedProperties";
            // 
            // pnlCsvOptions
            // 
            this.pnlCsvOptions.Controls.Add(this.cbIncludeHeaders);
            resources.ApplyResources(this.pnlCsvOptions, "pnlCsvOptions");
            this.pnlCsvOptions.Name = "pnlCsvOptions";
            // 
            // cbIncludeHeaders
            // 
            resources.ApplyResources(this.cbIncludeHeaders, "cbIncludeHeaders");
            this.cbIncludeHeaders.Name = "cbIncludeHeaders";
            this.cbIncludeHeaders.UseVisualStyleBackColor = true;
            // 
            // cbEnabled
            // 
            resources.ApplyResources(this.cbEnabled, "cbEnabled");
            this.cbEnabled.Name = "cbEnabled";
            this.cbEnabled.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // cmbOutSourceType
            // 
            this.cmbOutSourceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOutSourceType.FormattingEnabled = true;
            this.cmbOutSourceType.Items.AddRange(new object[] {
            resources.GetString("cmbOutSourceType.Items"),
            resources.GetString("cmbOutSourceType.Items1"),
            resources.GetString("cmbOutSourceType.Items2"),
            resources.GetString("cmbOutSourceType.Items3")});
            resources.ApplyResources(this.cmbOutSourceType, "cmbOutSourceType");
            this.cmbOutSourceType.Name = "cmbOutSourceType";
            this.cmbOutSourceType.SelectionChangeCommitted += new System.EventHandler(this.cmbOutSourceType_SelectionChangeCommitted);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // tbFileExtension
            // 
            this.tbFileExtension.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            resources.ApplyResources(this.tbFileExtension, "tbFileExtension");
            this.tbFileExtension.Name = "tbFileExtension";
            this.tbFileExtension.TextChanged += new System.EventHandler(this.tbFileExtension_TextChanged);
            // 
            // pnlCollapse
            // 
            resources.ApplyResources(this.pnlCollapse, "pnlCollapse");
            this.pnlCollapse.Controls.Add(this.fileNameFieldOrderList1);
            this.pnlCollapse.Controls.Add(this.pnlFixedProperties);
            this.pnlCollapse.Name = "pnlCollapse";
            // 
            // fileNameFieldOrderList1
            // 
            resources.ApplyResources(this.fileNameFieldOrderList1, "fileNameFieldOrderList1");
            this.fileNameFieldOrderList1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.fileNameFieldOrderList1.FieldSeparator = ",";
            this.fileNameFieldOrderList1.ForeColor = System.Drawing.Color.White;
            this.fileNameFieldOrderList1.IsSeparatorVisible = true;
            this.fileNameFieldOrderList1.Name = "fileNameFieldOrderList1";
            // 
            // OutSourceEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.Controls.Add(this.pnlCollapse);
            this.Controls.Add(this.pnlHeader);
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "OutSourceEditor";
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.pnlFixedProperties.ResumeLayout(false);
            this.pnlFixedProperties.PerformLayout();
            this.pnlCsvOptions.ResumeLayout(false);
            this.pnlCsvOptions.PerformLayout();
            this.pnlCollapse.ResumeLayout(false);
            this.pnlCollapse.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblCollapse;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlFixedProperties;
        private FileNameFieldOrderList fileNameFieldOrderList1;
        private System.Windows.Forms.Panel pnlCollapse;
        private System.Windows.Forms.ComboBox cmbOutSourceType;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbFileExtension;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox cbEnabled;
        private System.Windows.Forms.Panel pnlCsvOptions;
        private System.Windows.Forms.CheckBox cbIncludeHeaders;
    }
}
