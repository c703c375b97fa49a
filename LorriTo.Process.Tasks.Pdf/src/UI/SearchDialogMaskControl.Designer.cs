namespace LorriTo.Process.Tasks.Pdf.UI
{
    partial class SearchDialogMaskControl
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchDialogMaskControl));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblCollapse = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlListItems = new System.Windows.Forms.Panel();
            this.pnlSearchDetails = new System.Windows.Forms.Panel();
            this.pnlSelectSerchDialog = new System.Windows.Forms.Panel();
            this.lblSelectedDialog = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbOr = new System.Windows.Forms.RadioButton();
            this.rbAnd = new System.Windows.Forms.RadioButton();
            this.btnApply = new System.Windows.Forms.Button();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.cmbSearchDialogs = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.pnlHeader.SuspendLayout();
            this.pnlSearchDetails.SuspendLayout();
            this.pnlSelectSerchDialog.SuspendLayout();
            this.panel1.SuspendLayout();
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
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Name = "lblTitle";
            // 
            // pnlListItems
            // 
            resources.ApplyResources(this.pnlListItems, "pnlListItems");
            this.pnlListItems.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlListItems.Name = "pnlListItems";
            // 
            // pnlSearchDetails
            // 
            resources.ApplyResources(this.pnlSearchDetails, "pnlSearchDetails");
            this.pnlSearchDetails.Controls.Add(this.pnlListItems);
            this.pnlSearchDetails.Controls.Add(this.pnlSelectSerchDialog);
            this.pnlSearchDetails.Name = "pnlSearchDetails";
            // 
            // pnlSelectSerchDialog
            // 
            resources.ApplyResources(this.pnlSelectSerchDialog, "pnlSelectSerchDialog");
            this.pnlSelectSerchDialog.Controls.Add(this.lblSelectedDialog);
            this.pnlSelectSerchDialog.Controls.Add(this.panel1);
            this.pnlSelectSerchDialog.Controls.Add(this.btnApply);
            this.pnlSelectSerchDialog.Controls.Add(this.cmbSearchDialogs);
            this.pnlSelectSerchDialog.Controls.Add(this.label9);
            this.pnlSelectSerchDialog.Name = "pnlSelectSerchDialog";
            // 
            // lblSelectedDialog
            // 
            resources.ApplyResources(this.lblSelectedDialog, "lblSelectedDialog");
            this.lblSelectedDialog.ForeColor = System.Drawing.Color.SkyBlue;
            this.lblSelectedDialog.Name = "lblSelectedDialog";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.rbOr);
            this.panel1.Controls.Add(this.rbAnd);
            this.panel1.Name = "panel1";
            // 
            // rbOr
            // 
            resources.ApplyResources(this.rbOr, "rbOr");
            this.rbOr.ForeColor = System.Drawing.Color.YellowGreen;
            this.rbOr.Name = "rbOr";
            this.rbOr.UseVisualStyleBackColor = true;
            // 
            // rbAnd
            // 
            resources.ApplyResources(this.rbAnd, "rbAnd");
            this.rbAnd.Checked = true;
            this.rbAnd.ForeColor = System.Drawing.Color.YellowGreen;
            this.rbAnd.Name = "rbAnd";
            this.rbAnd.TabStop = true;
            this.rbAnd.UseVisualStyleBackColor = true;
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
            // cmbSearchDialogs
            // 
            resources.ApplyResources(this.cmbSearchDialogs, "cmbSearchDialogs");
            this.cmbSearchDialogs.DisplayMember = "DisplayName";
            this.cmbSearchDialogs.FormattingEnabled = true;
            this.cmbSearchDialogs.Name = "cmbSearchDialogs";
            this.cmbSearchDialogs.ValueMember = "Id";
            this.cmbSearchDialogs.SelectionChangeCommitted += new System.EventHandler(this.cmbSearchDialogs_SelectionChangeCommitted);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.ForeColor = System.Drawing.Color.White;
            this.label9.Name = "label9";
            // 
            // SearchDialogMaskControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.pnlSearchDetails);
            this.Controls.Add(this.pnlHeader);
            this.Name = "SearchDialogMaskControl";
            this.Load += new System.EventHandler(this.SearchDialogMaskControl_Load);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.pnlSearchDetails.ResumeLayout(false);
            this.pnlSearchDetails.PerformLayout();
            this.pnlSelectSerchDialog.ResumeLayout(false);
            this.pnlSelectSerchDialog.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblCollapse;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel pnlListItems;
        private System.Windows.Forms.Panel pnlSearchDetails;
        private System.Windows.Forms.Panel pnlSelectSerchDialog;
        private System.Windows.Forms.ComboBox cmbSearchDialogs;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rbOr;
        private System.Windows.Forms.RadioButton rbAnd;
        private System.Windows.Forms.Label lblSelectedDialog;
    }
}
