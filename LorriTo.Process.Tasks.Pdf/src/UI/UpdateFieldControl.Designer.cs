using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LorriTo.Process.Tasks.Pdf.Concrete;
using LorriTo.Process.Tasks.Pdf.Logging;
using LorriTo.Process.Tasks.Pdf.Utility;

namespace LorriTo.Process.Tasks.Pdf.UI
{
    partial class UpdateFieldControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateFieldControl));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblCollapse = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbSuccessOrFailure = new System.Windows.Forms.RadioButton();
            this.rbFailure = new System.Windows.Forms.RadioButton();
            this.rbSuccess = new System.Windows.Forms.RadioButton();
            this.rbNone = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbUpdateFields = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbSuccess = new System.Windows.Forms.TextBox();
            this.tbFailure = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.pnlDetails = new System.Windows.Forms.Panel();
            this.pnlValues = new System.Windows.Forms.Panel();
            this.pnlFailureValue = new System.Windows.Forms.Panel();
            this.pnlSuccessValue = new System.Windows.Forms.Panel();
            this.pnlCollapser = new System.Windows.Forms.Panel();
            this.pnlHeader.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlDetails.SuspendLayout();
            this.pnlValues.SuspendLayout();
            this.pnlFailureValue.SuspendLayout();
            this.pnlSuccessValue.SuspendLayout();
            this.pnlCollapser.SuspendLayout();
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
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Name = "label1";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.rbSuccessOrFailure);
            this.panel1.Controls.Add(this.rbFailure);
            this.panel1.Controls.Add(this.rbSuccess);
            this.panel1.Controls.Add(this.rbNone);
            this.panel1.ForeColor = System.Drawing.Color.White;
            this.panel1.Name = "panel1";
            // 
            // rbSuccessOrFailure
            // 
            resources.ApplyResources(this.rbSuccessOrFailure, "rbSuccessOrFailure");
            this.rbSuccessOrFailure.Name = "rbSuccessOrFailure";
            this.rbSuccessOrFailure.UseVisualStyleBackColor = true;
            this.rbSuccessOrFailure.CheckedChanged += new System.EventHandler(this.rbNone_CheckedChanged);
            // 
            // rbFailure
            // 
            resources.ApplyResources(this.rbFailure, "rbFailure");
            this.rbFailure.Name = "rbFailure";
            this.rbFailure.UseVisualStyleBackColor = true;
            this.rbFailure.CheckedChanged += new System.EventHandler(this.rbNone_CheckedChanged);
            // 
            // rbSuccess
            // 
            resources.ApplyResources(this.rbSuccess, "rbSuccess");
            this.rbSuccess.Name = "rbSuccess";
            this.rbSuccess.UseVisualStyleBackColor = true;
            this.rbSuccess.CheckedChanged += new System.EventHandler(this.rbNone_CheckedChanged);
            // 
            // rbNone
            // 
            resources.ApplyResources(this.rbNone, "rbNone");
            this.rbNone.Checked = true;
            this.rbNone.Name = "rbNone";
            this.rbNone.TabStop = true;
            this.rbNone.UseVisualStyleBackColor = true;
            this.rbNone.CheckedChanged += new System.EventHandler(this.rbNone_CheckedChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cmbUpdateFields
            // 
            resources.ApplyResources(this.cmbUpdateFields, "cmbUpdateFields");
            this.cmbUpdateFields.DisplayMember = "DisplayName";
            this.cmbUpdateFields.FormattingEnabled = true;
            this.cmbUpdateFields.Name = "cmbUpdateFields";
            this.cmbUpdateFields.ValueMember = "DbName";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // tbSuccess
            // 
            resources.ApplyResources(this.tbSuccess, "tbSuccess");
            this.tbSuccess.Name = "tbSuccess";
            // 
            // tbFailure
            // 
            resources.ApplyResources(this.tbFailure, "tbFailure");
            this.tbFailure.Name = "tbFailure";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // pnlDetails
            // 
            resources.ApplyResources(this.pnlDetails, "pnlDetails");
            this.pnlDetails.Controls.Add(this.pnlValues);
            this.pnlDetails.Controls.Add(this.panel1);
            this.pnlDetails.Controls.Add(this.label2);
            this.pnlDetails.Controls.Add(this.cmbUpdateFields);
            this.pnlDetails.Name = "pnlDetails";
            // 
            // pnlValues
            // 
            resources.ApplyResources(this.pnlValues, "pnlValues");
            this.pnlValues.Controls.Add(this.pnlFailureValue);
            this.pnlValues.Controls.Add(this.pnlSuccessValue);
            this.pnlValues.Name = "pnlValues";
            // 
            // pnlFailureValue
            // 
            resources.ApplyResources(this.pnlFailureValue, "pnlFailureValue");
            this.pnlFailureValue.Controls.Add(this.label4);
            this.pnlFailureValue.Controls.Add(this.tbFailure);
            this.pnlFailureValue.Name = "pnlFailureValue";
            // 
            // pnlSuccessValue
            // 
            resources.ApplyResources(this.pnlSuccessValue, "pnlSuccessValue");
            this.pnlSuccessValue.Controls.Add(this.label3);
            this.pnlSuccessValue.Controls.Add(this.tbSuccess);
            this.pnlSuccessValue.Name = "pnlSuccessValue";
            // 
            // pnlCollapser
            // 
            resources.ApplyResources(this.pnlCollapser, "pnlCollapser");
            this.pnlCollapser.Controls.Add(this.pnlDetails);
            this.pnlCollapser.Name = "pnlCollapser";
            // 
            // UpdateFieldControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.Controls.Add(this.pnlCollapser);
            this.Controls.Add(this.pnlHeader);
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "UpdateFieldControl";
            this.Load += new System.EventHandler(this.UpdateFieldControl_Load);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlDetails.ResumeLayout(false);
            this.pnlDetails.PerformLayout();
            this.pnlValues.ResumeLayout(false);
            this.pnlFailureValue.ResumeLayout(false);
            this.pnlFailureValue.PerformLayout();
            this.pnlSuccessValue.ResumeLayout(false);
            this.pnlSuccessValue.PerformLayout();
            this.pnlCollapser.ResumeLayout(false);
            this.pnlCollapser.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Designer
        /// </summary>
        private ImageList imageList1;
        private Panel pnlHeader;
        private Label lblCollapse;
        private Label label1;
        private Panel panel1;
        private RadioButton rbSuccessOrFailure;
        private RadioButton rbFailure;
        private RadioButton rbSuccess;
        private RadioButton rbNone;
        private Label label2;
        private ComboBox cmbUpdateFields;
        private Label label3;
        private TextBox tbSuccess;
        private TextBox tbFailure;
        private Label label4;
        private Panel pnlDetails;
        private Panel pnlValues;
        private Panel pnlFailureValue;
        private Panel pnlSuccessValue;
        private Panel pnlCollapser;
    }
}
