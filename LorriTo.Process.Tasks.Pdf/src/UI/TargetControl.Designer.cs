namespace LorriTo.Process.Tasks.Pdf.UI {
    partial class TargetControl {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TargetControl));
            this.pnlTargetHeader = new System.Windows.Forms.Panel();
            this.btnApply = new System.Windows.Forms.Button();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.cmbTargetTypes = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.pnlTargetItems = new System.Windows.Forms.Panel();
            this.pnlFileCabinetTarget = new System.Windows.Forms.Panel();
            this.pnlFileCabTargetHeader = new System.Windows.Forms.Panel();
            this.cbDeleteCabinet = new System.Windows.Forms.CheckBox();
            this.cbSplitClipCabinet = new System.Windows.Forms.CheckBox();
            this.cbSplitPDFCabinet = new System.Windows.Forms.CheckBox();
            this.cbConvertPDFCabinet = new System.Windows.Forms.CheckBox();
            this.cbChunk = new System.Windows.Forms.CheckBox();
            this.cbEmbedAnnotationsCabinet = new System.Windows.Forms.CheckBox();
            this.btnApplyDestinationConnection = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbDestinationConnection = new System.Windows.Forms.ComboBox();
            this.btnApplyDestinationCabinet = new System.Windows.Forms.Button();
            this.btnApplySourceCabinet = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbDestinationCabinet = new System.Windows.Forms.ComboBox();
            this.cmbFileCabinet = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlFileCabTargetExpandos = new System.Windows.Forms.Panel();
            this.pnlFtpTarget = new System.Windows.Forms.Panel();
            this.pnlFtpExpandos = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.cbDeleteFtp = new System.Windows.Forms.CheckBox();
            this.cbSplitClipFtp = new System.Windows.Forms.CheckBox();
            this.cbSplitPDFFtp = new System.Windows.Forms.CheckBox();
            this.btnFTPPublicKey = new System.Windows.Forms.Button();
            this.tbFTPPublicKey = new System.Windows.Forms.TextBox();
            this.lblFTPublicKey = new System.Windows.Forms.Label();
            this.lblFTPPGPExt = new System.Windows.Forms.Label();
            this.tbFTPPGPExt = new System.Windows.Forms.TextBox();
            this.cbEncryptPGPFtp = new System.Windows.Forms.CheckBox();
            this.cbConvertPDFFtp = new System.Windows.Forms.CheckBox();
            this.cmbFtpServerConnection = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cbEmbedAnnotationsFtp = new System.Windows.Forms.CheckBox();
            this.btnApplySourceCabFtp = new System.Windows.Forms.Button();
            this.label16 = new System.Windows.Forms.Label();
            this.cmbFtpFileCabinet = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.pnlFolderTarget = new System.Windows.Forms.Panel();
            this.pnlFolderEpandos = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbDeleteFolder = new System.Windows.Forms.CheckBox();
            this.cbSplitClipFolder = new System.Windows.Forms.CheckBox();
            this.cbSplitPDFFolder = new System.Windows.Forms.CheckBox();
            this.btnFolderPublicKey = new System.Windows.Forms.Button();
            this.tbFolderPublicKey = new System.Windows.Forms.TextBox();
            this.lblFolderPublicKey = new System.Windows.Forms.Label();
            this.lblFolderPGPExt = new System.Windows.Forms.Label();
            this.tbFolderPGPExt = new System.Windows.Forms.TextBox();
            this.cbEncryptPGPFolder = new System.Windows.Forms.CheckBox();
            this.cbConvertPDFFolder = new System.Windows.Forms.CheckBox();
            this.cbEmbedAnnotationsFolder = new System.Windows.Forms.CheckBox();
            this.btnFolderDirectoryLookup = new System.Windows.Forms.Button();
            this.tbFolderDirectory = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.btnApplySourceCabFolder = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.cmbFolderFileCabinet = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.pnlCreateURLTarget = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.pnlPrinterTarget = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.pnlNone = new System.Windows.Forms.Panel();
            this.updateFieldControl1 = new LorriTo.Process.Tasks.Pdf.UI.UpdateFieldControl();
            this.fieldMappingControl1 = new LorriTo.Process.Tasks.Pdf.UI.FieldMappingControl();
            this.searchDialogMaskControl1 = new LorriTo.Process.Tasks.Pdf.UI.SearchDialogMaskControl();
            this.outSourceEditorFtp = new LorriTo.Process.Tasks.Pdf.UI.OutSourceEditor();
            this.fileNameControlFtp1 = new LorriTo.Process.Tasks.Pdf.UI.FileNameControl();
            this.updateFieldFtp = new LorriTo.Process.Tasks.Pdf.UI.UpdateFieldControl();
            this.searchDialogFtp = new LorriTo.Process.Tasks.Pdf.UI.SearchDialogMaskControl();
            this.outSourceEditorFolder = new LorriTo.Process.Tasks.Pdf.UI.OutSourceEditor();
            this.fileNameControlFolder1 = new LorriTo.Process.Tasks.Pdf.UI.FileNameControl();
            this.updateFieldFolder = new LorriTo.Process.Tasks.Pdf.UI.UpdateFieldControl();
            this.searchDialogFolder = new LorriTo.Process.Tasks.Pdf.UI.SearchDialogMaskControl();
            this.pnlTargetHeader.SuspendLayout();
            this.pnlTargetItems.SuspendLayout();
            this.pnlFileCabinetTarget.SuspendLayout();
            this.pnlFileCabTargetHeader.SuspendLayout();
            this.pnlFileCabTargetExpandos.SuspendLayout();
            this.pnlFtpTarget.SuspendLayout();
            this.pnlFtpExpandos.SuspendLayout();
            this.panel4.SuspendLayout();
            this.pnlFolderTarget.SuspendLayout();
            this.pnlFolderEpandos.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlCreateURLTarget.SuspendLayout();
            this.pnlPrinterTarget.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTargetHeader
            // 
            this.pnlTargetHeader.Controls.Add(this.btnApply);
            this.pnlTargetHeader.Controls.Add(this.cmbTargetTypes);
            this.pnlTargetHeader.Controls.Add(this.label12);
            resources.ApplyResources(this.pnlTargetHeader, "pnlTargetHeader");
            this.pnlTargetHeader.Name = "pnlTargetHeader";
            // 
            // btnApply
            // 
            this.btnApply.BackColor = System.Drawing.Color.DimGray;
            this.btnApply.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnApply.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnApply.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DodgerBlue;
            this.btnApply.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Silver;
            resources.ApplyResources(this.btnApply, "btnApply");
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
            // cmbTargetTypes
            // 
            this.cmbTargetTypes.DisplayMember = "DisplayName";
            this.cmbTargetTypes.FormattingEnabled = true;
            this.cmbTargetTypes.Items.AddRange(new object[] {
            resources.GetString("cmbTargetTypes.Items"),
            resources.GetString("cmbTargetTypes.Items1"),
            resources.GetString("cmbTargetTypes.Items2"),
            resources.GetString("cmbTargetTypes.Items3")});
            resources.ApplyResources(this.cmbTargetTypes, "cmbTargetTypes");
            this.cmbTargetTypes.Name = "cmbTargetTypes";
            this.cmbTargetTypes.ValueMember = "Id";
            this.cmbTargetTypes.SelectionChangeCommitted += new System.EventHandler(this.cmbTargetTypes_SelectionChangeCommitted);
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.ForeColor = System.Drawing.Color.White;
            this.label12.Name = "label12";
            // 
            // pnlTargetItems
            // 
            this.pnlTargetItems.Controls.Add(this.pnlFolderTarget);
            this.pnlTargetItems.Controls.Add(this.pnlFileCabinetTarget);
            this.pnlTargetItems.Controls.Add(this.pnlFtpTarget);
            this.pnlTargetItems.Controls.Add(this.pnlCreateURLTarget);
            this.pnlTargetItems.Controls.Add(this.pnlPrinterTarget);
            this.pnlTargetItems.Controls.Add(this.pnlNone);
            resources.ApplyResources(this.pnlTargetItems, "pnlTargetItems");
            this.pnlTargetItems.Name = "pnlTargetItems";
            // 
            // pnlFileCabinetTarget
            // 
            this.pnlFileCabinetTarget.Controls.Add(this.pnlFileCabTargetExpandos);
            this.pnlFileCabinetTarget.Controls.Add(this.pnlFileCabTargetHeader);
            resources.ApplyResources(this.pnlFileCabinetTarget, "pnlFileCabinetTarget");
            this.pnlFileCabinetTarget.Name = "pnlFileCabinetTarget";
            // 
            // pnlFileCabTargetHeader
            // 
            this.pnlFileCabTargetHeader.Controls.Add(this.cbDeleteCabinet);
            this.pnlFileCabTargetHeader.Controls.Add(this.cbSplitClipCabinet);
            this.pnlFileCabTargetHeader.Controls.Add(this.cbSplitPDFCabinet);
            this.pnlFileCabTargetHeader.Controls.Add(this.cbConvertPDFCabinet);
            this.pnlFileCabTargetHeader.Controls.Add(this.cbChunk);
            this.pnlFileCabTargetHeader.Controls.Add(this.cbEmbedAnnotationsCabinet);
            this.pnlFileCabTargetHeader.Controls.Add(this.btnApplyDestinationConnection);
            this.pnlFileCabTargetHeader.Controls.Add(this.label4);
            this.pnlFileCabTargetHeader.Controls.Add(this.cmbDestinationConnection);
            this.pnlFileCabTargetHeader.Controls.Add(this.btnApplyDestinationCabinet);
            this.pnlFileCabTargetHeader.Controls.Add(this.btnApplySourceCabinet);
            this.pnlFileCabTargetHeader.Controls.Add(this.label3);
            this.pnlFileCabTargetHeader.Controls.Add(this.label2);
            this.pnlFileCabTargetHeader.Controls.Add(this.cmbDestinationCabinet);
            this.pnlFileCabTargetHeader.Controls.Add(this.cmbFileCabinet);
            this.pnlFileCabTargetHeader.Controls.Add(this.label1);
            resources.ApplyResources(this.pnlFileCabTargetHeader, "pnlFileCabTargetHeader");
            this.pnlFileCabTargetHeader.Name = "pnlFileCabTargetHeader";
            this.pnlFileCabTargetHeader.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlFileCabTargetHeader_Paint);
            // 
            // cbDeleteCabinet
            // 
            resources.ApplyResources(this.cbDeleteCabinet, "cbDeleteCabinet");
            this.cbDeleteCabinet.Name = "cbDeleteCabinet";
            this.cbDeleteCabinet.UseVisualStyleBackColor = true;
            // 
            // cbSplitClipCabinet
            // 
            resources.ApplyResources(this.cbSplitClipCabinet, "cbSplitClipCabinet");
            this.cbSplitClipCabinet.Name = "cbSplitClipCabinet";
            this.cbSplitClipCabinet.UseVisualStyleBackColor = true;
            // 
            // cbSplitPDFCabinet
            // 
            resources.ApplyResources(this.cbSplitPDFCabinet, "cbSplitPDFCabinet");
            this.cbSplitPDFCabinet.Name = "cbSplitPDFCabinet";
            this.cbSplitPDFCabinet.UseVisualStyleBackColor = true;
            // 
            // cbConvertPDFCabinet
            // 
            resources.ApplyResources(this.cbConvertPDFCabinet, "cbConvertPDFCabinet");
            this.cbConvertPDFCabinet.Name = "cbConvertPDFCabinet";
            this.cbConvertPDFCabinet.UseVisualStyleBackColor = true;
            this.cbConvertPDFCabinet.CheckedChanged += new System.EventHandler(this.cbConvertPDFCabinet_CheckedChanged);
            // 
            // cbChunk
            // 
            resources.ApplyResources(this.cbChunk, "cbChunk");
            this.cbChunk.Name = "cbChunk";
            this.cbChunk.UseVisualStyleBackColor = true;
            // 
            // cbEmbedAnnotationsCabinet
            // 
            resources.ApplyResources(this.cbEmbedAnnotationsCabinet, "cbEmbedAnnotationsCabinet");
            this.cbEmbedAnnotationsCabinet.Name = "cbEmbedAnnotationsCabinet";
            this.cbEmbedAnnotationsCabinet.UseVisualStyleBackColor = true;
            // 
            // btnApplyDestinationConnection
            // 
            this.btnApplyDestinationConnection.BackColor = System.Drawing.Color.DimGray;
            this.btnApplyDestinationConnection.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnApplyDestinationConnection.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnApplyDestinationConnection.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DodgerBlue;
            this.btnApplyDestinationConnection.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Silver;
            resources.ApplyResources(this.btnApplyDestinationConnection, "btnApplyDestinationConnection");
            this.btnApplyDestinationConnection.ForeColor = System.Drawing.Color.White;
            this.btnApplyDestinationConnection.ImageList = this.imageList2;
            this.btnApplyDestinationConnection.Name = "btnApplyDestinationConnection";
            this.btnApplyDestinationConnection.UseVisualStyleBackColor = false;
            this.btnApplyDestinationConnection.Click += new System.EventHandler(this.btnApplyDestinationConnection_Click);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Name = "label4";
            // 
            // cmbDestinationConnection
            // 
            this.cmbDestinationConnection.DisplayMember = "Name";
            this.cmbDestinationConnection.FormattingEnabled = true;
            resources.ApplyResources(this.cmbDestinationConnection, "cmbDestinationConnection");
            this.cmbDestinationConnection.Name = "cmbDestinationConnection";
            this.cmbDestinationConnection.ValueMember = "Id";
            // 
            // btnApplyDestinationCabinet
            // 
            this.btnApplyDestinationCabinet.BackColor = System.Drawing.Color.DimGray;
            this.btnApplyDestinationCabinet.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnApplyDestinationCabinet.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnApplyDestinationCabinet.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DodgerBlue;
            this.btnApplyDestinationCabinet.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Silver;
            resources.ApplyResources(this.btnApplyDestinationCabinet, "btnApplyDestinationCabinet");
            this.btnApplyDestinationCabinet.ForeColor = System.Drawing.Color.White;
            this.btnApplyDestinationCabinet.ImageList = this.imageList2;
            this.btnApplyDestinationCabinet.Name = "btnApplyDestinationCabinet";
            this.btnApplyDestinationCabinet.UseVisualStyleBackColor = false;
            this.btnApplyDestinationCabinet.Click += new System.EventHandler(this.btnApplyDestinationCabinet_Click);
            // 
            // btnApplySourceCabinet
            // 
            this.btnApplySourceCabinet.BackColor = System.Drawing.Color.DimGray;
            this.btnApplySourceCabinet.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnApplySourceCabinet.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnApplySourceCabinet.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DodgerBlue;
            this.btnApplySourceCabinet.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Silver;
            resources.ApplyResources(this.btnApplySourceCabinet, "btnApplySourceCabinet");
            this.btnApplySourceCabinet.ForeColor = System.Drawing.Color.White;
            this.btnApplySourceCabinet.ImageList = this.imageList2;
            this.btnApplySourceCabinet.Name = "btnApplySourceCabinet";
            this.btnApplySourceCabinet.UseVisualStyleBackColor = false;
            this.btnApplySourceCabinet.Click += new System.EventHandler(this.btnApplySourceCabinet_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Name = "label2";
            // 
            // cmbDestinationCabinet
            // 
            this.cmbDestinationCabinet.DisplayMember = "Name";
            this.cmbDestinationCabinet.FormattingEnabled = true;
            resources.ApplyResources(this.cmbDestinationCabinet, "cmbDestinationCabinet");
            this.cmbDestinationCabinet.Name = "cmbDestinationCabinet";
            this.cmbDestinationCabinet.ValueMember = "Id";
            this.cmbDestinationCabinet.SelectionChangeCommitted += new System.EventHandler(this.cmbDestinationCabinet_SelectionChangeCommitted);
            // 
            // cmbFileCabinet
            // 
            this.cmbFileCabinet.DisplayMember = "Name";
            this.cmbFileCabinet.FormattingEnabled = true;
            resources.ApplyResources(this.cmbFileCabinet, "cmbFileCabinet");
            this.cmbFileCabinet.Name = "cmbFileCabinet";
            this.cmbFileCabinet.ValueMember = "Id";
            this.cmbFileCabinet.SelectionChangeCommitted += new System.EventHandler(this.cmbFileCabinet_SelectionChangeCommitted);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.YellowGreen;
            this.label1.Name = "label1";
            // 
            // pnlFileCabTargetExpandos
            // 
            resources.ApplyResources(this.pnlFileCabTargetExpandos, "pnlFileCabTargetExpandos");
            this.pnlFileCabTargetExpandos.Controls.Add(this.updateFieldControl1);
            this.pnlFileCabTargetExpandos.Controls.Add(this.fieldMappingControl1);
            this.pnlFileCabTargetExpandos.Controls.Add(this.searchDialogMaskControl1);
            this.pnlFileCabTargetExpandos.Name = "pnlFileCabTargetExpandos";
            // 
            // pnlFtpTarget
            // 
            this.pnlFtpTarget.Controls.Add(this.pnlFtpExpandos);
            this.pnlFtpTarget.Controls.Add(this.panel4);
            resources.ApplyResources(this.pnlFtpTarget, "pnlFtpTarget");
            this.pnlFtpTarget.Name = "pnlFtpTarget";
            // 
            // pnlFtpExpandos
            // 
            resources.ApplyResources(this.pnlFtpExpandos, "pnlFtpExpandos");
            this.pnlFtpExpandos.Controls.Add(this.outSourceEditorFtp);
            this.pnlFtpExpandos.Controls.Add(this.fileNameControlFtp1);
            this.pnlFtpExpandos.Controls.Add(this.updateFieldFtp);
            this.pnlFtpExpandos.Controls.Add(this.searchDialogFtp);
            this.pnlFtpExpandos.Name = "pnlFtpExpandos";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.cbDeleteFtp);
            this.panel4.Controls.Add(this.cbSplitClipFtp);
            this.panel4.Controls.Add(this.cbSplitPDFFtp);
            this.panel4.Controls.Add(this.btnFTPPublicKey);
            this.panel4.Controls.Add(this.tbFTPPublicKey);
            this.panel4.Controls.Add(this.lblFTPublicKey);
            this.panel4.Controls.Add(this.lblFTPPGPExt);
            this.panel4.Controls.Add(this.tbFTPPGPExt);
            this.panel4.Controls.Add(this.cbEncryptPGPFtp);
            this.panel4.Controls.Add(this.cbConvertPDFFtp);
            this.panel4.Controls.Add(this.cmbFtpServerConnection);
            this.panel4.Controls.Add(this.label7);
            this.panel4.Controls.Add(this.cbEmbedAnnotationsFtp);
            this.panel4.Controls.Add(this.btnApplySourceCabFtp);
            this.panel4.Controls.Add(this.label16);
            this.panel4.Controls.Add(this.cmbFtpFileCabinet);
            this.panel4.Controls.Add(this.label17);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // cbDeleteFtp
            // 
            resources.ApplyResources(this.cbDeleteFtp, "cbDeleteFtp");
            this.cbDeleteFtp.Name = "cbDeleteFtp";
            this.cbDeleteFtp.UseVisualStyleBackColor = true;
            // 
            // cbSplitClipFtp
            // 
            resources.ApplyResources(this.cbSplitClipFtp, "cbSplitClipFtp");
            this.cbSplitClipFtp.Name = "cbSplitClipFtp";
            this.cbSplitClipFtp.UseVisualStyleBackColor = true;
            // 
            // cbSplitPDFFtp
            // 
            resources.ApplyResources(this.cbSplitPDFFtp, "cbSplitPDFFtp");
            this.cbSplitPDFFtp.Name = "cbSplitPDFFtp";
            this.cbSplitPDFFtp.UseVisualStyleBackColor = true;
            // 
            // btnFTPPublicKey
            // 
            resources.ApplyResources(this.btnFTPPublicKey, "btnFTPPublicKey");
            this.btnFTPPublicKey.ForeColor = System.Drawing.Color.Black;
            this.btnFTPPublicKey.Name = "btnFTPPublicKey";
            this.btnFTPPublicKey.UseVisualStyleBackColor = true;
            this.btnFTPPublicKey.Click += new System.EventHandler(this.btnFTPPublicKey_Click);
            // 
            // tbFTPPublicKey
            // 
            this.tbFTPPublicKey.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbFTPPublicKey, "tbFTPPublicKey");
            this.tbFTPPublicKey.Name = "tbFTPPublicKey";
            this.tbFTPPublicKey.ReadOnly = true;
            this.tbFTPPublicKey.TextChanged += new System.EventHandler(this.tbCheckFileExists);
            // 
            // lblFTPublicKey
            // 
            resources.ApplyResources(this.lblFTPublicKey, "lblFTPublicKey");
            this.lblFTPublicKey.ForeColor = System.Drawing.Color.White;
            this.lblFTPublicKey.Name = "lblFTPublicKey";
            // 
            // lblFTPPGPExt
            // 
            resources.ApplyResources(this.lblFTPPGPExt, "lblFTPPGPExt");
            this.lblFTPPGPExt.ForeColor = System.Drawing.Color.White;
            this.lblFTPPGPExt.Name = "lblFTPPGPExt";
            // 
            // tbFTPPGPExt
            // 
            this.tbFTPPGPExt.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbFTPPGPExt, "tbFTPPGPExt");
            this.tbFTPPGPExt.Name = "tbFTPPGPExt";
            this.tbFTPPGPExt.TextChanged += new System.EventHandler(this.tbCheckExtension);
            // 
            // cbEncryptPGPFtp
            // 
            resources.ApplyResources(this.cbEncryptPGPFtp, "cbEncryptPGPFtp");
            this.cbEncryptPGPFtp.Name = "cbEncryptPGPFtp";
            this.cbEncryptPGPFtp.UseVisualStyleBackColor = true;
            this.cbEncryptPGPFtp.CheckedChanged += new System.EventHandler(this.cbEncryptPGPFtp_CheckedChanged);
            // 
            // cbConvertPDFFtp
            // 
            resources.ApplyResources(this.cbConvertPDFFtp, "cbConvertPDFFtp");
            this.cbConvertPDFFtp.Name = "cbConvertPDFFtp";
            this.cbConvertPDFFtp.UseVisualStyleBackColor = true;
            this.cbConvertPDFFtp.CheckedChanged += new System.EventHandler(this.cbConvertPDFFtp_CheckedChanged);
            // 
            // cmbFtpServerConnection
            // 
            this.cmbFtpServerConnection.DisplayMember = "Name";
            this.cmbFtpServerConnection.FormattingEnabled = true;
            resources.ApplyResources(this.cmbFtpServerConnection, "cmbFtpServerConnection");
            this.cmbFtpServerConnection.Name = "cmbFtpServerConnection";
            this.cmbFtpServerConnection.ValueMember = "Id";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Name = "label7";
            // 
            // cbEmbedAnnotationsFtp
            // 
            resources.ApplyResources(this.cbEmbedAnnotationsFtp, "cbEmbedAnnotationsFtp");
            this.cbEmbedAnnotationsFtp.Name = "cbEmbedAnnotationsFtp";
            this.cbEmbedAnnotationsFtp.UseVisualStyleBackColor = true;
            // 
            // btnApplySourceCabFtp
            // 
            this.btnApplySourceCabFtp.BackColor = System.Drawing.Color.DimGray;
            this.btnApplySourceCabFtp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnApplySourceCabFtp.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnApplySourceCabFtp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DodgerBlue;
            this.btnApplySourceCabFtp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Silver;
            resources.ApplyResources(this.btnApplySourceCabFtp, "btnApplySourceCabFtp");
            this.btnApplySourceCabFtp.ForeColor = System.Drawing.Color.White;
            this.btnApplySourceCabFtp.ImageList = this.imageList2;
            this.btnApplySourceCabFtp.Name = "btnApplySourceCabFtp";
            this.btnApplySourceCabFtp.UseVisualStyleBackColor = false;
            this.btnApplySourceCabFtp.Click += new System.EventHandler(this.btnApplySourceCabFtp_Click);
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.ForeColor = System.Drawing.Color.White;
            this.label16.Name = "label16";
            // 
            // cmbFtpFileCabinet
            // 
            this.cmbFtpFileCabinet.DisplayMember = "Name";
            this.cmbFtpFileCabinet.FormattingEnabled = true;
            resources.ApplyResources(this.cmbFtpFileCabinet, "cmbFtpFileCabinet");
            this.cmbFtpFileCabinet.Name = "cmbFtpFileCabinet";
            this.cmbFtpFileCabinet.ValueMember = "Id";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.ForeColor = System.Drawing.Color.YellowGreen;
            this.label17.Name = "label17";
            // 
            // pnlFolderTarget
            // 
            this.pnlFolderTarget.Controls.Add(this.pnlFolderEpandos);
            this.pnlFolderTarget.Controls.Add(this.panel1);
            resources.ApplyResources(this.pnlFolderTarget, "pnlFolderTarget");
            this.pnlFolderTarget.Name = "pnlFolderTarget";
            // 
            // pnlFolderEpandos
            // 
            resources.ApplyResources(this.pnlFolderEpandos, "pnlFolderEpandos");
            this.pnlFolderEpandos.Controls.Add(this.outSourceEditorFolder);
            this.pnlFolderEpandos.Controls.Add(this.fileNameControlFolder1);
            this.pnlFolderEpandos.Controls.Add(this.updateFieldFolder);
            this.pnlFolderEpandos.Controls.Add(this.searchDialogFolder);
            this.pnlFolderEpandos.Name = "pnlFolderEpandos";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cbDeleteFolder);
            this.panel1.Controls.Add(this.cbSplitClipFolder);
            this.panel1.Controls.Add(this.cbSplitPDFFolder);
            this.panel1.Controls.Add(this.btnFolderPublicKey);
            this.panel1.Controls.Add(this.tbFolderPublicKey);
            this.panel1.Controls.Add(this.lblFolderPublicKey);
            this.panel1.Controls.Add(this.lblFolderPGPExt);
            this.panel1.Controls.Add(this.tbFolderPGPExt);
            this.panel1.Controls.Add(this.cbEncryptPGPFolder);
            this.panel1.Controls.Add(this.cbConvertPDFFolder);
            this.panel1.Controls.Add(this.cbEmbedAnnotationsFolder);
            this.panel1.Controls.Add(this.btnFolderDirectoryLookup);
            this.panel1.Controls.Add(this.tbFolderDirectory);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Controls.Add(this.btnApplySourceCabFolder);
            this.panel1.Controls.Add(this.label14);
            this.panel1.Controls.Add(this.cmbFolderFileCabinet);
            this.panel1.Controls.Add(this.label15);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // cbDeleteFolder
            // 
            resources.ApplyResources(this.cbDeleteFolder, "cbDeleteFolder");
            this.cbDeleteFolder.Name = "cbDeleteFolder";
            this.cbDeleteFolder.UseVisualStyleBackColor = true;
            // 
            // cbSplitClipFolder
            // 
            resources.ApplyResources(this.cbSplitClipFolder, "cbSplitClipFolder");
            this.cbSplitClipFolder.Name = "cbSplitClipFolder";
            this.cbSplitClipFolder.UseVisualStyleBackColor = true;
            // 
            // cbSplitPDFFolder
            // 
            resources.ApplyResources(this.cbSplitPDFFolder, "cbSplitPDFFolder");
            this.cbSplitPDFFolder.Name = "cbSplitPDFFolder";
            this.cbSplitPDFFolder.UseVisualStyleBackColor = true;
            // 
            // btnFolderPublicKey
            // 
            resources.ApplyResources(this.btnFolderPublicKey, "btnFolderPublicKey");
            this.btnFolderPublicKey.ForeColor = System.Drawing.Color.Black;
            this.btnFolderPublicKey.Name = "btnFolderPublicKey";
            this.btnFolderPublicKey.UseVisualStyleBackColor = true;
            this.btnFolderPublicKey.Click += new System.EventHandler(this.btnFolderPublicKey_Click);
            // 
            // tbFolderPublicKey
            // 
            this.tbFolderPublicKey.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbFolderPublicKey, "tbFolderPublicKey");
            this.tbFolderPublicKey.Name = "tbFolderPublicKey";
            this.tbFolderPublicKey.TextChanged += new System.EventHandler(this.tbCheckFileExists);
            // 
            // lblFolderPublicKey
            // 
            resources.ApplyResources(this.lblFolderPublicKey, "lblFolderPublicKey");
            this.lblFolderPublicKey.ForeColor = System.Drawing.Color.White;
            this.lblFolderPublicKey.Name = "lblFolderPublicKey";
            // 
            // lblFolderPGPExt
            // 
            resources.ApplyResources(this.lblFolderPGPExt, "lblFolderPGPExt");
            this.lblFolderPGPExt.ForeColor = System.Drawing.Color.White;
            this.lblFolderPGPExt.Name = "lblFolderPGPExt";
            // 
            // tbFolderPGPExt
            // 
            this.tbFolderPGPExt.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbFolderPGPExt, "tbFolderPGPExt");
            this.tbFolderPGPExt.Name = "tbFolderPGPExt";
            this.tbFolderPGPExt.TextChanged += new System.EventHandler(this.tbCheckExtension);
            // 
            // cbEncryptPGPFolder
            // 
            resources.ApplyResources(this.cbEncryptPGPFolder, "cbEncryptPGPFolder");
            this.cbEncryptPGPFolder.Name = "cbEncryptPGPFolder";
            this.cbEncryptPGPFolder.UseVisualStyleBackColor = true;
            this.cbEncryptPGPFolder.CheckedChanged += new System.EventHandler(this.cbEncryptPGPFolder_CheckedChanged);
            // 
            // cbConvertPDFFolder
            // 
            resources.ApplyResources(this.cbConvertPDFFolder, "cbConvertPDFFolder");
            this.cbConvertPDFFolder.Name = "cbConvertPDFFolder";
            this.cbConvertPDFFolder.UseVisualStyleBackColor = true;
            this.cbConvertPDFFolder.CheckedChanged += new System.EventHandler(this.cbConvertPDFFolder_CheckedChanged);
            // 
            // cbEmbedAnnotationsFolder
            // 
            resources.ApplyResources(this.cbEmbedAnnotationsFolder, "cbEmbedAnnotationsFolder");
            this.cbEmbedAnnotationsFolder.Name = "cbEmbedAnnotationsFolder";
            this.cbEmbedAnnotationsFolder.UseVisualStyleBackColor = true;
            // 
            // btnFolderDirectoryLookup
            // 
            this.btnFolderDirectoryLookup.BackColor = System.Drawing.Color.DimGray;
            this.btnFolderDirectoryLookup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFolderDirectoryLookup.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnFolderDirectoryLookup.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DodgerBlue;
            this.btnFolderDirectoryLookup.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Silver;
            resources.ApplyResources(this.btnFolderDirectoryLookup, "btnFolderDirectoryLookup");
            this.btnFolderDirectoryLookup.ForeColor = System.Drawing.Color.White;
            this.btnFolderDirectoryLookup.Name = "btnFolderDirectoryLookup";
            this.btnFolderDirectoryLookup.UseVisualStyleBackColor = false;
            this.btnFolderDirectoryLookup.Click += new System.EventHandler(this.btnFolderDirectoryLookup_Click);
            // 
            // tbFolderDirectory
            // 
            resources.ApplyResources(this.tbFolderDirectory, "tbFolderDirectory");
            this.tbFolderDirectory.Name = "tbFolderDirectory";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.ForeColor = System.Drawing.Color.White;
            this.label11.Name = "label11";
            // 
            // btnApplySourceCabFolder
            // 
            this.btnApplySourceCabFolder.BackColor = System.Drawing.Color.DimGray;
            this.btnApplySourceCabFolder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnApplySourceCabFolder.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnApplySourceCabFolder.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DodgerBlue;
            this.btnApplySourceCabFolder.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Silver;
            resources.ApplyResources(this.btnApplySourceCabFolder, "btnApplySourceCabFolder");
            this.btnApplySourceCabFolder.ForeColor = System.Drawing.Color.White;
            this.btnApplySourceCabFolder.ImageList = this.imageList2;
            this.btnApplySourceCabFolder.Name = "btnApplySourceCabFolder";
            this.btnApplySourceCabFolder.UseVisualStyleBackColor = false;
            this.btnApplySourceCabFolder.Click += new System.EventHandler(this.btnApplySourceCabFolder_Click);
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.ForeColor = System.Drawing.Color.White;
            this.label14.Name = "label14";
            // 
            // cmbFolderFileCabinet
            // 
            this.cmbFolderFileCabinet.DisplayMember = "Name";
            this.cmbFolderFileCabinet.FormattingEnabled = true;
            resources.ApplyResources(this.cmbFolderFileCabinet, "cmbFolderFileCabinet");
            this.cmbFolderFileCabinet.Name = "cmbFolderFileCabinet";
            this.cmbFolderFileCabinet.ValueMember = "Id";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.ForeColor = System.Drawing.Color.YellowGreen;
            this.label15.Name = "label15";
            // 
            // pnlCreateURLTarget
            // 
            this.pnlCreateURLTarget.Controls.Add(this.label9);
            this.pnlCreateURLTarget.Controls.Add(this.label10);
            resources.ApplyResources(this.pnlCreateURLTarget, "pnlCreateURLTarget");
            this.pnlCreateURLTarget.Name = "pnlCreateURLTarget";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.ForeColor = System.Drawing.Color.IndianRed;
            this.label9.Name = "label9";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.ForeColor = System.Drawing.Color.YellowGreen;
            this.label10.Name = "label10";
            // 
            // pnlPrinterTarget
            // 
            this.pnlPrinterTarget.Controls.Add(this.label6);
            this.pnlPrinterTarget.Controls.Add(this.label5);
            resources.ApplyResources(this.pnlPrinterTarget, "pnlPrinterTarget");
            this.pnlPrinterTarget.Name = "pnlPrinterTarget";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = System.Drawing.Color.IndianRed;
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.Color.YellowGreen;
            this.label5.Name = "label5";
            // 
            // pnlNone
            // 
            resources.ApplyResources(this.pnlNone, "pnlNone");
            this.pnlNone.Name = "pnlNone";
            // 
            // updateFieldControl1
            // 
            resources.ApplyResources(this.updateFieldControl1, "updateFieldControl1");
            this.updateFieldControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.updateFieldControl1.ForeColor = System.Drawing.Color.White;
            this.updateFieldControl1.IsCollapsed = true;
            this.updateFieldControl1.Name = "updateFieldControl1";
            this.updateFieldControl1.OnExpandChanged += new System.EventHandler<LorriTo.Process.Tasks.Pdf.UI.ICollapsible>(this.updateFieldControl1_OnExpandChanged);
            this.updateFieldControl1.SizeChanged += new System.EventHandler(this.updateFieldControl1_SizeChanged);
            // 
            // fieldMappingControl1
            // 
            resources.ApplyResources(this.fieldMappingControl1, "fieldMappingControl1");
            this.fieldMappingControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.fieldMappingControl1.IsCollapsed = true;
            this.fieldMappingControl1.Name = "fieldMappingControl1";
            this.fieldMappingControl1.StoreDialog = null;
            this.fieldMappingControl1.OnExpandChanged += new System.EventHandler<LorriTo.Process.Tasks.Pdf.UI.ICollapsible>(this.fieldMappingControl1_OnExpandChanged);
            this.fieldMappingControl1.SizeChanged += new System.EventHandler(this.fieldMappingControl1_SizeChanged);
            // 
            // searchDialogMaskControl1
            // 
            resources.ApplyResources(this.searchDialogMaskControl1, "searchDialogMaskControl1");
            this.searchDialogMaskControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.searchDialogMaskControl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.searchDialogMaskControl1.IsCollapsed = true;
            this.searchDialogMaskControl1.Name = "searchDialogMaskControl1";
            this.searchDialogMaskControl1.OnExpandChanged += new System.EventHandler<LorriTo.Process.Tasks.Pdf.UI.ICollapsible>(this.searchDialogMaskControl1_OnExpandChanged);
            this.searchDialogMaskControl1.SizeChanged += new System.EventHandler(this.searchDialogMaskControl1_SizeChanged);
            // 
            // outSourceEditorFtp
            // 
            resources.ApplyResources(this.outSourceEditorFtp, "outSourceEditorFtp");
            this.outSourceEditorFtp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.outSourceEditorFtp.ForeColor = System.Drawing.Color.White;
            this.outSourceEditorFtp.IsCollapsed = true;
            this.outSourceEditorFtp.Name = "outSourceEditorFtp";
            this.outSourceEditorFtp.OnExpandChanged += new System.EventHandler<LorriTo.Process.Tasks.Pdf.UI.ICollapsible>(this.outSourceEditorFtp_OnExpandChanged);
            // 
            // fileNameControlFtp1
            // 
            resources.ApplyResources(this.fileNameControlFtp1, "fileNameControlFtp1");
            this.fileNameControlFtp1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.fileNameControlFtp1.ForeColor = System.Drawing.Color.White;
            this.fileNameControlFtp1.IsCollapsed = true;
            this.fileNameControlFtp1.Name = "fileNameControlFtp1";
            this.fileNameControlFtp1.SinglePageExport = false;
            this.fileNameControlFtp1.SinglePageExportPageNumberEnabled = false;
            this.fileNameControlFtp1.OnExpandChanged += new System.EventHandler<LorriTo.Process.Tasks.Pdf.UI.ICollapsible>(this.fileNameControlFtp1_OnExpandChanged);
            // 
            // updateFieldFtp
            // 
            resources.ApplyResources(this.updateFieldFtp, "updateFieldFtp");
            this.updateFieldFtp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.updateFieldFtp.ForeColor = System.Drawing.Color.White;
            this.updateFieldFtp.IsCollapsed = true;
            this.updateFieldFtp.Name = "updateFieldFtp";
            this.updateFieldFtp.OnExpandChanged += new System.EventHandler<LorriTo.Process.Tasks.Pdf.UI.ICollapsible>(this.updateFieldFtp_OnExpandChanged);
            // 
            // searchDialogFtp
            // 
            resources.ApplyResources(this.searchDialogFtp, "searchDialogFtp");
            this.searchDialogFtp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.searchDialogFtp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.searchDialogFtp.IsCollapsed = true;
            this.searchDialogFtp.Name = "searchDialogFtp";
            this.searchDialogFtp.OnExpandChanged += new System.EventHandler<LorriTo.Process.Tasks.Pdf.UI.ICollapsible>(this.searchDialogFtp_OnExpandChanged);
            // 
            // outSourceEditorFolder
            // 
            resources.ApplyResources(this.outSourceEditorFolder, "outSourceEditorFolder");
            this.outSourceEditorFolder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.outSourceEditorFolder.ForeColor = System.Drawing.Color.White;
            this.outSourceEditorFolder.IsCollapsed = true;
            this.outSourceEditorFolder.Name = "outSourceEditorFolder";
            this.outSourceEditorFolder.OnExpandChanged += new System.EventHandler<LorriTo.Process.Tasks.Pdf.UI.ICollapsible>(this.outSourceEditorFolder_OnExpandChanged);
            // 
            // fileNameControlFolder1
            // 
            resources.ApplyResources(this.fileNameControlFolder1, "fileNameControlFolder1");
            this.fileNameControlFolder1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.fileNameControlFolder1.ForeColor = System.Drawing.Color.White;
            this.fileNameControlFolder1.IsCollapsed = true;
            this.fileNameControlFolder1.Name = "fileNameControlFolder1";
            this.fileNameControlFolder1.SinglePageExport = false;
            this.fileNameControlFolder1.SinglePageExportPageNumberEnabled = false;
            this.fileNameControlFolder1.OnExpandChanged += new System.EventHandler<LorriTo.Process.Tasks.Pdf.UI.ICollapsible>(this.fileNameControlFolder1_OnExpandChanged);
            // 
            // updateFieldFolder
            // 
            resources.ApplyResources(this.updateFieldFolder, "updateFieldFolder");
            this.updateFieldFolder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.updateFieldFolder.ForeColor = System.Drawing.Color.White;
            this.updateFieldFolder.IsCollapsed = true;
            this.updateFieldFolder.Name = "updateFieldFolder";
            this.updateFieldFolder.OnExpandChanged += new System.EventHandler<LorriTo.Process.Tasks.Pdf.UI.ICollapsible>(this.updateFieldFolder_OnExpandChanged);
            // 
            // searchDialogFolder
            // 
            resources.ApplyResources(this.searchDialogFolder, "searchDialogFolder");
            this.searchDialogFolder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.searchDialogFolder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.searchDialogFolder.IsCollapsed = true;
            this.searchDialogFolder.Name = "searchDialogFolder";
            this.searchDialogFolder.OnExpandChanged += new System.EventHandler<LorriTo.Process.Tasks.Pdf.UI.ICollapsible>(this.searchDialogFolder_OnExpandChanged);
            // 
            // TargetControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.Controls.Add(this.pnlTargetItems);
            this.Controls.Add(this.pnlTargetHeader);
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "TargetControl";
            this.Load += new System.EventHandler(this.TargetControl_Load);
            this.pnlTargetHeader.ResumeLayout(false);
            this.pnlTargetHeader.PerformLayout();
            this.pnlTargetItems.ResumeLayout(false);
            this.pnlFileCabinetTarget.ResumeLayout(false);
            this.pnlFileCabTargetHeader.ResumeLayout(false);
            this.pnlFileCabTargetHeader.PerformLayout();
            this.pnlFileCabTargetExpandos.ResumeLayout(false);
            this.pnlFileCabTargetExpandos.PerformLayout();
            this.pnlFtpTarget.ResumeLayout(false);
            this.pnlFtpExpandos.ResumeLayout(false);
            this.pnlFtpExpandos.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.pnlFolderTarget.ResumeLayout(false);
            this.pnlFolderEpandos.ResumeLayout(false);
            this.pnlFolderEpandos.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlCreateURLTarget.ResumeLayout(false);
            this.pnlCreateURLTarget.PerformLayout();
            this.pnlPrinterTarget.ResumeLayout(false);
            this.pnlPrinterTarget.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlTargetHeader;
        private System.Windows.Forms.ComboBox cmbTargetTypes;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Panel pnlTargetItems;
        private System.Windows.Forms.Panel pnlFileCabinetTarget;
        private FieldMappingControl fieldMappingControl1;
        private System.Windows.Forms.Panel pnlFileCabTargetExpandos;
        private System.Windows.Forms.Panel pnlFileCabTargetHeader;
        private System.Windows.Forms.Label label1;
        private SearchDialogMaskControl searchDialogMaskControl1;
        private System.Windows.Forms.ComboBox cmbFileCabinet;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbDestinationCabinet;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.Button btnApplyDestinationCabinet;
        private System.Windows.Forms.Button btnApplySourceCabinet;
        private System.Windows.Forms.Button btnApplyDestinationConnection;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbDestinationConnection;
        private UpdateFieldControl updateFieldControl1;
        private System.Windows.Forms.Panel pnlFolderTarget;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnFolderDirectoryLookup;
        private System.Windows.Forms.TextBox tbFolderDirectory;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button btnApplySourceCabFolder;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox cmbFolderFileCabinet;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Panel pnlCreateURLTarget;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Panel pnlPrinterTarget;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel pnlFolderEpandos;
        private SearchDialogMaskControl searchDialogFolder;
        private UpdateFieldControl updateFieldFolder;
        private System.Windows.Forms.Panel pnlNone;
        private FileNameControl fileNameControlFolder1;
        private OutSourceEditor outSourceEditorFolder;
        private System.Windows.Forms.CheckBox cbEmbedAnnotationsCabinet;
        private System.Windows.Forms.CheckBox cbEmbedAnnotationsFolder;
        private System.Windows.Forms.CheckBox cbChunk;
        private System.Windows.Forms.Panel pnlFtpTarget;
        private System.Windows.Forms.Panel pnlFtpExpandos;
        private OutSourceEditor outSourceEditorFtp;
        private FileNameControl fileNameControlFtp1;
        private UpdateFieldControl updateFieldFtp;
        private SearchDialogMaskControl searchDialogFtp;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.CheckBox cbEmbedAnnotationsFtp;
        private System.Windows.Forms.Button btnApplySourceCabFtp;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ComboBox cmbFtpFileCabinet;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox cmbFtpServerConnection;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox cbConvertPDFFtp;
        private System.Windows.Forms.CheckBox cbConvertPDFCabinet;
        private System.Windows.Forms.CheckBox cbConvertPDFFolder;
        private System.Windows.Forms.Label lblFolderPGPExt;
        private System.Windows.Forms.TextBox tbFolderPGPExt;
        private System.Windows.Forms.CheckBox cbEncryptPGPFolder;
        private System.Windows.Forms.Label lblFTPPGPExt;
        private System.Windows.Forms.TextBox tbFTPPGPExt;
        private System.Windows.Forms.CheckBox cbEncryptPGPFtp;
        private System.Windows.Forms.Button btnFTPPublicKey;
        private System.Windows.Forms.TextBox tbFTPPublicKey;
        private System.Windows.Forms.Label lblFTPublicKey;
        private System.Windows.Forms.Button btnFolderPublicKey;
        private System.Windows.Forms.TextBox tbFolderPublicKey;
        private System.Windows.Forms.Label lblFolderPublicKey;
        private System.Windows.Forms.CheckBox cbSplitPDFFtp;
        private System.Windows.Forms.CheckBox cbSplitPDFFolder;
        private System.Windows.Forms.CheckBox cbSplitClipFtp;
        private System.Windows.Forms.CheckBox cbSplitClipFolder;
        private System.Windows.Forms.CheckBox cbSplitPDFCabinet;
        private System.Windows.Forms.CheckBox cbSplitClipCabinet;
        private System.Windows.Forms.CheckBox cbDeleteFolder;
        private System.Windows.Forms.CheckBox cbDeleteFtp;
        private System.Windows.Forms.CheckBox cbDeleteCabinet;
    }
}
