using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LorriTo.Process.Tasks.Pdf.Concrete;

namespace LorriTo.Process.Tasks.Pdf.UI
{
    /// <summary>
    /// Lists a cabinet's fields with check boxes. The checked fields, in the order shown (moved with
    /// Up and Down), are the parts of a file name or index file, joined by FieldSeparator.
    /// </summary>
    public class FileNameFieldOrderList : UserControl
    {
        private readonly ListView lvFields = new ListView();
        private readonly Panel pnlSeparator = new Panel();
        private readonly TextBox tbSeparator = new TextBox();
        private bool _separatorVisible = true;

        /// <summary>Raised when a field is checked, unchecked or moved, or the separator changes.</summary>
        public event EventHandler OnNameCriteriaChanged;

        public FileNameFieldOrderList()
        {
            lvFields.Dock = DockStyle.Fill;
            lvFields.View = View.Details;
            lvFields.CheckBoxes = true;
            lvFields.FullRowSelect = true;
            lvFields.HideSelection = false;
            lvFields.MultiSelect = false;
            lvFields.HeaderStyle = ColumnHeaderStyle.None;
            lvFields.ForeColor = SystemColors.WindowText;
            lvFields.Columns.Add("Field", 300);
            lvFields.ItemChecked += (s, e) => NameCriteriaChanged();

            var btnUp = new Button { Text = "Up", Bounds = new Rectangle(5, 5, 60, 25) };
            var btnDown = new Button { Text = "Down", Bounds = new Rectangle(5, 35, 60, 25) };
            btnUp.Click += (s, e) => MoveSelected(-1);
            btnDown.Click += (s, e) => MoveSelected(1);
            var pnlButtons = new Panel { Dock = DockStyle.Right, Width = 70 };
            pnlButtons.Controls.Add(btnUp);
            pnlButtons.Controls.Add(btnDown);

            pnlSeparator.Dock = DockStyle.Bottom;
            pnlSeparator.Height = 28;
            tbSeparator.Bounds = new Rectangle(75, 4, 40, 20);
            tbSeparator.ForeColor = SystemColors.WindowText;
            tbSeparator.TextChanged += (s, e) => NameCriteriaChanged();
            pnlSeparator.Controls.Add(new Label { Text = "Separator", AutoSize = true, Location = new Point(3, 7) });
            pnlSeparator.Controls.Add(tbSeparator);

            // Docked in reverse order of adding, so the list fills what the panels leave.
            Controls.Add(lvFields);
            Controls.Add(pnlButtons);
            Controls.Add(pnlSeparator);
        }

        public string FieldSeparator
        {
            get { return tbSeparator.Text; }
            set { tbSeparator.Text = value; }
        }

        public bool IsSeparatorVisible
        {
            get { return _separatorVisible; }
            set { _separatorVisible = value; pnlSeparator.Visible = value; }
        }

        public void Clear()
        {
            lvFields.Items.Clear();
        }

        /// <summary>
        /// Shows the given fields: those in current checked first, in current's order (highest Position
        /// first), then the rest unchecked. Entries of current that are not among fields are dropped.
        /// </summary>
        public void SetCurrentOrderFields(List<CabinetField> fields, List<OrderedCabinetField> current)
        {
            foreach (OrderedCabinetField saved in current.OrderByDescending(m => m.Position))
            {
                CabinetField field = fields.FirstOrDefault(m => m.DbName == saved.DbName);
                if (field != null)
                {
                    lvFields.Items.Add(new ListViewItem(field.DisplayName) { Tag = field, Checked = true });
                }
            }
            foreach (CabinetField field in fields.Where(f => !current.Any(m => m.DbName == f.DbName)))
            {
                lvFields.Items.Add(new ListViewItem(field.DisplayName) { Tag = field });
            }
        }

        /// <summary>
        /// The checked fields; the first shown gets the highest Position, as the name and index
        /// writers take fields by descending Position.
        /// </summary>
        public List<OrderedCabinetField> GetOrderedFields()
        {
            var checkedItems = lvFields.Items.Cast<ListViewItem>().Where(m => m.Checked).ToList();
            return checkedItems.Select((item, index) =>
            {
                OrderedCabinetField field = ((CabinetField)item.Tag).ConvertToOrderedCabinetField();
                field.Position = checkedItems.Count - index;
                return field;
            }).ToList();
        }

        private void MoveSelected(int step)
        {
            if (lvFields.SelectedItems.Count == 0)
            {
                return;
            }
            ListViewItem item = lvFields.SelectedItems[0];
            int index = item.Index + step;
            if (index < 0 || index >= lvFields.Items.Count)
            {
                return;
            }
            lvFields.Items.Remove(item);
            lvFields.Items.Insert(index, item);
            item.Selected = true;
            NameCriteriaChanged();
        }

        private void NameCriteriaChanged()
        {
            if (OnNameCriteriaChanged != null)
            {
                OnNameCriteriaChanged(this, EventArgs.Empty);
            }
        }
    }
}
