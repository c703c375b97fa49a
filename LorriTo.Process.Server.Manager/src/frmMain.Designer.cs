namespace LorriTo.Process.Server.Manager
{
    partial class frmMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            JHInc.DevNet.Utils.UI.Listviews.MenuListButton menuListButton1 = new JHInc.DevNet.Utils.UI.Listviews.MenuListButton();
            JHInc.DevNet.Utils.UI.Listviews.MenuListButton menuListButton2 = new JHInc.DevNet.Utils.UI.Listviews.MenuListButton();
            JHInc.DevNet.Utils.UI.Listviews.MenuListButton menuListButton3 = new JHInc.DevNet.Utils.UI.Listviews.MenuListButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.menuGridButtonsMain = new JHInc.DevNet.Utils.UI.Listviews.MenuGridButtons();
            this.pnlJobStatus = new System.Windows.Forms.Panel();
            this.pnlWorkflowStatus = new System.Windows.Forms.Panel();
            this.pnlAddJob = new System.Windows.Forms.Panel();
            this.cbFilterDisabled = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblSortOrder = new System.Windows.Forms.Label();
            this.lblSortDisplay = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblBusyJobs = new System.Windows.Forms.Label();
            this.lblJobStatusTitle = new System.Windows.Forms.Label();
            this.btnAddConfigurationJob = new System.Windows.Forms.Button();
            this.pnlConnections = new System.Windows.Forms.Panel();
            this.pnlConnectionStatus = new System.Windows.Forms.Panel();
            this.pnlAddConnection = new System.Windows.Forms.Panel();
            this.lblBusyConnections = new System.Windows.Forms.Label();
            this.lblConnectionsTitle = new System.Windows.Forms.Label();
            this.btnAddConnection = new System.Windows.Forms.Button();
            this.pnlBatesStamps = new System.Windows.Forms.Panel();
            this.pnlBatesStampsStatus = new System.Windows.Forms.Panel();
            this.pnlAddBatesStamp = new System.Windows.Forms.Panel();
            this.lblBatesStampsTitle = new System.Windows.Forms.Label();
            this.btnAddBatesStampConnection = new System.Windows.Forms.Button();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblRefresh = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlConnecting = new System.Windows.Forms.Panel();
            this.pnlConnectWait = new System.Windows.Forms.Panel();
            this.lblConnectingStatus = new System.Windows.Forms.Label();
            this.pbConnectBusy = new System.Windows.Forms.PictureBox();
            this.lblConnecting = new System.Windows.Forms.Label();
            this.pnlConnectTitle = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.pnlServiceStatus = new System.Windows.Forms.Panel();
            this.pnlService = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.lblStopService = new System.Windows.Forms.Label();
            this.lblStartService = new System.Windows.Forms.Label();
            this.lblServiceState = new System.Windows.Forms.Label();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.lblServiceUAC = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblLogo = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblRTMVersion = new System.Windows.Forms.Label();
            this.lblSupportContact = new System.Windows.Forms.Label();
            this.lblProductName = new System.Windows.Forms.Label();
            this.lblProductVersion = new System.Windows.Forms.Label();
            this.pnlHostCenter = new System.Windows.Forms.Panel();
            this.serviceController1 = new System.ServiceProcess.ServiceController();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.cbEnableDebug = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.pnlJobStatus.SuspendLayout();
            this.pnlAddJob.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlConnections.SuspendLayout();
            this.pnlAddConnection.SuspendLayout();
            this.pnlBatesStamps.SuspendLayout();
            this.pnlAddBatesStamp.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.pnlConnecting.SuspendLayout();
            this.pnlConnectWait.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbConnectBusy)).BeginInit();
            this.pnlConnectTitle.SuspendLayout();
            this.pnlServiceStatus.SuspendLayout();
            this.pnlService.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlHostCenter.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.menuGridButtonsMain);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.splitContainer1.Panel2.Controls.Add(this.pnlJobStatus);
            this.splitContainer1.Panel2.Controls.Add(this.pnlConnections);
            this.splitContainer1.Panel2.Controls.Add(this.pnlBatesStamps);
            // 
            // menuGridButtonsMain
            // 
            this.menuGridButtonsMain.AllowMultiSelect = false;
            resources.ApplyResources(this.menuGridButtonsMain, "menuGridButtonsMain");
            ((System.Windows.Forms.Control)(this.menuGridButtonsMain)).BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            menuListButton1.Caption = "Job status";
            menuListButton1.IsEnabled = true;
            menuListButton1.IsSelected = true;
            menuListButton1.Item = null;
            menuListButton1.Key = "Job status";
            menuListButton2.Caption = "Connections";
            menuListButton2.IsEnabled = true;
            menuListButton2.IsSelected = false;
            menuListButton2.Item = null;
            menuListButton2.Key = "Connections";
            menuListButton3.Caption = "Bates stamp";
            menuListButton3.IsEnabled = false;
            menuListButton3.IsSelected = false;
            menuListButton3.Item = null;
            menuListButton3.Key = "Bates stamp";
            this.menuGridButtonsMain.Buttons.Add(menuListButton1);
            this.menuGridButtonsMain.Buttons.Add(menuListButton2);
            this.menuGridButtonsMain.Buttons.Add(menuListButton3);
            this.menuGridButtonsMain.ItemSideSpacing = ((short)(5));
            this.menuGridButtonsMain.ItemSpacing = ((short)(5));
            this.menuGridButtonsMain.MaxButtonWidth = 800;
            this.menuGridButtonsMain.MenuButtonBackColor = System.Drawing.Color.DodgerBlue;
            this.menuGridButtonsMain.MenuButtonCursor = System.Windows.Forms.Cursors.Hand;
            this.menuGridButtonsMain.MenuButtonDisabledBackColor = System.Drawing.Color.Transparent;
            this.menuGridButtonsMain.MenuButtonDisabledForeColor = System.Drawing.Color.Transparent;
            this.menuGridButtonsMain.MenuButtonFont = new System.Drawing.Font("Calibri", 10F);
            this.menuGridButtonsMain.MenuButtonForeColor = System.Drawing.Color.White;
            this.menuGridButtonsMain.MenuButtonMouseOverBackColor = System.Drawing.Color.LightSlateGray;
            this.menuGridButtonsMain.MenuButtonSelectedBackColor = System.Drawing.Color.SlateGray;
            this.menuGridButtonsMain.MenuButtonSelectedForeColor = System.Drawing.Color.White;
            ((System.Windows.Forms.Control)(this.menuGridButtonsMain)).Name = "menuGridButtonsMain";
            this.menuGridButtonsMain.StackButtons = true;
            this.menuGridButtonsMain.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.menuGridButtonsMain.ListButtonChanged += new System.EventHandler<JHInc.DevNet.Utils.UI.Listviews.SelectedListButtonChanged>(this.menuGridButtonsMain_ListButtonChanged);
            // 
            // pnlJobStatus
            // 
            this.pnlJobStatus.Controls.Add(this.pnlWorkflowStatus);
            this.pnlJobStatus.Controls.Add(this.pnlAddJob);
            resources.ApplyResources(this.pnlJobStatus, "pnlJobStatus");
            this.pnlJobStatus.Name = "pnlJobStatus";
            // 
            // pnlWorkflowStatus
            // 
            resources.ApplyResources(this.pnlWorkflowStatus, "pnlWorkflowStatus");
            this.pnlWorkflowStatus.Name = "pnlWorkflowStatus";
            // 
            // pnlAddJob
            // 
            this.pnlAddJob.Controls.Add(this.cbFilterDisabled);
            this.pnlAddJob.Controls.Add(this.panel2);
            this.pnlAddJob.Controls.Add(this.lblBusyJobs);
            this.pnlAddJob.Controls.Add(this.lblJobStatusTitle);
            this.pnlAddJob.Controls.Add(this.btnAddConfigurationJob);
            resources.ApplyResources(this.pnlAddJob, "pnlAddJob");
            this.pnlAddJob.Name = "pnlAddJob";
            // 
            // cbFilterDisabled
            // 
            resources.ApplyResources(this.cbFilterDisabled, "cbFilterDisabled");
            this.cbFilterDisabled.Name = "cbFilterDisabled";
            this.cbFilterDisabled.UseVisualStyleBackColor = true;
            this.cbFilterDisabled.CheckedChanged += new System.EventHandler(this.cbFilterDisabled_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblSortOrder);
            this.panel2.Controls.Add(this.lblSortDisplay);
            this.panel2.Controls.Add(this.label3);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // lblSortOrder
            // 
            this.lblSortOrder.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.lblSortOrder, "lblSortOrder");
            this.lblSortOrder.Image = global::LorriTo.Process.Server.Manager.Properties.Resources.updown;
            this.lblSortOrder.Name = "lblSortOrder";
            this.lblSortOrder.Click += new System.EventHandler(this.lblSortOrder_Click);
            // 
            // lblSortDisplay
            // 
            resources.ApplyResources(this.lblSortDisplay, "lblSortDisplay");
            this.lblSortDisplay.ForeColor = System.Drawing.Color.YellowGreen;
            this.lblSortDisplay.Name = "lblSortDisplay";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // lblBusyJobs
            // 
            resources.ApplyResources(this.lblBusyJobs, "lblBusyJobs");
            this.lblBusyJobs.Image = global::LorriTo.Process.Server.Manager.Properties.Resources.image_651858;
            this.lblBusyJobs.Name = "lblBusyJobs";
            // 
            // lblJobStatusTitle
            // 
            resources.ApplyResources(this.lblJobStatusTitle, "lblJobStatusTitle");
            this.lblJobStatusTitle.Name = "lblJobStatusTitle";
            // 
            // btnAddConfigurationJob
            // 
            this.btnAddConfigurationJob.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnAddConfigurationJob.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnAddConfigurationJob.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.btnAddConfigurationJob.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Silver;
            resources.ApplyResources(this.btnAddConfigurationJob, "btnAddConfigurationJob");
            this.btnAddConfigurationJob.Image = global::LorriTo.Process.Server.Manager.Properties.Resources.Add;
            this.btnAddConfigurationJob.Name = "btnAddConfigurationJob";
            this.btnAddConfigurationJob.UseVisualStyleBackColor = false;
            this.btnAddConfigurationJob.Click += new System.EventHandler(this.btnAddConfigurationJob_Click);
            // 
            // pnlConnections
            // 
            this.pnlConnections.Controls.Add(this.pnlConnectionStatus);
            this.pnlConnections.Controls.Add(this.pnlAddConnection);
            resources.ApplyResources(this.pnlConnections, "pnlConnections");
            this.pnlConnections.Name = "pnlConnections";
            // 
            // pnlConnectionStatus
            // 
            resources.ApplyResources(this.pnlConnectionStatus, "pnlConnectionStatus");
            this.pnlConnectionStatus.Name = "pnlConnectionStatus";
            // 
            // pnlAddConnection
            // 
            this.pnlAddConnection.Controls.Add(this.lblBusyConnections);
            this.pnlAddConnection.Controls.Add(this.lblConnectionsTitle);
            this.pnlAddConnection.Controls.Add(this.btnAddConnection);
            resources.ApplyResources(this.pnlAddConnection, "pnlAddConnection");
            this.pnlAddConnection.Name = "pnlAddConnection";
            // 
            // lblBusyConnections
            // 
            resources.ApplyResources(this.lblBusyConnections, "lblBusyConnections");
            this.lblBusyConnections.Image = global::LorriTo.Process.Server.Manager.Properties.Resources.image_651858;
            this.lblBusyConnections.Name = "lblBusyConnections";
            // 
            // lblConnectionsTitle
            // 
            resources.ApplyResources(this.lblConnectionsTitle, "lblConnectionsTitle");
            this.lblConnectionsTitle.Name = "lblConnectionsTitle";
            // 
            // btnAddConnection
            // 
            this.btnAddConnection.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnAddConnection.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnAddConnection.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.btnAddConnection.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Silver;
            resources.ApplyResources(this.btnAddConnection, "btnAddConnection");
            this.btnAddConnection.Image = global::LorriTo.Process.Server.Manager.Properties.Resources.Add;
            this.btnAddConnection.Name = "btnAddConnection";
            this.btnAddConnection.UseVisualStyleBackColor = false;
            this.btnAddConnection.Click += new System.EventHandler(this.btnAddConnection_Click);
            // 
            // pnlBatesStamps
            // 
            this.pnlBatesStamps.Controls.Add(this.pnlBatesStampsStatus);
            this.pnlBatesStamps.Controls.Add(this.pnlAddBatesStamp);
            resources.ApplyResources(this.pnlBatesStamps, "pnlBatesStamps");
            this.pnlBatesStamps.Name = "pnlBatesStamps";
            // 
            // pnlBatesStampsStatus
            // 
            resources.ApplyResources(this.pnlBatesStampsStatus, "pnlBatesStampsStatus");
            this.pnlBatesStampsStatus.Name = "pnlBatesStampsStatus";
            // 
            // pnlAddBatesStamp
            // 
            this.pnlAddBatesStamp.Controls.Add(this.lblBatesStampsTitle);
            this.pnlAddBatesStamp.Controls.Add(this.btnAddBatesStampConnection);
            resources.ApplyResources(this.pnlAddBatesStamp, "pnlAddBatesStamp");
            this.pnlAddBatesStamp.Name = "pnlAddBatesStamp";
            // 
            // lblBatesStampsTitle
            // 
            resources.ApplyResources(this.lblBatesStampsTitle, "lblBatesStampsTitle");
            this.lblBatesStampsTitle.Name = "lblBatesStampsTitle";
            // 
            // btnAddBatesStampConnection
            // 
            this.btnAddBatesStampConnection.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnAddBatesStampConnection.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnAddBatesStampConnection.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.btnAddBatesStampConnection.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Silver;
            resources.ApplyResources(this.btnAddBatesStampConnection, "btnAddBatesStampConnection");
            this.btnAddBatesStampConnection.Image = global::LorriTo.Process.Server.Manager.Properties.Resources.Add;
            this.btnAddBatesStampConnection.Name = "btnAddBatesStampConnection";
            this.btnAddBatesStampConnection.UseVisualStyleBackColor = false;
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.splitContainer1);
            this.pnlMain.Controls.Add(this.pnlHeader);
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Name = "pnlMain";
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.Color.Gray;
            this.pnlHeader.Controls.Add(this.lblRefresh);
            this.pnlHeader.Controls.Add(this.label1);
            resources.ApplyResources(this.pnlHeader, "pnlHeader");
            this.pnlHeader.Name = "pnlHeader";
            // 
            // lblRefresh
            // 
            this.lblRefresh.Image = global::LorriTo.Process.Server.Manager.Properties.Resources.Refresh16;
            resources.ApplyResources(this.lblRefresh, "lblRefresh");
            this.lblRefresh.Name = "lblRefresh";
            this.toolTip1.SetToolTip(this.lblRefresh, resources.GetString("lblRefresh.ToolTip"));
            this.lblRefresh.Click += new System.EventHandler(this.lblRefresh_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // pnlConnecting
            // 
            this.pnlConnecting.BackColor = System.Drawing.Color.White;
            this.pnlConnecting.Controls.Add(this.pnlConnectWait);
            this.pnlConnecting.Controls.Add(this.pnlConnectTitle);
            resources.ApplyResources(this.pnlConnecting, "pnlConnecting");
            this.pnlConnecting.Name = "pnlConnecting";
            // 
            // pnlConnectWait
            // 
            resources.ApplyResources(this.pnlConnectWait, "pnlConnectWait");
            this.pnlConnectWait.Controls.Add(this.lblConnectingStatus);
            this.pnlConnectWait.Controls.Add(this.pbConnectBusy);
            this.pnlConnectWait.Controls.Add(this.lblConnecting);
            this.pnlConnectWait.Name = "pnlConnectWait";
            // 
            // lblConnectingStatus
            // 
            resources.ApplyResources(this.lblConnectingStatus, "lblConnectingStatus");
            this.lblConnectingStatus.ForeColor = System.Drawing.Color.DimGray;
            this.lblConnectingStatus.Name = "lblConnectingStatus";
            // 
            // pbConnectBusy
            // 
            resources.ApplyResources(this.pbConnectBusy, "pbConnectBusy");
            this.pbConnectBusy.Image = global::LorriTo.Process.Server.Manager.Properties.Resources.image_651856;
            this.pbConnectBusy.Name = "pbConnectBusy";
            this.pbConnectBusy.TabStop = false;
            // 
            // lblConnecting
            // 
            resources.ApplyResources(this.lblConnecting, "lblConnecting");
            this.lblConnecting.ForeColor = System.Drawing.Color.DimGray;
            this.lblConnecting.Name = "lblConnecting";
            // 
            // pnlConnectTitle
            // 
            this.pnlConnectTitle.BackColor = System.Drawing.Color.Gray;
            this.pnlConnectTitle.Controls.Add(this.label2);
            resources.ApplyResources(this.pnlConnectTitle, "pnlConnectTitle");
            this.pnlConnectTitle.Name = "pnlConnectTitle";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "sc0.png");
            this.imageList1.Images.SetKeyName(1, "sc1.png");
            this.imageList1.Images.SetKeyName(2, "sc2.png");
            // 
            // pnlServiceStatus
            // 
            this.pnlServiceStatus.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.pnlServiceStatus.Controls.Add(this.cbEnableDebug);
            this.pnlServiceStatus.Controls.Add(this.pnlService);
            this.pnlServiceStatus.Controls.Add(this.lblServiceUAC);
            resources.ApplyResources(this.pnlServiceStatus, "pnlServiceStatus");
            this.pnlServiceStatus.Name = "pnlServiceStatus";
            // 
            // pnlService
            // 
            this.pnlService.Controls.Add(this.label7);
            this.pnlService.Controls.Add(this.lblStopService);
            this.pnlService.Controls.Add(this.lblStartService);
            this.pnlService.Controls.Add(this.lblServiceState);
            resources.ApplyResources(this.pnlService, "pnlService");
            this.pnlService.Name = "pnlService";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.ForeColor = System.Drawing.Color.Orange;
            this.label7.Name = "label7";
            // 
            // lblStopService
            // 
            resources.ApplyResources(this.lblStopService, "lblStopService");
            this.lblStopService.BackColor = System.Drawing.Color.Transparent;
            this.lblStopService.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblStopService.Image = global::LorriTo.Process.Server.Manager.Properties.Resources.ServiceStop;
            this.lblStopService.Name = "lblStopService";
            this.lblStopService.Click += new System.EventHandler(this.lblStopService_Click);
            // 
            // lblStartService
            // 
            resources.ApplyResources(this.lblStartService, "lblStartService");
            this.lblStartService.BackColor = System.Drawing.Color.Transparent;
            this.lblStartService.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblStartService.Image = global::LorriTo.Process.Server.Manager.Properties.Resources.ServiceStart;
            this.lblStartService.Name = "lblStartService";
            this.lblStartService.Click += new System.EventHandler(this.lblStartService_Click);
            // 
            // lblServiceState
            // 
            resources.ApplyResources(this.lblServiceState, "lblServiceState");
            this.lblServiceState.BackColor = System.Drawing.Color.Transparent;
            this.lblServiceState.ImageList = this.imageList2;
            this.lblServiceState.Name = "lblServiceState";
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "ServiceIntermediate.png");
            this.imageList2.Images.SetKeyName(1, "ServiceNotAvailable.png");
            this.imageList2.Images.SetKeyName(2, "ServiceRunning.png");
            this.imageList2.Images.SetKeyName(3, "ServiceStopped.png");
            // 
            // lblServiceUAC
            // 
            resources.ApplyResources(this.lblServiceUAC, "lblServiceUAC");
            this.lblServiceUAC.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblServiceUAC.Image = global::LorriTo.Process.Server.Manager.Properties.Resources.UACShield16;
            this.lblServiceUAC.Name = "lblServiceUAC";
            this.lblServiceUAC.Click += new System.EventHandler(this.lblServiceUAC_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.lblLogo);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.lblRTMVersion);
            this.panel1.Controls.Add(this.lblSupportContact);
            this.panel1.Controls.Add(this.lblProductName);
            this.panel1.Controls.Add(this.lblProductVersion);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // lblLogo
            // 
            resources.ApplyResources(this.lblLogo, "lblLogo");
            this.lblLogo.Image = global::LorriTo.Process.Server.Manager.Properties.Resources.logo_64x64;
            this.lblLogo.Name = "lblLogo";
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.Color.DimGray;
            this.label4.Name = "label4";
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.Color.DimGray;
            this.label5.Name = "label5";
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = System.Drawing.Color.DimGray;
            this.label6.Name = "label6";
            // 
            // lblRTMVersion
            // 
            resources.ApplyResources(this.lblRTMVersion, "lblRTMVersion");
            this.lblRTMVersion.BackColor = System.Drawing.Color.White;
            this.lblRTMVersion.ForeColor = System.Drawing.Color.DimGray;
            this.lblRTMVersion.Name = "lblRTMVersion";
            // 
            // lblSupportContact
            // 
            resources.ApplyResources(this.lblSupportContact, "lblSupportContact");
            this.lblSupportContact.BackColor = System.Drawing.Color.White;
            this.lblSupportContact.ForeColor = System.Drawing.Color.FromArgb(67, 176, 42);
            this.lblSupportContact.Name = "lblSupportContact";
            this.lblSupportContact.UseMnemonic = false;
            // 
            // lblProductName
            // 
            resources.ApplyResources(this.lblProductName, "lblProductName");
            this.lblProductName.BackColor = System.Drawing.Color.White;
            this.lblProductName.ForeColor = System.Drawing.Color.DimGray;
            this.lblProductName.Name = "lblProductName";
            // 
            // lblProductVersion
            // 
            resources.ApplyResources(this.lblProductVersion, "lblProductVersion");
            this.lblProductVersion.BackColor = System.Drawing.Color.White;
            this.lblProductVersion.ForeColor = System.Drawing.Color.DimGray;
            this.lblProductVersion.Name = "lblProductVersion";
            // 
            // pnlHostCenter
            // 
            this.pnlHostCenter.Controls.Add(this.pnlMain);
            this.pnlHostCenter.Controls.Add(this.pnlConnecting);
            resources.ApplyResources(this.pnlHostCenter, "pnlHostCenter");
            this.pnlHostCenter.Name = "pnlHostCenter";
            // 
            // serviceController1
            // 
            this.serviceController1.ServiceName = "LorriTo Process Server Service";
            // 
            // cbEnableDebug
            // 
            resources.ApplyResources(this.cbEnableDebug, "cbEnableDebug");
            this.cbEnableDebug.Name = "cbEnableDebug";
            this.cbEnableDebug.UseVisualStyleBackColor = true;
            this.cbEnableDebug.CheckedChanged += new System.EventHandler(this.cbEnableDebug_CheckedChanged);
            // 
            // frmMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DodgerBlue;
            this.Controls.Add(this.pnlHostCenter);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlServiceStatus);
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "frmMain";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.pnlJobStatus.ResumeLayout(false);
            this.pnlAddJob.ResumeLayout(false);
            this.pnlAddJob.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.pnlConnections.ResumeLayout(false);
            this.pnlAddConnection.ResumeLayout(false);
            this.pnlBatesStamps.ResumeLayout(false);
            this.pnlAddBatesStamp.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.pnlConnecting.ResumeLayout(false);
            this.pnlConnectWait.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbConnectBusy)).EndInit();
            this.pnlConnectTitle.ResumeLayout(false);
            this.pnlConnectTitle.PerformLayout();
            this.pnlServiceStatus.ResumeLayout(false);
            this.pnlServiceStatus.PerformLayout();
            this.pnlService.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlHostCenter.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel pnlWorkflowStatus;
        private System.Windows.Forms.Panel pnlConnecting;
        private System.Windows.Forms.PictureBox pbConnectBusy;
        private System.Windows.Forms.Label lblConnecting;
        private System.Windows.Forms.Panel pnlConnectTitle;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel pnlConnectWait;
        private System.Windows.Forms.Label lblConnectingStatus;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Panel pnlServiceStatus;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblSupportContact;
        private System.Windows.Forms.Label lblProductName;
        private System.Windows.Forms.Label lblProductVersion;
        private System.Windows.Forms.Panel pnlHostCenter;
        private JHInc.DevNet.Utils.UI.Listviews.MenuGridButtons menuGridButtonsMain;
        private System.Windows.Forms.Panel pnlJobStatus;
        private System.Windows.Forms.Panel pnlAddJob;
        private System.Windows.Forms.Button btnAddConfigurationJob;
        private System.Windows.Forms.Panel pnlConnections;
        private System.Windows.Forms.Panel pnlAddConnection;
        private System.Windows.Forms.Button btnAddConnection;
        private System.Windows.Forms.Panel pnlConnectionStatus;
        private System.Windows.Forms.Label lblConnectionsTitle;
        private System.Windows.Forms.Panel pnlBatesStamps;
        private System.Windows.Forms.Panel pnlBatesStampsStatus;
        private System.Windows.Forms.Panel pnlAddBatesStamp;
        private System.Windows.Forms.Label lblBatesStampsTitle;
        private System.Windows.Forms.Button btnAddBatesStampConnection;
        private System.Windows.Forms.Label lblJobStatusTitle;
        private System.Windows.Forms.Label lblRTMVersion;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.Panel pnlService;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblStopService;
        private System.Windows.Forms.Label lblStartService;
        private System.Windows.Forms.Label lblServiceState;
        private System.Windows.Forms.Label lblServiceUAC;
        private System.ServiceProcess.ServiceController serviceController1;
        private System.Windows.Forms.Label lblBusyJobs;
        private System.Windows.Forms.Label lblBusyConnections;
        private System.Windows.Forms.Label lblSortDisplay;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblSortOrder;
        private System.Windows.Forms.CheckBox cbFilterDisabled;
        private System.Windows.Forms.Label lblRefresh;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label lblLogo;
        private System.Windows.Forms.CheckBox cbEnableDebug;
    }
}
