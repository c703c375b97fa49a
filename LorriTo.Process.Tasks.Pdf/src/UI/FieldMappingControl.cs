/*
 * Shows a collapsible panel where each cabinet-scope field of a destination file cabinet can be
 * paired with a source field, plus a choice of destination store dialog. SetConnection is the
 * entry point. It keeps the connections and cabinets, then loads the store dialogs and the
 * non-memo fields of both cabinets through the service client. It then builds one
 * FieldMappingListItem per destination field and pre-matches any saved mappings. GetMappings and
 * StoreDialog read the user's choices back. StoreDialog changes only on Apply or when
 * SetConnection restores a saved dialog id.
 */
namespace LorriTo.Process.Tasks.Pdf.UI
{
    using PrisaTor.DocuWare.Api;
    using LorriTo.Process.Tasks.Pdf.Concrete;
    using LorriTo.Process.Tasks.Pdf.Service;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    internal partial class FieldMappingControl : UserControl, ICollapsible
    {
        private Connectivity connection;
        private Connectivity destinationconnection;
        private PdfServiceClient client;
        private FileCabinet source;
        private FileCabinet destination;
        private bool _collapsed = false;

        public event EventHandler<ICollapsible> OnExpandChanged;

        public FieldMappingControl()
        {
            this.InitializeComponent();
        }

        public void Clear()
        {
            // The children are copied out before clearing so they can still be disposed once they
            // are detached from the panel.
            var removed = this.pnlListItems.Controls.Cast<Control>().ToList();
            this.pnlListItems.Controls.Clear();
            foreach (var c in removed)
                c.Dispose();
        }

        public void SetConnection(Connectivity e, Connectivity d, PdfServiceClient s, FileCabinet src, FileCabinet dest, List<CrossFieldMapping> mappings, string storedialogid = null)
        {
            this.Clear();

            this.connection = e;
            this.client = s;
            this.source = src;
            this.destination = dest;
            this.destinationconnection = d;

            // When this returns null, the combo box keeps whatever data source and selection it
            // had before.
            List<CustomDialog> dialogs = client.GetStoreDialogs(destinationconnection, destination.Id);
            if (dialogs != null)
            {
                this.cmbStoreDialogs.DataSource = dialogs.Where(m => !m.Id.Equals(Guid.Empty.ToString())).ToList();
                this.cmbStoreDialogs.DisplayMember = "DisplayName";
                this.cmbStoreDialogs.ValueMember = "Id";

                if (this.cmbStoreDialogs.Items.Count > 0) { this.cmbStoreDialogs.SelectedIndex = 0; }
 
                if (!string.IsNullOrWhiteSpace(storedialogid))
                {
                    // This is matched against each dialog's Id through ValueMember and overrides
                    // the default first-item selection made just above.
                    this.cmbStoreDialogs.SelectedValue = storedialogid;
                }

            }

            // Memo fields are filtered out on both sides, so they never become rows and never
            // appear as source candidates.
            var sourceFields = client.GetCabinetFields(connection, src.Id).Where(m => !m.FieldType.Equals(FieldType.Memo)).ToList();
            var destinationFields = client.GetCabinetFields(destinationconnection, destination.Id).Where(m => !m.FieldType.Equals(FieldType.Memo)).ToList();

            this.InsertFieldsToMap(sourceFields, destinationFields, mappings);

            if (!string.IsNullOrWhiteSpace(storedialogid))
            {
                // With a saved dialog id, the Apply handler runs here so StoreDialog holds the
                // restored selection without a click. It must follow the selection above. If
                // nothing is selected, the cast leaves StoreDialog null.
                this.btnApply_Click(this.btnApply, System.EventArgs.Empty);
            }
        }

        private void InsertFieldsToMap(List<CabinetField> sourcefields, List<CabinetField> destinationfields, List<CrossFieldMapping> mappings)
        {
            this.Clear();
            this.SuspendLayout();

            foreach (CabinetField d in destinationfields)
            {
                // Only cabinet-scope destination fields get a row, so fields with any other scope
                // can't be mapped.
                if (!d.Scope.Equals(FieldScope.Cabinet)) { continue; }

                FieldMappingListItem listitem = new FieldMappingListItem(d, sourcefields);
                this.pnlListItems.Controls.Add(listitem);

                listitem.Dock = DockStyle.Top;
                // Each new item is docked Top and then brought to the front, so it docks below the
                // earlier ones. The rows therefore run top to bottom in destinationfields order.
                listitem.BringToFront();

                if (mappings != null)
                {
                    // Saved mappings are found by destination DbName, ignoring case. For example,
                    // "INVOICE_NO" matches "invoice_no". If several mappings share a name, only
                    // the first is applied.
                    CrossFieldMapping match = mappings.FirstOrDefault(m => m.DestinationField.DbName.Equals(d.DbName, StringComparison.OrdinalIgnoreCase));
                    if (match != null)
                    {
                        listitem.SetMatched(match.SourceField);
                    }
                }

            }

            this.ResumeLayout();
            this.lblCollapse.Select();
        }

        public List<CrossFieldMapping> GetMappings()
        {
            List<CrossFieldMapping> collection = new List<CrossFieldMapping>();
            // The cast holds because InsertFieldsToMap adds only FieldMappingListItem controls to
            // this panel. Rows without a match are left out, so the result can be empty.
            foreach (FieldMappingListItem c in pnlListItems.Controls)
            {
                if (c.HasMatch())
                {
                    collection.Add(new CrossFieldMapping()
                    {
                        SourceField = c.MatchedField,
                        DestinationField = c.DestinationField
                    });
                }
            }

            return collection;
        }

        public CustomDialog StoreDialog { get; set; }

        public bool IsCollapsed
        {
            get => _collapsed;
            set
            {
                _collapsed = value;
                // Index 0 (up arrow) shows when expanded and 1 (down arrow) when collapsed,
                // following the key order set in imageList1.
                this.lblCollapse.ImageIndex = value == false ? 0 : 1;
                this.pnlMappingDetails.Visible = !value;

                // The event fires only when the control expands, with the label as sender and this
                // control as the argument.
                if (this.OnExpandChanged != null && !value)
                {
                    this.OnExpandChanged(lblCollapse, this);
                }                
            }
        }

        private void FieldMappingControl_Load(object sender, EventArgs e)
        {
            // Assigning the current value runs the setter, so the icon and detail visibility match
            // the initial state. If the control starts expanded, it also raises OnExpandChanged.
            this.IsCollapsed = this.IsCollapsed;            
        }

        private void lblCollapse_Click(object sender, EventArgs e)
        {
            this.IsCollapsed = !this.IsCollapsed;
        }

        private void FieldMappingControl_Resize(object sender, EventArgs e)
        {
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            // The as-cast leaves StoreDialog null when no item is selected.
            this.StoreDialog = this.cmbStoreDialogs.SelectedItem as CustomDialog;
        }
    } 
}
