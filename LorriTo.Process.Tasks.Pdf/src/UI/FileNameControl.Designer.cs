namespace LorriTo.Process.Tasks.Pdf.UI
{
    partial class FileNameControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileNameControl));
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblCollapse = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList();
            this.lblTitle = new System.Windows.Forms.Label();
            this.imageList2 = new System.Windows.Forms.ImageList();
            this.label1 = new System.Windows.Forms.Label();
            this.tbPrefix = new System.Windows.Forms.TextBox();
            this.tbSuffix = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbExportSinglePage = new System.Windows.Forms.CheckBox();
            this.pnlFixedProperties = new System.Windows.Forms.Panel();
            this.lblPageNumberDescription = new System.Windows.Forms.Label();
            this.cbEnableOverWriteProtection = new System.Windows.Forms.CheckBox();
            this.cbEnableCustomFileName = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.pnlExample = new System.Windows.Forms.Panel();
            this.lblExample = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.pnlCollapse = new System.Windows.Forms.Panel();
            this.fileNameFieldOrderList1 = new LorriTo.Process.Tasks.Pdf.UI.FileNameFieldOrderList();
            this.pnlHeader.SuspendLayout();
            this.pnlFixedProperties.SuspendLayout();
            this.pnlExample.SuspendLayout();
            this.pnlCollapse.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            resources.ApplyResources(this.pnlHeader, "pnlHeader");
            this.pnlHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlHeader.Controls.Add(this.lblCollapse);
            this.pnlHeader.Controls.Add(this.lblTitle);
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
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "CollapseUp24.png");
            this.imageList1.Images.SetKeyName(1, "CollapseDown24.png");
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Name = "lblTitle";
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "112_Tick_Green_32x32_72.png");
            this.imageList2.Images.SetKeyName(1, "112_Tick_Grey_32x32_72.png");
            this.imageList2.Images.SetKeyName(2, "112_Tick_Blue_32x32_72.png");
            this.imageList2.Images.SetKeyName(3, "112_Tick_Orange_32x32_72.png");
            this.imageList2.Images.SetKeyName(4, "109_AllAnnotations_Complete_16x16_72.png");
            this.imageList2.Images.SetKeyName(5, "109_AllAnnotations_Default_16x16_72.png");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tbPrefix
            // 
            resources.ApplyResources(this.tbPrefix, "tbPrefix");
            this.tbPrefix.Name = "tbPrefix";
            this.tbPrefix.TextChanged += new System.EventHandler(this.tbPrefix_TextChanged);
            // 
            // tbSuffix
            // 
            resources.ApplyResources(this.tbSuffix, "tbSuffix");
            this.tbSuffix.Name = "tbSuffix";
            this.tbSuffix.TextChanged += new System.EventHandler(this.tbSuffix_TextChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cbExportSinglePage
            // 
            resources.ApplyResources(this.cbExportSinglePage, "cbExportSinglePage");
            this.cbExportSinglePage.Name = "cbExportSinglePage";
            this.cbExportSinglePage.UseVisualStyleBackColor = true;
            this.cbExportSinglePage.CheckedChanged += new System.EventHandler(this.cbExportSinglePage_CheckedChanged);
            // 
            // pnlFixedProperties
            // 
            resources.ApplyResources(this.pnlFixedProperties, "pnlFixedProperties");
            this.pnlFixedProperties.Controls.Add(this.lblPageNumberDescription);
            this.pnlFixedProperties.Controls.Add(this.cbEnableOverWriteProtection);
            this.pnlFixedProperties.Controls.Add(this.cbEnableCustomFileName);
            this.pnlFixedProperties.Controls.Add(this.label3);
            this.pnlFixedProperties.Controls.Add(this.tbPrefix);
            this.pnlFixedProperties.Controls.Add(this.label1);
            this.pnlFixedProperties.Controls.Add(this.cbExportSinglePage);
            this.pnlFixedProperties.Controls.Add(this.label2);
            this.pnlFixedProperties.Controls.Add(this.tbSuffix);
            this.pnlFixedProperties.Name = "pnlFixedProperties";
            // 
            // lblPageNumberDescription
            // 
            resources.ApplyResources(this.lblPageNumberDescription, "lblPageNumberDescription");
            this.lblPageNumberDescription.Name = "lblPageNumberDescription";
            // 
            // cbEnableOverWriteProtection
            // 
            resources.ApplyResources(this.cbEnableOverWriteProtection, "cbEnableOverWriteProtection");
            this.cbEnableOverWriteProtection.Name = "cbEnableOverWriteProtection";
            this.cbEnableOverWriteProtection.UseVisualStyleBackColor = true;
            this.cbEnableOverWriteProtection.CheckedChanged += new System.EventHandler(this.cbEnableOverWriteProtection_CheckedChanged);
            // 
            // cbEnableCustomFileName
            // 
            resources.ApplyResources(this.cbEnableCustomFileName, "cbEnableCustomFileName");
            this.cbEnableCustomFileName.Name = "cbEnableCustomFileName";
            this.cbEnableCustomFileName.UseVisualStyleBackColor = true;
            this.cbEnableCustomFileName.CheckedChanged += new System.EventHandler(this.cbEnableCustomFileName_CheckedChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label3.ForeColor = System.Drawing.Color.PaleGoldenrod;
            this.label3.Image = global::LorriTo.Process.Tasks.Pdf.Properties.Resources.Help;
            this.label3.Name = "label3";
            // 
            // pnlExample
            // 
            resources.ApplyResources(this.pnlExample, "pnlExample");
            this.pnlExample.Controls.Add(this.lblExample);
            this.pnlExample.Controls.Add(this.label4);
            this.pnlExample.Name = "pnlExample";
            // 
            // lblExample
            // 
            resources.ApplyResources(this.lblExample, "lblExample");
            this.lblExample.Name = "lblExample";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // pnlCollapse
            // 
            resources.ApplyResources(this.pnlCollapse, "pnlCollapse");
            this.pnlCollapse.Controls.Add(this.fileNameFieldOrderList1);
            this.pnlCollapse.Controls.Add(this.pnlFixedProperties);
            this.pnlCollapse.Controls.Add(this.pnlExample);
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
            this.fileNameFieldOrderList1.OnNameCriteriaChanged += new System.EventHandler(this.fileNameFieldOrderList1_OnNameCriteriaChanged);
            // 
            // FileNameControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.Controls.Add(this.pnlCollapse);
            this.Controls.Add(this.pnlHeader);
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "FileNameControl";
            this.Load += new System.EventHandler(this.FileNameControl_Load);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.pnlFixedProperties.ResumeLayout(false);
            this.pnlFixedProperties.PerformLayout();
            this.pnlExample.ResumeLayout(false);
            this.pnlExample.PerformLayout();
            this.pnlCollapse.ResumeLayout(false);
            this.pnlCollapse.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblCollapse;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbPrefix;
        private System.Windows.Forms.TextBox tbSuffix;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox cbExportSinglePage;
        private System.Windows.Forms.Panel pnlFixedProperties;
        private System.Windows.Forms.Label label3;
        private FileNameFieldOrderList fileNameFieldOrderList1;
        private System.Windows.Forms.Panel pnlExample;
        private System.Windows.Forms.Label lblExample;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel pnlCollapse;
        private System.Windows.Forms.CheckBox cbEnableCustomFileName;
        private System.Windows.Forms.CheckBox cbEnableOverWriteProtection;
        private System.Windows.Forms.Label lblPageNumberDescription;
    }
}
