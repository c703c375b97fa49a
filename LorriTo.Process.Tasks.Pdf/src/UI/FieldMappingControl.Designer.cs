namespace LorriTo.Process.Tasks.Pdf.UI
{
    internal partial class FieldMappingControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FieldMappingControl));
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblCollapse = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlListItems = new System.Windows.Forms.Panel();
            this.pnlMappingDetails = new System.Windows.Forms.Panel();
            this.pnlStoreDialog = new System.Windows.Forms.Panel();
            this.btnApply = new System.Windows.Forms.Button();
            this.imageList2 = new System.Windows.Forms.ImageList();
            this.cmbStoreDialogs = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.pnlHeader.SuspendLayout();
            this.pnlMappingDetails.SuspendLayout();
            this.pnlStoreDialog.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            resources.ApplyResources(this.pnlHeader, "pnlHeader");
            this.pnlHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlHeader.Controls.Add(this.lblCollapse);
            this.pnlHeader.Controls.Add(this.label1);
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
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Name = "label1";
            // 
            // pnlListItems
            // 
            resources.ApplyResources(this.pnlListItems, "pnlListItems");
            this.pnlListItems.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlListItems.Name = "pnlListItems";
            // 
            // pnlMappingDetails
            // 
            resources.ApplyResources(this.pnlMappingDetails, "pnlMappingDetails");
            this.pnlMappingDetails.Controls.Add(this.pnlListItems);
            this.pnlMappingDetails.Controls.Add(this.pnlStoreDialog);
            this.pnlMappingDetails.Name = "pnlMappingDetails";
            // 
            // pnlStoreDialog
            // 
            resources.ApplyResources(this.pnlStoreDialog, "pnlStoreDialog");
            this.pnlStoreDialog.Controls.Add(this.btnApply);
            this.pnlStoreDialog.Controls.Add(this.cmbStoreDialogs);
            this.pnlStoreDialog.Controls.Add(this.label9);
            this.pnlStoreDialog.Name = "pnlStoreDialog";
            // 
            // btnApply
            // 
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.BackColor = System.Drawing.Color.DimGray;
            this.btnApply.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnApply.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnApply.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DodgerBlue;
            this.btnApply.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Silver;
            this.btnApply.ForeColor = System.Drawing.Color.White;
            this.btnApply.ImageList = this.imageList2;
            this.btnApply.Name = "btnApply";
            this.btnApply.UseVisualStyleBackColor = false;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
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
            // cmbStoreDialogs
            // 
            resources.ApplyResources(this.cmbStoreDialogs, "cmbStoreDialogs");
            this.cmbStoreDialogs.DisplayMember = "DisplayName";
            this.cmbStoreDialogs.FormattingEnabled = true;
            this.cmbStoreDialogs.Name = "cmbStoreDialogs";
            this.cmbStoreDialogs.ValueMember = "Id";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.ForeColor = System.Drawing.Color.White;
            this.label9.Name = "label9";
            // 
            // FieldMappingControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.Controls.Add(this.pnlMappingDetails);
            this.Controls.Add(this.pnlHeader);
            this.Name = "FieldMappingControl";
            this.Load += new System.EventHandler(this.FieldMappingControl_Load);
            this.Resize += new System.EventHandler(this.FieldMappingControl_Resize);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.pnlMappingDetails.ResumeLayout(false);
            this.pnlMappingDetails.PerformLayout();
            this.pnlStoreDialog.ResumeLayout(false);
            this.pnlStoreDialog.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblCollapse;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlListItems;
        private System.Windows.Forms.Panel pnlMappingDetails;
        private System.Windows.Forms.Panel pnlStoreDialog;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.ComboBox cmbStoreDialogs;
        private System.Windows.Forms.Label label9;
    }
}
