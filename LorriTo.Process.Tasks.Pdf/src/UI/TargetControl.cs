/*
 * A WinForms user control for choosing an export target kind (file cabinet, folder or FTP among
 * the combo items) and editing that target's settings on a matching panel. The host supplies the
 * source connection, service client and available connections through SetConnection, and can pass
 * a saved target to SetTarget, which selects the kind and replays the Apply click. btnApply_Click
 * hides every target panel, docks the chosen one to fill, loads cabinet lists through the client,
 * copies the stored target's flags into the checkboxes and chains the per-panel apply handlers to
 * restore source cabinet, query, mappings and file-name settings. Reading CurrentTarget does the
 * reverse: it writes the control values back into the stored target and returns it. Inside each
 * panel the collapsible editors act as an accordion, collapsing the others when one changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using LorriTo.Process.Tasks.Pdf.Concrete;
using LorriTo.Process.Tasks.Pdf.Logging;
using LorriTo.Process.Tasks.Pdf.Service;

namespace LorriTo.Process.Tasks.Pdf.UI
{
    public partial class TargetControl : UserControl
    {
        /// <summary>
        /// One settings object per target kind, kept for the life of the control; SetTarget swaps
        /// in the caller's object for the matching kind, and CurrentTarget writes control values
        /// back into the same instance.
        /// </summary>
        FileCabinetTarget filecabTarget = new FileCabinetTarget();
        FileFolderTarget filefolderTarget = new FileFolderTarget();
        PrinterTarget printerTarget = new PrinterTarget();
        FtpTarget ftpTarget = new FtpTarget();
        CreateUrlTarget createurlTarget = new CreateUrlTarget();

        /// <summary>
        /// Source connection set by SetConnection; every cabinet and field lookup for the source
        /// side passes it to the client, and the file cabinet getter reads its ConnectionId without
        /// a null check.
        /// </summary>
        Connectivity connection;
        /// <summary>
        /// Service client used to list cabinets and cabinet fields; the Apply handlers skip cabinet
        /// loading while it is null.
        /// </summary>
        PdfServiceClient client;
        /// <summary>
        /// All connections the user may pick as destination or FTP server; each combo that shows
        /// them is bound in btnApply_Click.
        /// </summary>
        List<Connectivity> connections;

        /// <summary>
        /// Backing store for CurrentTarget; it holds whichever per-kind object the last Apply
        /// selected, or null after choosing "None".
        /// </summary>
        TargetBase _target;
        public TargetControl()
        {
            // Starts with only pnlNone showing: the others are undocked, shrunk to 5x5 at the
            // origin and hidden, the same reset btnApply_Click does before docking the selected
            // panel.
            InitializeComponent();

            pnlNone.Visible = true;
            pnlNone.Dock = DockStyle.Fill;
            pnlNone.BringToFront();

            pnlCreateURLTarget.Dock = System.Windows.Forms.DockStyle.None;
            pnlCreateURLTarget.Location = new System.Drawing.Point(0, 0);
            pnlCreateURLTarget.Size = new System.Drawing.Size(5, 5);
            pnlCreateURLTarget.Visible = false;
          
            pnlFileCabinetTarget.Dock = System.Windows.Forms.DockStyle.None;
            pnlFileCabinetTarget.Location = new System.Drawing.Point(0, 0);
            pnlFileCabinetTarget.Size = new System.Drawing.Size(5, 5);
            pnlFileCabinetTarget.Visible = false;
            
            pnlFolderTarget.Dock = System.Windows.Forms.DockStyle.None;
            pnlFolderTarget.Location = new System.Drawing.Point(0, 0);
            pnlFolderTarget.Size = new System.Drawing.Size(5, 5);
            pnlFolderTarget.Visible = false;
            
            pnlFtpTarget.Dock = System.Windows.Forms.DockStyle.None;
            pnlFtpTarget.Location = new System.Drawing.Point(0, 0);
            pnlFtpTarget.Size = new System.Drawing.Size(5, 5);
            pnlFtpTarget.Visible = false;
            
            pnlPrinterTarget.Dock = System.Windows.Forms.DockStyle.None;
            pnlPrinterTarget.Location = new System.Drawing.Point(0, 0);
            pnlPrinterTarget.Size = new System.Drawing.Size(5, 5);
            pnlPrinterTarget.Visible = false;
        }

        /// <summary>
        /// Must be called before the file cabinet, folder or FTP panels can load cabinets, since
        /// those paths read client and connection.
        /// </summary>
        public void SetConnection(Connectivity c, PdfServiceClient e, List<Connectivity> available)
        {
            this.connection = c;
            this.client = e;
            this.connections = available;

            if(connections != null)
            {
                // The list itself is bound here with ConnectionId as the value member, so
                // SelectedValue lookups elsewhere compare connection ids; btnApply_Click rebinds
                // this combo to a copy.
                cmbDestinationConnection.DataSource = connections;
                cmbDestinationConnection.DisplayMember = "Name";
                cmbDestinationConnection.ValueMember = "ConnectionId";
                if (connections.Count > 0)
                {
                    cmbDestinationConnection.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Selects the combo item whose text matches the target's kind, stores the target in the
        /// field for that kind, and then runs btnApply_Click so the panel is shown and its controls
        /// are filled from that object.
        /// </summary>
        public void SetTarget(TargetBase target)
        {
            try
            {   
                if (target != null)
                {
                    // The combo items are strings, so SelectedItem is set by string value;
                    // btnApply_Click later switches on the same strings via ToString().
                    switch (target.TargetDefined)
                    {
                        case TargetType.CreateURL:
                            cmbTargetTypes.SelectedItem = "CreateURL";
                            createurlTarget = target as CreateUrlTarget;
                            break;
                        case TargetType.FileCabinet:
                            cmbTargetTypes.SelectedItem = "FileCabinet";
                            filecabTarget = target as FileCabinetTarget;
                            break;
                        case TargetType.Folder:
                            cmbTargetTypes.SelectedItem = "Folder";
                            filefolderTarget = target as FileFolderTarget;
                            // Restored here as well as in btnApply_Click, where the folder text is
                            // only copied when it isn't blank and only when the client returns a
                            // cabinet list.
                            tbFolderDirectory.Text = filefolderTarget.DestinationFolder;
                            break;
                        case TargetType.Ftp:
                            cmbTargetTypes.SelectedItem = "Ftp";
                            ftpTarget = target as  FtpTarget;
                            break;
                        case TargetType.Printer:
                            cmbTargetTypes.SelectedItem = "Printer";
                            printerTarget = target as PrinterTarget;
                            break;
                    }

                    // Called directly with the Apply button as sender; btnApply_Click has its own
                    // try/catch, so errors raised there are logged and shown in a message box
                    // rather than reaching the catch below.
                    btnApply_Click(btnApply, EventArgs.Empty);
                }
            }
            catch(Exception ex)
            {
                // Errors in the switch itself are only logged; the caller gets no exception and
                // the previous target fields stay as they were up to the failing step.
                TraceLogger.Error(ex);
            }
        }
        
        /// <summary>
        /// Reading this property has side effects: for the file cabinet, folder and FTP kinds it
        /// first copies the current control state into the stored target object, then returns that
        /// object.
        /// </summary>
        public TargetBase CurrentTarget
        {
            get
            {
                if (_target != null)
                {
                    switch (_target.TargetDefined)
                    {
                        case TargetType.CreateURL:
                            {
                                
                            }
                            break;
                        case TargetType.FileCabinet:
                            {
                                // The destination connection id is only overwritten when an item
                                // is selected, so an empty combo keeps the previously stored id.
                                var destinationconnection = cmbDestinationConnection.SelectedItem as Connectivity;
                                if(destinationconnection != null)
                                {
                                    filecabTarget.DestinationConnectionId = destinationconnection.ConnectionId;    
                                }

                                // The `as` cast yields null when nothing is selected, which clears
                                // the stored destination cabinet.
                                filecabTarget.DestinationFileCabinet = cmbDestinationCabinet.SelectedItem as FileCabinet;
                                filecabTarget.FieldMappings = fieldMappingControl1.GetMappings();
                                filecabTarget.Query = searchDialogMaskControl1.GetQuery();
                                filecabTarget.SourceUpdate = updateFieldControl1.GetUpdateSetting();
                                filecabTarget.StoreDialog = fieldMappingControl1.StoreDialog;
                                // Throws NullReferenceException if SetConnection was never called
                                // or passed a null source connection.
                                filecabTarget.SourceConnectionId = connection.ConnectionId;
                                filecabTarget.DeleteAfterExport = cbDeleteCabinet.Checked;
                                filecabTarget.ConvertToPDF = cbConvertPDFCabinet.Checked;
                                filecabTarget.ExportWithAnnotations = cbEmbedAnnotationsCabinet.Checked;
                                filecabTarget.SplitPDFToPages = cbSplitPDFCabinet.Checked;
                                filecabTarget.SplitClippedToDocs = cbSplitClipCabinet.Checked;
                                filecabTarget.AlwaysChunkUpload = cbChunk.Checked;                                
                            }
                            break;
                        case TargetType.Folder:
                            {
                                // Copied as typed; the text box is filled either by the folder
                                // browser or by hand, with no existence check here.
                                filefolderTarget.DestinationFolder = tbFolderDirectory.Text;
                                filefolderTarget.Query = searchDialogFolder.GetQuery();
                                filefolderTarget.SourceUpdate = updateFieldFolder.GetUpdateSetting();
                                filefolderTarget.SinglePageExport = fileNameControlFolder1.SinglePageExport;
                                filefolderTarget.AppendPageNumberToFileName = fileNameControlFolder1.SinglePageExportPageNumberEnabled;
                                filefolderTarget.FileName = fileNameControlFolder1.GetCurrentFileNameCreator();
                                filefolderTarget.OutPutIndexFile = outSourceEditorFolder.GetOutSource();
                                filefolderTarget.DeleteAfterExport = cbDeleteFolder.Checked;
                                filefolderTarget.ConvertToPDF = cbConvertPDFFolder.Checked;
                                filefolderTarget.ExportWithAnnotations = cbEmbedAnnotationsFolder.Checked;
                                filefolderTarget.SplitPDFToPages = cbSplitPDFFolder.Checked;
                                filefolderTarget.SplitClippedToDocs = cbSplitClipFolder.Checked;
                                filefolderTarget.EncryptWithPGP = cbEncryptPGPFolder.Checked;
                                // Spaces are removed before storing, e.g. " .p gp" becomes ".pgp";
                                // a null Text stays null through the `?.`.
                                filefolderTarget.PGPExtension = tbFolderPGPExt.Text?.Replace(" ","");
                                filefolderTarget.PublicKeyPath = tbFolderPublicKey.Text;
                                
                            }
                            break;
                        case TargetType.Ftp:
                            {
                                // As with the destination connection, the stored server id changes
                                // only when the combo has a selection.
                                var serverconnection = cmbFtpServerConnection.SelectedItem as Connectivity;
                                if (serverconnection != null)
                                {
                                    ftpTarget.ServerConnectionId = serverconnection.ConnectionId;
                                }

                                ftpTarget.Query = searchDialogFtp.GetQuery();
                                ftpTarget.SourceUpdate = updateFieldFtp.GetUpdateSetting();
                                ftpTarget.SinglePageExport = fileNameControlFtp1.SinglePageExport;
                                ftpTarget.AppendPageNumberToFileName = fileNameControlFtp1.SinglePageExportPageNumberEnabled;
                                ftpTarget.FileName = fileNameControlFtp1.GetCurrentFileNameCreator();
                                ftpTarget.OutPutIndexFile = outSourceEditorFtp.GetOutSource();
                                ftpTarget.DeleteAfterExport = cbDeleteFtp.Checked;
                                ftpTarget.ConvertToPDF = cbConvertPDFFtp.Checked;
                                ftpTarget.ExportWithAnnotations = cbEmbedAnnotationsFtp.Checked;
                                ftpTarget.SplitPDFToPages = cbSplitPDFFtp.Checked;
                                ftpTarget.SplitClippedToDocs = cbSplitClipFtp.Checked;
                                ftpTarget.EncryptWithPGP = cbEncryptPGPFtp.Checked;
                                // Same space stripping as the folder extension, e.g. ". gpg" is
                                // stored as ".gpg".
                                ftpTarget.PGPExtension = tbFTPPGPExt.Text?.Replace(" ", "");
                                ftpTarget.PublicKeyPath = tbFTPPublicKey.Text;
                            }
                            break;
                        default:
                            break;
                    }
                }

                // For kinds with no case above, the stored object is returned unchanged.
                return _target;
            }

            private set
            {
                _target = value;
            }
        }

        private void TargetControl_Load(object sender, EventArgs e)
        {
            // Setting SelectedIndex in code doesn't raise SelectionChangeCommitted, so the visible
            // panel stays as set before until Apply runs.
            cmbTargetTypes.SelectedIndex = 0;
        }

        private void cmbTargetTypes_SelectionChangeCommitted(object sender, EventArgs e)
        {
    
        }

        private void cmbFileCabinet_SelectionChangeCommitted(object sender, EventArgs e)
        {

        }

        private void cmbDestinationCabinet_SelectionChangeCommitted(object sender, EventArgs e)
        {

        }

        private void searchDialogMaskControl1_SizeChanged(object sender, EventArgs e)
        {
            // Repaints this control so borders and layout drawn around the resized editor are
            // refreshed.
            Invalidate();
        }

        private void fieldMappingControl1_SizeChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        private void updateFieldControl1_SizeChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        /// <summary>
        /// Accordion behaviour: every other child of the file cabinet editor panel is collapsed,
        /// leaving only the control that raised the event in its current state. Each child is cast
        /// to ICollapsible, so the panel may only hold controls implementing it.
        /// </summary>
        private void searchDialogMaskControl1_OnExpandChanged(object sender, ICollapsible e)
        {
            foreach(var c in pnlFileCabTargetExpandos.Controls)
            {
                if(!object.ReferenceEquals(c, e))
                {
                    ((ICollapsible)c).IsCollapsed = true;
                }
            }
        }

        /// <summary>
        /// Same accordion rule as the search dialog handler, applied when the field mapping editor
        /// changes.
        /// </summary>
        private void fieldMappingControl1_OnExpandChanged(object sender, ICollapsible e)
        {
            foreach (var c in pnlFileCabTargetExpandos.Controls)
            {
                if (!object.ReferenceEquals(c, e))
                {
                    ((ICollapsible)c).IsCollapsed = true;
                }
            }
        }

        /// <summary>
        /// Same accordion rule, applied when the update-field editor changes.
        /// </summary>
        private void updateFieldControl1_OnExpandChanged(object sender, ICollapsible e)
        {
            foreach (var c in pnlFileCabTargetExpandos.Controls)
            {
                if (!object.ReferenceEquals(c, e))
                {
                    ((ICollapsible)c).IsCollapsed = true;
                }
            }
        }

        /// <summary>
        /// Central switch for the target panels: resets all of them, shows the selected one,
        /// reloads its lists from the client and fills its controls from the stored per-kind
        /// target, then records that target as CurrentTarget.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            try
            {
                //preset to all hide, later show selected
                pnlNone.Dock = DockStyle.None;
                pnlNone.Location = new System.Drawing.Point(0, 0);
                pnlNone.Size = new System.Drawing.Size(5, 5);
                pnlNone.Visible = false;

                pnlCreateURLTarget.Dock = System.Windows.Forms.DockStyle.None;
                pnlCreateURLTarget.Location = new System.Drawing.Point(0, 0);
                pnlCreateURLTarget.Size = new System.Drawing.Size(5, 5);
                pnlCreateURLTarget.Visible = false;

                pnlFileCabinetTarget.Dock = System.Windows.Forms.DockStyle.None;
                pnlFileCabinetTarget.Location = new System.Drawing.Point(0, 0);
                pnlFileCabinetTarget.Size = new System.Drawing.Size(5, 5);
                pnlFileCabinetTarget.Visible = false;

                pnlFolderTarget.Dock = System.Windows.Forms.DockStyle.None;
                pnlFolderTarget.Location = new System.Drawing.Point(0, 0);
                pnlFolderTarget.Size = new System.Drawing.Size(5, 5);
                pnlFolderTarget.Visible = false;

                pnlFtpTarget.Dock = System.Windows.Forms.DockStyle.None;
                pnlFtpTarget.Location = new System.Drawing.Point(0, 0);
                pnlFtpTarget.Size = new System.Drawing.Size(5, 5);
                pnlFtpTarget.Visible = false;

                pnlPrinterTarget.Dock = System.Windows.Forms.DockStyle.None;
                pnlPrinterTarget.Location = new System.Drawing.Point(0, 0);
                pnlPrinterTarget.Size = new System.Drawing.Size(5, 5);
                pnlPrinterTarget.Visible = false;

                // With no selection (index -1) all panels stay hidden, including pnlNone, and
                // CurrentTarget is left unchanged.
                if (cmbTargetTypes.SelectedIndex >= 0)
                {
                    switch (cmbTargetTypes.SelectedItem.ToString())
                    {
                        case "FileCabinet":
                            {
                                pnlFileCabinetTarget.Dock = DockStyle.Fill;
                                pnlFileCabinetTarget.Visible = true;
                                pnlFileCabinetTarget.BringToFront();

                                if (this.connections != null)
                                {
                                    // A new list from ToList gives this combo its own
                                    // CurrencyManager, so its selection doesn't move together with
                                    // another combo bound to the same list object.
                                    cmbDestinationConnection.DataSource = this.connections.ToList();
                                    cmbDestinationConnection.DisplayMember = "Name";
                                    cmbDestinationConnection.ValueMember = "ConnectionId";
                                    if (this.connections.Count > 0)
                                    {
                                        cmbDestinationConnection.SelectedIndex = 0;
                                    }
                                }
                                
                                if (client != null)
                                {
                                    // Source cabinets come from the source connection; the first
                                    // one is preselected so later handlers have a cabinet even
                                    // when no saved query names one.
                                    var cabs = client.GetFileCabinets(connection);
                                    if (cabs != null)
                                    {
                                        cmbFileCabinet.DataSource = cabs.ToList();
                                        if (cabs.Count > 0)
                                            cmbFileCabinet.SelectedIndex = 0;
                                    }

                                    this.cbDeleteCabinet.Checked = this.filecabTarget.DeleteAfterExport;
                                    // Setting this raises cbConvertPDFCabinet_CheckedChanged when
                                    // the value changes, which shows or hides and may clear the
                                    // embed and split boxes; those two are assigned right after,
                                    // so their saved values are what remain.
                                    this.cbConvertPDFCabinet.Checked = this.filecabTarget.ConvertToPDF;
                                    this.cbEmbedAnnotationsCabinet.Checked = this.filecabTarget.ExportWithAnnotations;
                                    this.cbSplitPDFCabinet.Checked = this.filecabTarget.SplitPDFToPages;
                                    this.cbSplitClipCabinet.Checked = this.filecabTarget.SplitClippedToDocs;
                                    this.cbChunk.Checked = this.filecabTarget.AlwaysChunkUpload;

                                    // The saved query's FileCabinet is matched against the combo's
                                    // value member, the cabinet Id; a match then runs the
                                    // source-cabinet apply to restore the search dialog, fields
                                    // and update settings.
                                    if (this.filecabTarget.Query != null)
                                    {
                                        if (!string.IsNullOrWhiteSpace(this.filecabTarget.Query.FileCabinet))
                                        {
                                            cmbFileCabinet.SelectedValue = this.filecabTarget.Query.FileCabinet;
                                            this.btnApplySourceCabinet_Click(this.btnApplySourceCabinet, EventArgs.Empty);
                                        }
                                    }
                                    // Runs after the source cabinet restore so the
                                    // destination-connection apply, which clears and rebuilds the
                                    // field mappings through the destination cabinet apply, sees
                                    // both cabinets selected.
                                    if (!string.IsNullOrWhiteSpace(this.filecabTarget.DestinationConnectionId))
                                    {
                                        cmbDestinationConnection.SelectedValue = this.filecabTarget.DestinationConnectionId;
                                        this.btnApplyDestinationConnection_Click(this.btnApplyDestinationConnection, EventArgs.Empty);
                                    }
                                }

                                // CurrentTarget is set even when the client is null, so the getter
                                // can still write control values into filecabTarget.
                                CurrentTarget = filecabTarget;
                            }
                            break;
                        case "None":
                            {
                                pnlNone.Dock = DockStyle.Fill;
                                pnlNone.Visible = true;
                                pnlNone.BringToFront();

                                // Choosing "None" clears the current target, so CurrentTarget
                                // returns null until another kind is applied.
                                CurrentTarget = null;                          
                            }
                            break;
                        case "Folder":
                            {
                                pnlFolderTarget.Dock = DockStyle.Fill;
                                pnlFolderTarget.Visible = true;
                                pnlFolderTarget.BringToFront();

                                // Convert is assigned after delete and before embed and split, so
                                // its CheckedChanged handler settles visibility before the
                                // dependent boxes take their saved values.
                                this.cbDeleteFolder.Checked = this.filefolderTarget.DeleteAfterExport;
                                this.cbConvertPDFFolder.Checked = this.filefolderTarget.ConvertToPDF;
                                this.cbEmbedAnnotationsFolder.Checked = this.filefolderTarget.ExportWithAnnotations;
                                this.cbSplitPDFFolder.Checked = this.filefolderTarget.SplitPDFToPages;
                                this.cbSplitClipFolder.Checked = this.filefolderTarget.SplitClippedToDocs;

                                // Setting this raises cbEncryptPGPFolder_CheckedChanged on change,
                                // which shows or hides the extension and key fields.
                                this.cbEncryptPGPFolder.Checked = this.filefolderTarget.EncryptWithPGP;
                                this.tbFolderPGPExt.Text = this.filefolderTarget.PGPExtension;
                                this.tbFolderPublicKey.Text = this.filefolderTarget.PublicKeyPath;

                                // Called by hand with null EventArgs to colour the key path box
                                // for the loaded value, e.g. a null or empty path turns it tomato
                                // because File.Exists returns false.
                                tbCheckFileExists(tbFolderPublicKey, null);

                                if (client != null)
                                {
                                    var cabs = client.GetFileCabinets(connection);
                                    if (cabs != null)
                                    {
                                        // Unlike the file cabinet panel, no first item is selected
                                        // here explicitly; the binding's default selection is used
                                        // unless a saved query names a cabinet.
                                        cmbFolderFileCabinet.DataSource = cabs.ToList();

                                        if (filefolderTarget != null)
                                        {
                                            if(!string.IsNullOrWhiteSpace(filefolderTarget.DestinationFolder))
                                            {
                                                tbFolderDirectory.Text = filefolderTarget.DestinationFolder;
                                            }

                                            if(filefolderTarget.Query != null)
                                            {
                                                if(!string.IsNullOrWhiteSpace(filefolderTarget.Query.FileCabinet))
                                                {
                                                    cmbFolderFileCabinet.SelectedValue = filefolderTarget.Query.FileCabinet;
                                                    this.btnApplySourceCabFolder_Click(this.btnApplySourceCabFolder, EventArgs.Empty);
                                                }
                                            }
                                        }
                                    }
                                }

                                CurrentTarget = filefolderTarget;
                            }
                            break;
                        case "Printer":
                            {
                                throw new NotImplementedException("Currently not available");
                            }
                        case "Ftp":
                            {
                                pnlFtpTarget.Dock = DockStyle.Fill;
                                pnlFtpTarget.Visible = true;
                                pnlFtpTarget.BringToFront();
                                
                                // Set before the controls are filled and again at the end of the
                                // case, so the same ftpTarget is current either way.
                                CurrentTarget = ftpTarget;

                                this.cbDeleteFtp.Checked = this.ftpTarget.DeleteAfterExport;
                                this.cbConvertPDFFtp.Checked = this.ftpTarget.ConvertToPDF;
                                this.cbEmbedAnnotationsFtp.Checked = this.ftpTarget.ExportWithAnnotations;
                                this.cbSplitPDFFtp.Checked = this.ftpTarget.SplitPDFToPages;
                                this.cbSplitClipFtp.Checked = this.ftpTarget.SplitClippedToDocs;
                                // Raises cbEncryptPGPFtp_CheckedChanged on change, which toggles
                                // the PGP extension and public key fields.
                                this.cbEncryptPGPFtp.Checked = this.ftpTarget.EncryptWithPGP;
                                this.tbFTPPGPExt.Text = this.ftpTarget.PGPExtension;
                                this.tbFTPPublicKey.Text = this.ftpTarget.PublicKeyPath;

                                tbCheckFileExists(tbFTPPublicKey, null);

                                if (this.connections != null)
                                {
                                    cmbFtpServerConnection.DataSource = this.connections.ToList();
                                    cmbFtpServerConnection.DisplayMember = "Name";
                                    cmbFtpServerConnection.ValueMember = "ConnectionId";
                                    if (this.connections.Count > 0)
                                    {
                                        cmbFtpServerConnection.SelectedIndex = 0;
                                    }
                                }

                                if (client != null)
                                {
                                    var cabs = client.GetFileCabinets(connection);
                                    if (cabs != null)
                                    {
                                        cmbFtpFileCabinet.DataSource = cabs.ToList();

                                        if (cabs.Count > 0)
                                        {
                                            cmbFtpFileCabinet.SelectedIndex = 0;
                                        }

                                        // Restores the saved source cabinet by Id and replays its
                                        // apply handler, overriding the first-item default chosen
                                        // just above.
                                        if(this.ftpTarget != null && ftpTarget.Query != null && !string.IsNullOrWhiteSpace(ftpTarget.Query.FileCabinet))
                                        {
                                            cmbFtpFileCabinet.SelectedValue = ftpTarget.Query.FileCabinet;
                                            this.btnApplySourceCabFtp_Click(this.btnApplySourceCabFtp, EventArgs.Empty);
                                        }
                                    }
                                }
                                // The server connection is restored last; since the combo's value
                                // member is ConnectionId, a stored id not in the list leaves the
                                // default first selection.
                                if(!string.IsNullOrWhiteSpace(ftpTarget.ServerConnectionId))
                                {
                                    cmbFtpServerConnection.SelectedValue = ftpTarget.ServerConnectionId;
                                }

                                CurrentTarget = ftpTarget;
                            }
                            break;
                        case "CreateURL":
                            {
                                throw new NotImplementedException("Currently not available");
                            }
                        default:
                            break;
                    }
                }
                label12.Select();
            }
            catch(Exception ex)
            {
                // Any failure in loading, including lookups by the client, is logged and its
                // message shown to the user; controls filled before the failure keep their new
                // values.
                TraceLogger.Error(ex);
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Loads the source-cabinet side of the file cabinet target: clears old mappings, points
        /// the search dialog at the chosen cabinet, wires the field mapping editor when a
        /// destination cabinet is also chosen, and then restores the saved query and update
        /// settings.
        /// </summary>
        private void btnApplySourceCabinet_Click(object sender, EventArgs e)
        {
            fieldMappingControl1.Clear();
            if (cmbFileCabinet.SelectedIndex >= 0)
            {                
                searchDialogMaskControl1.SetConnection(connection, client, cmbFileCabinet.SelectedItem as FileCabinet);
                if(cmbDestinationCabinet.SelectedIndex >= 0)
                {
                    // The saved mappings and store dialog id are passed in so the editor can
                    // reselect them; the id is null when no store dialog was saved.
                    fieldMappingControl1.SetConnection(connection, cmbDestinationConnection.SelectedItem as Connectivity, client, cmbFileCabinet.SelectedItem as FileCabinet, cmbDestinationCabinet.SelectedItem as FileCabinet, filecabTarget.FieldMappings, filecabTarget.StoreDialog == null ? null : filecabTarget.StoreDialog.Id);
                }
            }

            // Expanding the search dialog after setting its connection means it opens already
            // bound to the selected cabinet.
            searchDialogMaskControl1.IsCollapsed = false;
            if (filecabTarget != null && filecabTarget.Query != null)
            {
                searchDialogMaskControl1.SetQuery(filecabTarget.Query);
            }

            if(filecabTarget != null)
            {
                var selCab = cmbFileCabinet.SelectedItem as FileCabinet;
                if(selCab != null)
                {
                    // Database-type fields are filtered out before filling the update-field
                    // editor; this line needs a non-null client whenever a cabinet is selected.
                    var cabfields = client.GetCabinetFields(connection, selCab.Id).Where(m => { return m.FieldType != PrisaTor.DocuWare.Api.FieldType.Database; }).ToList();
                    updateFieldControl1.SetFields(cabfields);
                }
            }

            // The saved update setting is applied only when the saved query names a search dialog,
            // e.g. a query with a blank SearchDialog leaves the editor with just the field list.
            if(filecabTarget != null && filecabTarget.Query != null && !string.IsNullOrWhiteSpace(filecabTarget.Query.SearchDialog) && filecabTarget.SourceUpdate != null)
            {
                updateFieldControl1.SetUpdateSetting(filecabTarget.SourceUpdate);
            }
            label2.Select();
        }

        /// <summary>
        /// Rebuilds the field mapping editor from the current source and destination cabinets; it
        /// does nothing when either combo has no selection.
        /// </summary>
        private void btnApplyDestinationCabinet_Click(object sender, EventArgs e)
        {
            if(cmbDestinationCabinet.SelectedIndex >=0 && cmbFileCabinet.SelectedIndex >= 0)
            {
                fieldMappingControl1.SetConnection(connection, cmbDestinationConnection.SelectedItem as Connectivity, client, cmbFileCabinet.SelectedItem as FileCabinet, cmbDestinationCabinet.SelectedItem as FileCabinet, filecabTarget.FieldMappings, filecabTarget.StoreDialog == null ? null : filecabTarget.StoreDialog.Id);
            }
            label3.Select();
        }

        /// <summary>
        /// Reloads destination cabinets for the chosen destination connection, selects the first
        /// one, then restores the saved destination cabinet by Id and rebuilds the mappings through
        /// the destination cabinet handler.
        /// </summary>
        private void btnApplyDestinationConnection_Click(object sender, EventArgs e)
        {
            try
            {
                // Mappings are cleared first so an error or an empty cabinet list leaves no
                // mappings from the previous destination.
                fieldMappingControl1.Clear();
                if (client != null && cmbDestinationConnection.SelectedIndex >= 0)
                {
                    var con = cmbDestinationConnection.SelectedItem as Connectivity;
                    if (con != null)
                    {
                        var cabs = client.GetFileCabinets(con);
                        if (cabs != null)
                        {
                            cmbDestinationCabinet.DataSource = cabs.ToList();
                            if (cabs.Count > 0)
                                cmbDestinationCabinet.SelectedIndex = 0;

                            if (filecabTarget.DestinationFileCabinet != null)
                            {
                                cmbDestinationCabinet.SelectedValue = filecabTarget.DestinationFileCabinet.Id;
                                this.btnApplyDestinationCabinet_Click(this.btnApplyDestinationCabinet, EventArgs.Empty);
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // Errors while loading destination cabinets are logged only, with no message to
                // the user.
                TraceLogger.Error(ex);
            }
        }

        /// <summary>
        /// The embed-annotations and split-PDF options are shown only while convert is checked;
        /// unchecking convert also clears both so a hidden option is never left on.
        /// </summary>
        private void cbConvertPDFCabinet_CheckedChanged(object sender, EventArgs e)
        {
            if (cbConvertPDFCabinet.Checked)
            {
                this.cbEmbedAnnotationsCabinet.Visible = true;

                this.cbSplitPDFCabinet.Visible = true;
            }
            else
            {
                this.cbEmbedAnnotationsCabinet.Checked = false;
                this.cbEmbedAnnotationsCabinet.Visible = false;

                this.cbSplitPDFCabinet.Checked = false;
                this.cbSplitPDFCabinet.Visible = false;
            }
        }

        /// <summary>
        /// Shared by both PGP extension boxes: colours the sender white for a dot followed by one
        /// or more ASCII letters or digits, else tomato. E.g. ".pgp" and ".gpg2" pass; "pgp", ".p
        /// gp" and "" fail. The check runs on the raw text, before the getter strips spaces.
        /// </summary>
        private void tbCheckExtension(object sender, EventArgs e)
        {
            var tb = (TextBox)sender;
            var curVal = tb.Text;

            var reg = new Regex(@"(^\.[a-zA-Z0-9]+$)");
            if(reg.IsMatch(curVal))
            {
                tb.BackColor = Color.White;
            }
            else
            {
                tb.BackColor = Color.Tomato;
            }
        }

        /// <summary>
        /// Shared by both public key boxes; the colour only signals whether the path names an
        /// existing file, and nothing here blocks saving a missing path.
        /// </summary>
        private void tbCheckFileExists(object sender, EventArgs e)
        {
            var tb = (TextBox)sender;
            if(File.Exists(tb.Text))
            {
                tb.BackColor = Color.White;
            }
            else
            {
                tb.BackColor = Color.Tomato;
            }
        }

        /// <summary>
        /// Replaces the destination folder text only when the dialog returns OK; a cancel keeps the
        /// current path.
        /// </summary>
        private void btnFolderDirectoryLookup_Click(object sender, EventArgs e)
        {
            try
            {
                var folderBrow = new FolderBrowserDialog();
                if(folderBrow.ShowDialog() == DialogResult.OK)
                {
                    tbFolderDirectory.Text = folderBrow.SelectedPath;
                }
            }
            catch(Exception ex)
            {
                TraceLogger.Error(ex);
            }
        }

        /// <summary>
        /// Folder counterpart of the source-cabinet apply: binds the search dialog to the chosen
        /// cabinet and restores the saved query, update setting, file-name rules and index-file
        /// output for that cabinet.
        /// </summary>
        private void btnApplySourceCabFolder_Click(object sender, EventArgs e)
        {
            if (cmbFolderFileCabinet.SelectedIndex >= 0)
            {
                searchDialogFolder.SetConnection(connection, client, cmbFolderFileCabinet.SelectedItem as FileCabinet);
            }

            searchDialogFolder.IsCollapsed = false;
            if (filefolderTarget != null && filefolderTarget.Query != null)
            {
                searchDialogFolder.SetQuery(filefolderTarget.Query);
            }

            if (filefolderTarget != null)
            {
                var selCab = cmbFolderFileCabinet.SelectedItem as FileCabinet;
                if (selCab != null)
                {
                    // The same field list, without Database fields, feeds the update editor, the
                    // file-name builder and the index-file editor, so all three offer the same
                    // fields.
                    var cabfields = client.GetCabinetFields(connection, selCab.Id).Where(m => { return m.FieldType != PrisaTor.DocuWare.Api.FieldType.Database; }).ToList();
                    updateFieldFolder.SetFields(cabfields);
                    // The single-page flags are set before SetFileNameCreator so the file-name
                    // control already reflects them when it loads the saved name.
                    fileNameControlFolder1.SinglePageExport = filefolderTarget.SinglePageExport;
                    fileNameControlFolder1.SinglePageExportPageNumberEnabled = filefolderTarget.AppendPageNumberToFileName;
                    fileNameControlFolder1.SetFileNameCreator(cabfields, filefolderTarget.FileName);
                    outSourceEditorFolder.SetOutSource(cabfields, filefolderTarget.OutPutIndexFile);
                }
            }

            if (filefolderTarget != null && filefolderTarget.Query != null && !string.IsNullOrWhiteSpace(filefolderTarget.Query.SearchDialog) && filefolderTarget.SourceUpdate != null)
            {
                updateFieldFolder.SetUpdateSetting(filefolderTarget.SourceUpdate);
            }
            label2.Select();
        }

        /// <summary>
        /// Same rule as the file cabinet convert box: embed and split are visible only with convert
        /// checked, and are cleared when it is unchecked.
        /// </summary>
        private void cbConvertPDFFolder_CheckedChanged(object sender, EventArgs e)
        {
            if (cbConvertPDFFolder.Checked)
            {
                this.cbEmbedAnnotationsFolder.Visible = true;

                this.cbSplitPDFFolder.Visible = true;
            }
            else
            {
                this.cbEmbedAnnotationsFolder.Checked = false;
                this.cbEmbedAnnotationsFolder.Visible = false;

                this.cbSplitPDFFolder.Checked = false;
                this.cbSplitPDFFolder.Visible = false;
            }
        }

        /// <summary>
        /// Extension label and box plus key label, box and browse button are shown together only
        /// while encryption is checked; their values are kept when hidden.
        /// </summary>
        private void cbEncryptPGPFolder_CheckedChanged(object sender, EventArgs e)
        {
            lblFolderPGPExt.Visible = cbEncryptPGPFolder.Checked;
            tbFolderPGPExt.Visible = cbEncryptPGPFolder.Checked;

            lblFolderPublicKey.Visible = cbEncryptPGPFolder.Checked;
            tbFolderPublicKey.Visible = cbEncryptPGPFolder.Checked;
            btnFolderPublicKey.Visible = cbEncryptPGPFolder.Checked;
        }

        /// <summary>
        /// CheckFileExists makes the dialog itself reject nonexistent paths; the chosen path lands
        /// in the key box, whose TextChanged recolours it.
        /// </summary>
        private void btnFolderPublicKey_Click(object sender, EventArgs e)
        {
            var open = new OpenFileDialog();
            open.CheckFileExists = true;
            open.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            open.Multiselect = false;
            open.Title = "Pick public key";
            if(open.ShowDialog() == DialogResult.OK)
            {
                tbFolderPublicKey.Text = open.FileName;
            }
        }

        /// <summary>
        /// Accordion rule for the folder editors: every other child of the folder editor panel is
        /// collapsed, and each child must implement ICollapsible for the cast.
        /// </summary>
        private void searchDialogFolder_OnExpandChanged(object sender, ICollapsible e)
        {
            foreach (var c in pnlFolderEpandos.Controls)
            {
                if (!object.ReferenceEquals(c, e))
                {
                    ((ICollapsible)c).IsCollapsed = true;
                }
            }
        }

        /// <summary>
        /// Same folder accordion rule, raised by the update-field editor.
        /// </summary>
        private void updateFieldFolder_OnExpandChanged(object sender, ICollapsible e)
        {
            foreach (var c in pnlFolderEpandos.Controls)
            {
                if (!object.ReferenceEquals(c, e))
                {
                    ((ICollapsible)c).IsCollapsed = true;
                }
            }
        }

        /// <summary>
        /// Same folder accordion rule, raised by the file-name editor.
        /// </summary>
        private void fileNameControlFolder1_OnExpandChanged(object sender, ICollapsible e)
        {
            foreach (var c in pnlFolderEpandos.Controls)
            {
                if (!object.ReferenceEquals(c, e))
                {
                    ((ICollapsible)c).IsCollapsed = true;
                }
            }
        }

        /// <summary>
        /// Same folder accordion rule, raised by the index-file editor.
        /// </summary>
        private void outSourceEditorFolder_OnExpandChanged(object sender, ICollapsible e)
        {
            foreach (var c in pnlFolderEpandos.Controls)
            {
                if (!object.ReferenceEquals(c, e))
                {
                    ((ICollapsible)c).IsCollapsed = true;
                }
            }
        }

        /// <summary>
        /// FTP counterpart of the folder source-cabinet apply, filling the FTP search, update,
        /// file-name and index-file editors from ftpTarget.
        /// </summary>
        private void btnApplySourceCabFtp_Click(object sender, EventArgs e)
        {
            if (cmbFtpFileCabinet.SelectedIndex >= 0)
            {
                searchDialogFtp.SetConnection(connection, client, cmbFtpFileCabinet.SelectedItem as FileCabinet);
            }

            searchDialogFtp.IsCollapsed = false;
            if (ftpTarget != null && ftpTarget.Query != null)
            {
                searchDialogFtp.SetQuery(ftpTarget.Query);
            }

            if (ftpTarget != null)
            {
                var selCab = cmbFtpFileCabinet.SelectedItem as FileCabinet;
                if (selCab != null)
                {
                    // Database-type fields are excluded; client must be non-null here whenever an
                    // FTP cabinet is selected.
                    var cabfields = client.GetCabinetFields(connection, selCab.Id).Where(m => { return m.FieldType != PrisaTor.DocuWare.Api.FieldType.Database; }).ToList();
                    updateFieldFtp.SetFields(cabfields);
                    fileNameControlFtp1.SinglePageExport = ftpTarget.SinglePageExport;
                    fileNameControlFtp1.SinglePageExportPageNumberEnabled = ftpTarget.AppendPageNumberToFileName;
                    fileNameControlFtp1.SetFileNameCreator(cabfields, ftpTarget.FileName);
                    outSourceEditorFtp.SetOutSource(cabfields, ftpTarget.OutPutIndexFile);
                }
            }

            // The update setting is restored only when the saved query names a search dialog and a
            // setting was saved.
            if (ftpTarget != null && ftpTarget.Query != null && !string.IsNullOrWhiteSpace(ftpTarget.Query.SearchDialog) && ftpTarget.SourceUpdate != null)
            {
                updateFieldFtp.SetUpdateSetting(ftpTarget.SourceUpdate);
            }
            label2.Select();
        }

        /// <summary>
        /// Same convert rule as the other panels: embed and split show only with convert checked
        /// and are cleared when it is unchecked.
        /// </summary>
        private void cbConvertPDFFtp_CheckedChanged(object sender, EventArgs e)
        {
            if (cbConvertPDFFtp.Checked)
            {
                this.cbEmbedAnnotationsFtp.Visible = true;

                this.cbSplitPDFFtp.Visible = true;
            }
            else
            {
                this.cbEmbedAnnotationsFtp.Checked = false;
                this.cbEmbedAnnotationsFtp.Visible = false;

                this.cbSplitPDFFtp.Checked = false;
                this.cbSplitPDFFtp.Visible = false;
            }
        }

        /// <summary>
        /// Shows or hides the FTP PGP extension and public key fields together with the encryption
        /// box.
        /// </summary>
        private void cbEncryptPGPFtp_CheckedChanged(object sender, EventArgs e)
        {
            lblFTPPGPExt.Visible = cbEncryptPGPFtp.Checked;
            tbFTPPGPExt.Visible = cbEncryptPGPFtp.Checked;

            lblFTPublicKey.Visible = cbEncryptPGPFtp.Checked;
            tbFTPPublicKey.Visible = cbEncryptPGPFtp.Checked;
            btnFTPPublicKey.Visible = cbEncryptPGPFtp.Checked;
        }

        /// <summary>
        /// The FTP key box is read-only, so this dialog and the restore in btnApply_Click are the
        /// only ways its text changes.
        /// </summary>
        private void btnFTPPublicKey_Click(object sender, EventArgs e)
        {
            var open = new OpenFileDialog();
            open.CheckFileExists = true;
            open.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            open.Multiselect = false;
            open.Title = "Pick public key";
            if (open.ShowDialog() == DialogResult.OK)
            {
                tbFTPPublicKey.Text = open.FileName;
            }
        }

        /// <summary>
        /// Accordion rule for the FTP editors: all other children of the FTP editor panel are
        /// collapsed, each cast to ICollapsible.
        /// </summary>
        private void searchDialogFtp_OnExpandChanged(object sender, ICollapsible e)
        {
            foreach (var c in pnlFtpExpandos.Controls)
            {
                if (!object.ReferenceEquals(c, e))
                {
                    ((ICollapsible)c).IsCollapsed = true;
                }
            }
        }

        /// <summary>
        /// Same FTP accordion rule, raised by the update-field editor.
        /// </summary>
        private void updateFieldFtp_OnExpandChanged(object sender, ICollapsible e)
        {
            foreach (var c in pnlFtpExpandos.Controls)
            {
                if (!object.ReferenceEquals(c, e))
                {
                    ((ICollapsible)c).IsCollapsed = true;
                }
            }
        }

        /// <summary>
        /// Same FTP accordion rule, raised by the file-name editor.
        /// </summary>
        private void fileNameControlFtp1_OnExpandChanged(object sender, ICollapsible e)
        {
            foreach (var c in pnlFtpExpandos.Controls)
            {
                if (!object.ReferenceEquals(c, e))
                {
                    ((ICollapsible)c).IsCollapsed = true;
                }
            }
        }

        /// <summary>
        /// Same FTP accordion rule, raised by the index-file editor.
        /// </summary>
        private void outSourceEditorFtp_OnExpandChanged(object sender, ICollapsible e)
        {
            foreach (var c in pnlFtpExpandos.Controls)
            {
                if (!object.ReferenceEquals(c, e))
                {
                    ((ICollapsible)c).IsCollapsed = true;
                }
            }
        }

        private void pnlFileCabTargetHeader_Paint(object sender, PaintEventArgs e)
        {

        }
        
    }
}
