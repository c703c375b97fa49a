/*
 * Edits one output source for extracted index data, chosen in a combo box as None, TextFile, Xml
 * or DWControl. One instance of each concrete source type is kept, and CurrentOutSource points at
 * whichever the selection or SetOutSource picked. SetOutSource copies a source's settings and
 * ordered fields into the controls. GetOutSource writes the controls back into that same instance
 * and returns it. A header label toggles IsCollapsed, which hides or shows the body.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LorriTo.Process.Tasks.Pdf.Concrete;

namespace LorriTo.Process.Tasks.Pdf.UI
{
    public partial class OutSourceEditor : UserControl,ICollapsible
    {
        bool _collapsed = false;
        /// <summary>
        /// SetOutSource replaces the instance matching the loaded source's type, so GetOutSource
        /// later updates the caller's own object rather than a fresh one.
        /// </summary>
        CsvOutSource csvoutsource = new CsvOutSource();
        XmlOutSource xmloutsource = new XmlOutSource();
        DWOutSource dwoutsource = new DWOutSource();
        
        public OutSourceEditor()
        {
            InitializeComponent();
            // Setting SelectedItem from code does not raise SelectionChangeCommitted, so the CSV
            // panel and separator are hidden by hand to match the "None" state; CurrentOutSource
            // stays null.
            pnlCsvOptions.Visible = false;
            this.fileNameFieldOrderList1.IsSeparatorVisible = false;
            this.cmbOutSourceType.SelectedItem = "None";
        }



        /// <summary>
        /// Raised only when the control expands, with lblCollapse as sender and this editor as the
        /// argument; collapsing raises nothing.
        /// </summary>
        public event EventHandler<ICollapsible> OnExpandChanged;
        public bool IsCollapsed
        {
            get
            {
                return _collapsed;
            }

            set
            {
                _collapsed = value;
                if (value == true)
                {
                    // Image 1 is keyed "CollapseDown24.png" and image 0 "CollapseUp24.png" in the
                    // designer, so a collapsed editor shows the down arrow.
                    lblCollapse.ImageIndex = 1;
                }
                else
                {
                    lblCollapse.ImageIndex = 0;
                }

                pnlCollapse.Visible = !value;

                if (OnExpandChanged != null && value == false)
                {
                    OnExpandChanged(lblCollapse, this);
                }
            }
        }

        private void tbFileExtension_TextChanged(object sender, EventArgs e)
        {
            // Strips every dot and every "pdf" as the user types, so ".csv" becomes "csv". Setting
            // Text here raises TextChanged again, which re-strips text such as "pdpdff" that only
            // becomes "pdf" after the first pass.
            this.tbFileExtension.Text = this.tbFileExtension.Text.Replace(".", "").Replace("pdf", "");
        }

        /// <summary>
        /// Null means no output source is selected; GetOutSource then returns null.
        /// </summary>
        private IndexOutSource CurrentOutSource { get; set; }
        public void SetOutSource(List<Concrete.CabinetField> fields,IndexOutSource creator )
        {
            // With null fields nothing is loaded at all, not even the creator's settings.
            if (fields != null)
            { 

                if(creator != null)
                {
                    // Only TextFile, Xml and DWControl update the combo box; other types leave the
                    // current selection unchanged.
                    switch(creator.Outsourcetype)
                    {
                        case OutSourceType.TextFile:
                            cmbOutSourceType.SelectedItem = "TextFile";
                            this.csvoutsource = creator as CsvOutSource;
                            // The delimiter is shown as the field-order list's separator and read
                            // back from it in GetOutSource.
                            fileNameFieldOrderList1.FieldSeparator = csvoutsource.Delimiter;
                            cbIncludeHeaders.Checked = csvoutsource.IncludeHeaderRow;
                            fileNameFieldOrderList1.FieldSeparator = this.csvoutsource.Delimiter;
                            pnlCsvOptions.Visible = true;
                            this.fileNameFieldOrderList1.IsSeparatorVisible = true;
                            break;
                        case OutSourceType.Xml:
                            cmbOutSourceType.SelectedItem = "Xml";
                            this.xmloutsource = (creator as XmlOutSource);
                            break;
                        case OutSourceType.DWControl:
                            cmbOutSourceType.SelectedItem = "DWControl";
                            this.dwoutsource = (creator as DWOutSource);
                            break;
                    }
                }

                if(creator != null)
                {
                    this.CurrentOutSource = creator;
                }

                if (creator != null)
                {
                    this.cbEnabled.Checked = creator.Enabled;
                }

                if (creator != null)
                {
                    this.tbFileExtension.Text = creator.FileExtension;
                }


                // Gives a loaded source an empty field list, so the list control below and later
                // edits work on a real list.
                if (creator != null && CurrentOutSource.OutPutFields == null)
                {
                    CurrentOutSource.OutPutFields = new List<Concrete.OrderedCabinetField>();
                }
                // The list is cleared before loading so fields from a previously shown source do
                // not remain.
                this.fileNameFieldOrderList1.Clear();
                this.fileNameFieldOrderList1.SetCurrentOrderFields(fields, CurrentOutSource == null ? new List<Concrete.OrderedCabinetField>() : CurrentOutSource.OutPutFields);
            }

        }


        /// <summary>
        /// Only the three instance-backed types return a source; None, DBInstert and any other type
        /// fall through to null.
        /// </summary>
        public IndexOutSource GetOutSource()
        {
            if(CurrentOutSource != null)
            {
                switch(CurrentOutSource.Outsourcetype)
                {
                    case OutSourceType.DBInstert:
                        break;
                    case OutSourceType.None:
                        return null;
                    case OutSourceType.TextFile:
                        this.csvoutsource.Enabled = cbEnabled.Checked;
                        this.csvoutsource.FileExtension = this.tbFileExtension.Text;
                        this.csvoutsource.OutPutFields = fileNameFieldOrderList1.GetOrderedFields();
                        this.csvoutsource.IncludeHeaderRow = cbIncludeHeaders.Checked;
                        this.csvoutsource.Delimiter = fileNameFieldOrderList1.FieldSeparator;
                        // The text qualifier is not editable here and is always a double quote.
                        this.csvoutsource.TextQualifier = "\"";
                        return this.csvoutsource;
                    case OutSourceType.Xml:
                        this.xmloutsource.OutPutFields = this.fileNameFieldOrderList1.GetOrderedFields();
                        this.xmloutsource.FileExtension = this.tbFileExtension.Text;
                        this.xmloutsource.Enabled = cbEnabled.Checked;
                        return this.xmloutsource;
                    case OutSourceType.DWControl:
                        this.dwoutsource.OutPutFields = this.fileNameFieldOrderList1.GetOrderedFields();
                        this.dwoutsource.FileExtension = this.tbFileExtension.Text;
                        this.dwoutsource.Enabled = this.cbEnabled.Checked;
                        return this.dwoutsource;
                    default:
                        break;
                }
            }
            return null;
        }

        /// <summary>
        /// Applies each type's default extension and CSV option visibility, then points
        /// CurrentOutSource at the cached instance for that type. The field-order list is not
        /// reloaded, so its current ordering carries over to the new type.
        /// </summary>
        private void cmbOutSourceType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            var v = this.cmbOutSourceType.SelectedItem.ToString();
            switch(v)
            {
                case "None":
                    this.tbFileExtension.Text = "";
                    this.fileNameFieldOrderList1.IsSeparatorVisible = false;
                    this.pnlCsvOptions.Visible = false;
                    this.CurrentOutSource = null;
                    break;
                case "TextFile":
                    // Defaults contain no dot or "pdf", so the extension filter leaves them
                    // unchanged.
                    this.tbFileExtension.Text = "csv";
                    this.fileNameFieldOrderList1.IsSeparatorVisible = true;
                    this.pnlCsvOptions.Visible = true;
                    this.CurrentOutSource = this.csvoutsource;
                    break;
                case "Xml":
                    this.tbFileExtension.Text = "xml";
                    this.fileNameFieldOrderList1.IsSeparatorVisible = false;
                    this.pnlCsvOptions.Visible = false;
                    this.CurrentOutSource = this.xmloutsource;
                    break;
                case "DWControl":
                    this.tbFileExtension.Text = "dwcontrol";
                    this.fileNameFieldOrderList1.IsSeparatorVisible = false;
                    this.pnlCsvOptions.Visible = false;
                    this.CurrentOutSource = this.dwoutsource;
                    break;
                default:break;
            }
        }

        private void lblCollapse_Click(object sender, EventArgs e)
        {
            // Goes through the IsCollapsed setter so the arrow image, body visibility and expand
            // event stay in step.
            this.IsCollapsed = !IsCollapsed;
        }
    }
}
