namespace LorriTo.Process.Server.Manager.ui
{
    partial class editConnection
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(editConnection));
            JHInc.DevNet.Utils.UI.Listviews.MenuListButton menuListButton1 = new JHInc.DevNet.Utils.UI.Listviews.MenuListButton();
            JHInc.DevNet.Utils.UI.Listviews.MenuListButton menuListButton2 = new JHInc.DevNet.Utils.UI.Listviews.MenuListButton();
            JHInc.DevNet.Utils.UI.Listviews.MenuListButton menuListButton3 = new JHInc.DevNet.Utils.UI.Listviews.MenuListButton();
            JHInc.DevNet.Utils.UI.Listviews.MenuListButton menuListButton4 = new JHInc.DevNet.Utils.UI.Listviews.MenuListButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.pnlConnection = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.lblFTP = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.pnlConnectionFTP = new System.Windows.Forms.Panel();
            this.tbSimultaneousUpload = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbFtpDirectory = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.cmbFtpTransferMode = new System.Windows.Forms.ComboBox();
            this.lblAdvanced = new System.Windows.Forms.Label();
            this.pnlConnectionAdvanced = new System.Windows.Forms.Panel();
            this.label22 = new System.Windows.Forms.Label();
            this.cmbSecurity = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.tbApiPause = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.tbResultBlockSize = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.lblInvalidProxyUri = new System.Windows.Forms.Label();
            this.tbProxyDomain = new System.Windows.Forms.TextBox();
            this.tbProxyPassword = new System.Windows.Forms.TextBox();
            this.cbUseDefaultCredentials = new System.Windows.Forms.CheckBox();
            this.cbUseDefaultProxy = new System.Windows.Forms.CheckBox();
            this.cbUseProxy = new System.Windows.Forms.CheckBox();
            this.tbProxyUserName = new System.Windows.Forms.TextBox();
            this.tbProxyUri = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lblInvalidUri = new System.Windows.Forms.Label();
            this.tbConnectionName = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.tbUri = new System.Windows.Forms.TextBox();
            this.cmbOrganization = new System.Windows.Forms.ComboBox();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbUsername = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.menuGridButtons1 = new JHInc.DevNet.Utils.UI.Listviews.MenuGridButtons();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.pnlConnection.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.pnlConnectionFTP.SuspendLayout();
            this.pnlConnectionAdvanced.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.Controls.Add(this.pnlConnection);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.splitContainer1.Panel2.Controls.Add(this.menuGridButtons1);
            // 
            // pnlConnection
            // 
            this.pnlConnection.Controls.Add(this.flowLayoutPanel1);
            this.pnlConnection.Controls.Add(this.lblInvalidUri);
            this.pnlConnection.Controls.Add(this.tbConnectionName);
            this.pnlConnection.Controls.Add(this.label16);
            this.pnlConnection.Controls.Add(this.tbUri);
            this.pnlConnection.Controls.Add(this.cmbOrganization);
            this.pnlConnection.Controls.Add(this.tbPassword);
            this.pnlConnection.Controls.Add(this.label6);
            this.pnlConnection.Controls.Add(this.label5);
            this.pnlConnection.Controls.Add(this.label3);
            this.pnlConnection.Controls.Add(this.label2);
            this.pnlConnection.Controls.Add(this.tbUsername);
            this.pnlConnection.Controls.Add(this.label1);
            resources.ApplyResources(this.pnlConnection, "pnlConnection");
            this.pnlConnection.Name = "pnlConnection";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.lblFTP);
            this.flowLayoutPanel1.Controls.Add(this.pnlConnectionFTP);
            this.flowLayoutPanel1.Controls.Add(this.lblAdvanced);
            this.flowLayoutPanel1.Controls.Add(this.pnlConnectionAdvanced);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // lblFTP
            // 
            resources.ApplyResources(this.lblFTP, "lblFTP");
            this.lblFTP.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblFTP.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblFTP.ForeColor = System.Drawing.Color.Silver;
            this.lblFTP.ImageList = this.imageList1;
            this.lblFTP.Name = "lblFTP";
            this.lblFTP.Click += new System.EventHandler(this.lblFTP_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "CollapseDown32.png");
            this.imageList1.Images.SetKeyName(1, "CollapseUp32.png");
            // 
            // pnlConnectionFTP
            // 
            this.pnlConnectionFTP.Controls.Add(this.tbSimultaneousUpload);
            this.pnlConnectionFTP.Controls.Add(this.label4);
            this.pnlConnectionFTP.Controls.Add(this.tbFtpDirectory);
            this.pnlConnectionFTP.Controls.Add(this.label7);
            this.pnlConnectionFTP.Controls.Add(this.label17);
            this.pnlConnectionFTP.Controls.Add(this.cmbFtpTransferMode);
            resources.ApplyResources(this.pnlConnectionFTP, "pnlConnectionFTP");
            this.pnlConnectionFTP.Name = "pnlConnectionFTP";
            // 
            // tbSimultaneousUpload
            // 
            resources.ApplyResources(this.tbSimultaneousUpload, "tbSimultaneousUpload");
            this.tbSimultaneousUpload.Name = "tbSimultaneousUpload";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.Color.Silver;
            this.label4.Name = "label4";
            // 
            // tbFtpDirectory
            // 
            resources.ApplyResources(this.tbFtpDirectory, "tbFtpDirectory");
            this.tbFtpDirectory.Name = "tbFtpDirectory";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.ForeColor = System.Drawing.Color.Silver;
            this.label7.Name = "label7";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.ForeColor = System.Drawing.Color.Silver;
            this.label17.Name = "label17";
            // 
            // cmbFtpTransferMode
            // 
            this.cmbFtpTransferMode.FormattingEnabled = true;
            this.cmbFtpTransferMode.Items.AddRange(new object[] {
            resources.GetString("cmbFtpTransferMode.Items"),
            resources.GetString("cmbFtpTransferMode.Items1"),
            resources.GetString("cmbFtpTransferMode.Items2")});
            resources.ApplyResources(this.cmbFtpTransferMode, "cmbFtpTransferMode");
            this.cmbFtpTransferMode.Name = "cmbFtpTransferMode";
            // 
            // lblAdvanced
            // 
            resources.ApplyResources(this.lblAdvanced, "lblAdvanced");
            this.lblAdvanced.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblAdvanced.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblAdvanced.ForeColor = System.Drawing.Color.Silver;
            this.lblAdvanced.ImageList = this.imageList1;
            this.lblAdvanced.Name = "lblAdvanced";
            this.lblAdvanced.Click += new System.EventHandler(this.lblAdvanced_Click);
            // 
            // pnlConnectionAdvanced
            // 
            resources.ApplyResources(this.pnlConnectionAdvanced, "pnlConnectionAdvanced");
            this.pnlConnectionAdvanced.Controls.Add(this.label22);
            this.pnlConnectionAdvanced.Controls.Add(this.cmbSecurity);
            this.pnlConnectionAdvanced.Controls.Add(this.label21);
            this.pnlConnectionAdvanced.Controls.Add(this.label20);
            this.pnlConnectionAdvanced.Controls.Add(this.tbApiPause);
            this.pnlConnectionAdvanced.Controls.Add(this.label19);
            this.pnlConnectionAdvanced.Controls.Add(this.tbResultBlockSize);
            this.pnlConnectionAdvanced.Controls.Add(this.label18);
            this.pnlConnectionAdvanced.Controls.Add(this.lblInvalidProxyUri);
            this.pnlConnectionAdvanced.Controls.Add(this.tbProxyDomain);
            this.pnlConnectionAdvanced.Controls.Add(this.tbProxyPassword);
            this.pnlConnectionAdvanced.Controls.Add(this.cbUseDefaultCredentials);
            this.pnlConnectionAdvanced.Controls.Add(this.cbUseDefaultProxy);
            this.pnlConnectionAdvanced.Controls.Add(this.cbUseProxy);
            this.pnlConnectionAdvanced.Controls.Add(this.tbProxyUserName);
            this.pnlConnectionAdvanced.Controls.Add(this.tbProxyUri);
            this.pnlConnectionAdvanced.Controls.Add(this.label15);
            this.pnlConnectionAdvanced.Controls.Add(this.label14);
            this.pnlConnectionAdvanced.Controls.Add(this.label13);
            this.pnlConnectionAdvanced.Controls.Add(this.label12);
            this.pnlConnectionAdvanced.Controls.Add(this.label11);
            this.pnlConnectionAdvanced.Controls.Add(this.label10);
            this.pnlConnectionAdvanced.Controls.Add(this.label9);
            this.pnlConnectionAdvanced.Controls.Add(this.label8);
            this.pnlConnectionAdvanced.Name = "pnlConnectionAdvanced";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.ForeColor = System.Drawing.Color.Silver;
            this.label22.Name = "label22";
            // 
            // cmbSecurity
            // 
            this.cmbSecurity.FormattingEnabled = true;
            resources.ApplyResources(this.cmbSecurity, "cmbSecurity");
            this.cmbSecurity.Name = "cmbSecurity";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.ForeColor = System.Drawing.Color.Silver;
            this.label21.Name = "label21";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.ForeColor = System.Drawing.Color.Silver;
            this.label20.Name = "label20";
            // 
            // tbApiPause
            // 
            resources.ApplyResources(this.tbApiPause, "tbApiPause");
            this.tbApiPause.Name = "tbApiPause";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.ForeColor = System.Drawing.Color.Silver;
            this.label19.Name = "label19";
            // 
            // tbResultBlockSize
            // 
            resources.ApplyResources(this.tbResultBlockSize, "tbResultBlockSize");
            this.tbResultBlockSize.Name = "tbResultBlockSize";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.ForeColor = System.Drawing.Color.Silver;
            this.label18.Name = "label18";
            // 
            // lblInvalidProxyUri
            // 
            resources.ApplyResources(this.lblInvalidProxyUri, "lblInvalidProxyUri");
            this.lblInvalidProxyUri.ForeColor = System.Drawing.Color.IndianRed;
            this.lblInvalidProxyUri.Name = "lblInvalidProxyUri";
            // 
            // tbProxyDomain
            // 
            resources.ApplyResources(this.tbProxyDomain, "tbProxyDomain");
            this.tbProxyDomain.Name = "tbProxyDomain";
            // 
            // tbProxyPassword
            // 
            resources.ApplyResources(this.tbProxyPassword, "tbProxyPassword");
            this.tbProxyPassword.Name = "tbProxyPassword";
            // 
            // cbUseDefaultCredentials
            // 
            resources.ApplyResources(this.cbUseDefaultCredentials, "cbUseDefaultCredentials");
            this.cbUseDefaultCredentials.Name = "cbUseDefaultCredentials";
            this.cbUseDefaultCredentials.UseVisualStyleBackColor = true;
            // 
            // cbUseDefaultProxy
            // 
            resources.ApplyResources(this.cbUseDefaultProxy, "cbUseDefaultProxy");
            this.cbUseDefaultProxy.Name = "cbUseDefaultProxy";
            this.cbUseDefaultProxy.UseVisualStyleBackColor = true;
            // 
            // cbUseProxy
            // 
            resources.ApplyResources(this.cbUseProxy, "cbUseProxy");
            this.cbUseProxy.Name = "cbUseProxy";
            this.cbUseProxy.UseVisualStyleBackColor = true;
            // 
            // tbProxyUserName
            // 
            resources.ApplyResources(this.tbProxyUserName, "tbProxyUserName");
            this.tbProxyUserName.Name = "tbProxyUserName";
            // 
            // tbProxyUri
            // 
            resources.ApplyResources(this.tbProxyUri, "tbProxyUri");
            this.tbProxyUri.Name = "tbProxyUri";
            this.tbProxyUri.TextChanged += new System.EventHandler(this.tbProxyUri_TextChanged);
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.ForeColor = System.Drawing.Color.Silver;
            this.label15.Name = "label15";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.ForeColor = System.Drawing.Color.Silver;
            this.label14.Name = "label14";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.ForeColor = System.Drawing.Color.Silver;
            this.label13.Name = "label13";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.ForeColor = System.Drawing.Color.Silver;
            this.label12.Name = "label12";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.ForeColor = System.Drawing.Color.Silver;
            this.label11.Name = "label11";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.ForeColor = System.Drawing.Color.Silver;
            this.label10.Name = "label10";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.ForeColor = System.Drawing.Color.Silver;
            this.label9.Name = "label9";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.ForeColor = System.Drawing.Color.Silver;
            this.label8.Name = "label8";
            // 
            // lblInvalidUri
            // 
            resources.ApplyResources(this.lblInvalidUri, "lblInvalidUri");
            this.lblInvalidUri.ForeColor = System.Drawing.Color.IndianRed;
            this.lblInvalidUri.Name = "lblInvalidUri";
            // 
            // tbConnectionName
            // 
            resources.ApplyResources(this.tbConnectionName, "tbConnectionName");
            this.tbConnectionName.Name = "tbConnectionName";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.ForeColor = System.Drawing.Color.Silver;
            this.label16.Name = "label16";
            // 
            // tbUri
            // 
            resources.ApplyResources(this.tbUri, "tbUri");
            this.tbUri.Name = "tbUri";
            this.tbUri.TextChanged += new System.EventHandler(this.tbUri_TextChanged);
            // 
            // cmbOrganization
            // 
            this.cmbOrganization.FormattingEnabled = true;
            resources.ApplyResources(this.cmbOrganization, "cmbOrganization");
            this.cmbOrganization.Name = "cmbOrganization";
            // 
            // tbPassword
            // 
            resources.ApplyResources(this.tbPassword, "tbPassword");
            this.tbPassword.Name = "tbPassword";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = System.Drawing.Color.Silver;
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.Color.Silver;
            this.label5.Name = "label5";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.Color.Silver;
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Silver;
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label2.Name = "label2";
            // 
            // tbUsername
            // 
            resources.ApplyResources(this.tbUsername, "tbUsername");
            this.tbUsername.Name = "tbUsername";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.Silver;
            this.label1.Name = "label1";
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
            menuListButton4.IsEnabled = true;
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
            // editConnection
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.Controls.Add(this.splitContainer1);
            this.Name = "editConnection";
            this.Load += new System.EventHandler(this.editConnection_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.pnlConnection.ResumeLayout(false);
            this.pnlConnection.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.pnlConnectionFTP.ResumeLayout(false);
            this.pnlConnectionFTP.PerformLayout();
            this.pnlConnectionAdvanced.ResumeLayout(false);
            this.pnlConnectionAdvanced.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel pnlConnection;
        private System.Windows.Forms.TextBox tbUri;
        private System.Windows.Forms.ComboBox cmbOrganization;
        private System.Windows.Forms.TextBox tbPassword;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel pnlConnectionAdvanced;
        private System.Windows.Forms.TextBox tbProxyDomain;
        private System.Windows.Forms.TextBox tbProxyPassword;
        private System.Windows.Forms.CheckBox cbUseDefaultCredentials;
        private System.Windows.Forms.CheckBox cbUseDefaultProxy;
        private System.Windows.Forms.CheckBox cbUseProxy;
        private System.Windows.Forms.TextBox tbProxyUserName;
        private System.Windows.Forms.TextBox tbProxyUri;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lblAdvanced;
        private System.Windows.Forms.TextBox tbUsername;
        private System.Windows.Forms.Label label1;
        private JHInc.DevNet.Utils.UI.Listviews.MenuGridButtons menuGridButtons1;
        private System.Windows.Forms.TextBox tbConnectionName;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label lblInvalidUri;
        private System.Windows.Forms.Label lblInvalidProxyUri;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cmbFtpTransferMode;
        private System.Windows.Forms.TextBox tbFtpDirectory;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label lblFTP;
        private System.Windows.Forms.Panel pnlConnectionFTP;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.TextBox tbSimultaneousUpload;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox tbApiPause;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox tbResultBlockSize;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.ComboBox cmbSecurity;
        private System.Windows.Forms.Label label21;
    }
}
