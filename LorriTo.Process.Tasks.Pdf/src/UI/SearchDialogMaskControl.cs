/*
 * Builds a collapsible panel of search criteria for one file cabinet and turns what the user
 * enters into a Query object. SetConnection stores the connection, service client and cabinet,
 * loads the cabinet's search dialogs into the combo box and, when there is at least one, selects
 * the first and builds its rows through btnApply_Click. btnApply_Click asks the client for the
 * selected dialog's fields and adds one SearchFieldControl row per visible, non-full-text field,
 * prefilled from LoadedQuery when one is set. GetQuery reads the rows back into conditions and
 * sort entries. SetConnection has to run first, because the combo box stays empty until it fills
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PrisaTor.DocuWare.Api;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Query;
using LorriTo.Process.Tasks.Pdf.Concrete;
using LorriTo.Process.Tasks.Pdf.Service;

namespace LorriTo.Process.Tasks.Pdf.UI
{
    public partial class SearchDialogMaskControl : UserControl, ICollapsible
    {
        /// <summary>
        /// Set together by SetConnection. While cabinet is null, GetQuery returns null.
        /// </summary>
        private Connectivity connection;
        private PdfServiceClient client;
        private FileCabinet cabinet;
        /// <summary>
        /// The query passed to SetQuery. Every later Apply seeds its rows from this query's
        /// conditions and sorting. Clear and SetConnection leave it as it is.
        /// </summary>
        private Query LoadedQuery;

        public SearchDialogMaskControl()
        {
            // Double buffering cuts flicker while many field rows are added and removed.
            this.DoubleBuffered = true;
            InitializeComponent();
        }

        public void Clear()
        {
            // Disposes the field rows, then unbinds the combo box. Setting DataSource to null
            // before SelectedIndex to -1 leaves no list and no selection.
            this.ClearFields();
            this.cmbSearchDialogs.DataSource = null;
            this.cmbSearchDialogs.SelectedIndex = -1;
        }

        public void SetConnection(Connectivity e, PdfServiceClient s, FileCabinet f)
        {
            // Clearing first drops the rows and dialogs of any earlier cabinet.
            this.Clear();
            this.connection = e;
            this.client = s;
            this.cabinet = f;
            this.lblTitle.Text = string.Format("Search criteria - [{0}]", this.cabinet.Name);
            var data = client.GetSearchDialogs(this.connection, this.cabinet.Id);
            if (data != null)
            {
                // Entries whose Id is the empty Guid text are dropped before binding.
                var filtered = data.Where(m => m.Id != Guid.Empty.ToString()).ToList();
                this.cmbSearchDialogs.DataSource = filtered;
                // Binding to Id lets SetQuery pick a dialog by assigning its Id to SelectedValue.
                this.cmbSearchDialogs.DisplayMember = "DisplayName";
                this.cmbSearchDialogs.ValueMember = "Id";
                if (filtered.Count > 0)
                {
                    // The first dialog is selected and its rows are built at once, so the panel is
                    // never left empty while dialogs exist.
                    this.cmbSearchDialogs.SelectedIndex = 0;
                    this.lblSelectedDialog.Text = $"Active dialog [{((CustomDialog)cmbSearchDialogs.SelectedItem).DisplayName}]";
                    this.btnApply_Click(this.btnApply, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Only the dialog choice rebuilds rows. LoadedQuery must be stored before the Apply call
        /// so that the new rows take the saved values and sort directions. The AND/OR choice is
        /// applied even when no dialog is named.
        /// </summary>
        public void SetQuery(Query current)
        {
            if (current != null)
            {
                if (!string.IsNullOrWhiteSpace(current.SearchDialog))
                {
                    this.cmbSearchDialogs.SelectedValue = current.SearchDialog;
                    this.LoadedQuery = current;
                    this.btnApply_Click(this.btnApply, EventArgs.Empty);
                }
                if (current.QueryExpression == QueryExpressionOperation.OR)
                    this.rbOr.Checked = true;
                else
                    this.rbAnd.Checked = true;
            }
        }

        /// <summary>
        /// Returns null without a cabinet. Otherwise the query carries the cabinet Id, the selected
        /// dialog Id if there is one, and the AND/OR choice.
        /// </summary>
        public Query GetQuery()
        {
            if (cabinet != null)
            {
                var q = new Query();
                q.FileCabinet = cabinet.Id;
                if (this.cmbSearchDialogs.SelectedIndex >= 0)
                {
                    var dialog = this.cmbSearchDialogs.SelectedItem as CustomDialog;
                    if (dialog != null)
                    {
                        q.SearchDialog = dialog.Id;
                    }
                }

                q.QueryExpression = rbAnd.Checked ? QueryExpressionOperation.AND : QueryExpressionOperation.OR;

                // Each added row moves to index 0 through BringToFront, so this loop visits rows
                // in reverse of the order they were added. Conditions and sort entries come out in
                // that reversed order.
                foreach (SearchFieldControl d in this.pnlListItems.Controls)
                {
                    // A row counts as empty only if all of its used boxes are blank. For example,
                    // a two-box row with "" and "5" adds the condition values ["", "5"].
                    if (!d.IsNull)
                        q.Conditions.Add(new QueryCondition() { DbName = d.DbName, Value = d.Values });
                    if (d.Sorting != SortDirection.None)
                        q.Sorting.Add(new SortCondition() { FieldDbName = d.DbName, SortDirection = d.Sorting });
                }
                return q;
            }
            return null;
        }

        public event EventHandler<ICollapsible> OnExpandChanged;
        /// <summary>
        /// The rows are copied out before Clear, because Clear only detaches them. Each one is then
        /// disposed.
        /// </summary>
        private void ClearFields()
        {
            this.pnlListItems.SuspendLayout();
            var removed = this.pnlListItems.Controls.Cast<Control>().ToList();
            this.pnlListItems.Controls.Clear();
            foreach (var c in removed)
                c.Dispose();
            this.pnlListItems.ResumeLayout();
        }
        /// <summary>
        /// Every overload ends in the builder that takes a display name, DbName and type. Where no
        /// values are given, an empty list is passed; where the extended flag is missing, false is
        /// passed.
        /// </summary>
        private void AddField(IField field, SortDirection sort = SortDirection.None)
        {
            this.AddField(field, false, sort);
        }
        private void AddField(IField field, bool extended, SortDirection sort = SortDirection.None)
        {
            this.AddField(field, extended, new List<string>(), sort);
        }
        private void AddField(IField field, bool allowextended, List<string> values, SortDirection sort = SortDirection.None)
        {
            AddField(field.DisplayName, field.DbName, field.FieldType, allowextended, values, sort);
        }
        private void AddField(string displayname, string dbname, FieldType fieldtype, bool allowextended, List<string> values, SortDirection sort = SortDirection.None)
        {
            SearchFieldControl ctl = new SearchFieldControl(displayname, dbname, fieldtype, allowextended, values);
            ctl.Name = string.Format("ctl{0}", dbname);
            // Docking to the top and then calling BringToFront stacks each new row below the ones
            // added before it. As a result, rows appear in field order.
            ctl.Dock = DockStyle.Top;
            ctl.Sorting = sort;
            this.pnlListItems.Controls.Add(ctl);
            ctl.BringToFront();
        }
        private void AddField(string displayname, string dbname, FieldType fieldtype, bool allowextended, SortDirection sort = SortDirection.None)
        {
            AddField(displayname, dbname, fieldtype, allowextended, new List<string>(), sort);
        }
        private void AddField(string displayname, string dbname, FieldType fieldtype, SortDirection sort = SortDirection.None)
        {
            AddField(displayname, dbname, fieldtype, false, new List<string>(), sort);
        }

        private bool _collapsed;
        /// <summary>
        /// Image 1 is CollapseDown and image 0 is CollapseUp in imageList1. OnExpandChanged fires
        /// only when the panel expands, with lblCollapse as the sender.
        /// </summary>
        public bool IsCollapsed { get { return _collapsed; } set { _collapsed = value; this.lblCollapse.ImageIndex = value ? 1 : 0; this.pnlSearchDetails.Visible = !value; if (OnExpandChanged != null && !value) { OnExpandChanged(this.lblCollapse, this); } } }

        private void SearchDialogMaskControl_Load(object sender, EventArgs e)
        {
            // Assigning the value back applies the image and the details visibility for the
            // starting state. Because the starting value is false, this also raises
            // OnExpandChanged.
            this.IsCollapsed = this.IsCollapsed;
        }
        private void lblCollapse_Click(object sender, EventArgs e)
        {
            IsCollapsed = !IsCollapsed;
        }
        private void cmbSearchDialogs_SelectionChangeCommitted(object sender, EventArgs e) { }
        /// <summary>
        /// Rebuilds every row from the dialog's field list. Invisible and full-text fields are
        /// skipped. Each row allows the extended mode. Saved values and sorting are matched by
        /// DbName, and the first match wins.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            this.ClearFields();
            if (this.cmbSearchDialogs.SelectedIndex >= 0)
            {
                CustomDialog dialog = cmbSearchDialogs.SelectedItem as CustomDialog;
                if (dialog != null)
                {
                    this.lblSelectedDialog.Text = $"Active dialog [{dialog.DisplayName}]";
                    var fields = client.GetSearchDialogFields(this.connection, dialog);
                    if (fields != null)
                    {
                        this.pnlListItems.SuspendLayout();
                        foreach (var field in fields)
                        {
                            if (field.Visible && field.FieldType != FieldType.FullText)
                            {
                                if (this.LoadedQuery != null)
                                {
                                    var savedcondition = this.LoadedQuery.Conditions.FirstOrDefault(m => m.DbName == field.DbName);
                                    var sort = this.LoadedQuery.Sorting.FirstOrDefault(m => m.FieldDbName == field.DbName);
                                    if (savedcondition != null)
                                        this.AddField(field, true, savedcondition.Value, sort == null ? SortDirection.None : sort.SortDirection);
                                    else
                                        this.AddField(field, true, sort == null ? SortDirection.None : sort.SortDirection);
                                }
                                else
                                    this.AddField(field, true, SortDirection.None);
                            }
                        }
                        this.pnlListItems.ResumeLayout();
                    }
                }
            }
            this.label9.Select();
        }
    }
}
