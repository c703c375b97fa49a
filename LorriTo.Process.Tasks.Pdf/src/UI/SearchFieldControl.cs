/*
 * Forms one criteria row: a field name, one or two text boxes and a sort toggle. With cbExtended
 * unchecked both boxes count; checked, only the first. Date, Time and Checkbox fields are locked
 * into one-box mode. Clicking lblSortOrder cycles Sorting from None to Ascending to Descending and
 * back to None, and lblSortDisplay shows the result.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PrisaTor.DocuWare.Api;

namespace LorriTo.Process.Tasks.Pdf.UI
{
    internal partial class SearchFieldControl : UserControl
    {
        public SearchFieldControl()
        {
            InitializeComponent();
        }

        public SearchFieldControl(string displayname, string dbname, FieldType fieldtype, bool allowextended, List<string> values) : this()
        {
            // Setting None here also blanks lblSortDisplay. A null values list leaves the boxes as
            // designed.
            this.Sorting = SortDirection.None;
            this.DisplayName = displayname;
            this.DbName = dbname;
            this.Fieldtype = fieldtype;
            this.cbExtended.Enabled = allowextended;
            if (values != null)
                this.Values = values;
            switch (this.Fieldtype)
            {
                case FieldType.Date:
                case FieldType.Time:
                case FieldType.Checkbox:
                    // Setting Checked in code works even when the box is disabled. It raises
                    // cbExtended_CheckedChanged, which hides panel2 and widens tbInputOne to fill
                    // panel1.
                    this.cbExtended.Checked = true;
                    this.panel2.Visible = false;
                    this.cbExtended.Visible = false;
                    break;
                default: break;
            }

        }

        private SortDirection _sort;
        public SortDirection Sorting
        {
            get { return _sort; }
            set
            {
                this._sort = value;
                switch (_sort)
                {
                    // Any other value is stored, but the display text stays unchanged.
                    default: return;
                    case SortDirection.None: this.lblSortDisplay.Text = ""; break;
                    case SortDirection.Ascending: this.lblSortDisplay.Text = "asc"; break;
                    case SortDirection.Descending: this.lblSortDisplay.Text = "desc"; break;
                }
            }
        }

        public string DisplayName { get { return lblFieldDisplay.Text; } set { lblFieldDisplay.Text = value; } }
        public string DbName { get; set; }
        public FieldType Fieldtype { get; private set; }

        public bool IsNull
        {
            get
            {
                if (!cbExtended.Checked)
                    return string.IsNullOrWhiteSpace(this.tbInputOne.Text) && string.IsNullOrWhiteSpace(this.tbInputTwo.Text);
                else
                    return string.IsNullOrWhiteSpace(this.tbInputOne.Text);
            }
        }
        /// <summary>
        /// Each call builds a new list. It holds two strings in normal mode and one in extended
        /// mode, and blank strings are included as they are.
        /// </summary>
        public List<string> Values
        {
            get
            {
                List<string> val = new List<string>();
                if (!this.cbExtended.Checked)
                    val = new List<string>() { this.tbInputOne.Text, this.tbInputTwo.Text };
                else
                    val = new List<string>() { this.tbInputOne.Text };
                return val;
            }
            set
            {
                // Entries after the second are ignored. A one-item list leaves tbInputTwo
                // unchanged.
                if (value != null)
                {
                    if (value.Count > 0)
                        this.tbInputOne.Text = value[0];
                    if (value.Count > 1)
                        this.tbInputTwo.Text = value[1];
                }
            }
        }

        private void cbExtended_CheckedChanged(object sender, EventArgs e)
        {
            panel2.Visible = !cbExtended.Checked;
            if (panel2.Visible)
                tbInputOne.Width = panel1.Width - panel2.Width - tbInputOne.Location.X - (panel2.Padding.Left + panel2.Padding.Right + panel1.Margin.Right + panel1.Margin.Left);
            else
                tbInputOne.Width = panel1.Width;
        }

        private void lblSortOrder_Click(object sender, EventArgs e)
        {
            switch (_sort)
            {
                // For any other value a click does nothing.
                default: return;
                case SortDirection.None: this.Sorting = SortDirection.Ascending; break;
                case SortDirection.Ascending: this.Sorting = SortDirection.Descending; break;
                case SortDirection.Descending: this.Sorting = SortDirection.None; break;
            }
        }
    }
}
