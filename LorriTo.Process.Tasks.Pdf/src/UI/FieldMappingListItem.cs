/*
 * One row of a field-mapping list: it shows a destination field's name and a combo box of
 * candidate fields, with a placeholder entry at index 0 meaning no match. Only an index above 0
 * counts as a match, for HasMatch, MatchedField and the change handler, which shows the matched
 * icon, plus a warning icon when the chosen field's FieldType differs from the destination's.
 * After each selection, and on load and visibility change, focus is moved off the combo box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using LorriTo.Process.Tasks.Pdf.Concrete;

namespace LorriTo.Process.Tasks.Pdf.UI
{
    internal partial class FieldMappingListItem : UserControl
    {
        private List<CabinetField> matchlist;
        public FieldMappingListItem(CabinetField destinationfield, List<CabinetField> possiblematches)
        {
            InitializeComponent();
            DestinationField = destinationfield;
            if (destinationfield != null)
            {
                lblField.Text = destinationfield.DisplayName;
            }
            matchlist = possiblematches;
            if (matchlist != null)
            {
                // Placeholder at index 0; setting SelectedIndex to 0 below runs the change
                // handler, which hides both icons. With a null list the box stays empty and
                // SelectedIndex is -1, so HasMatch is false.
                comboBox1.Items.Add(new CabinetField { DisplayName="Choose...",DbName="NULL"});
                foreach (CabinetField match in matchlist)
                {
                    comboBox1.Items.Add(match);
                }
                comboBox1.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Items are compared by DbName rather than by reference; if several share it, the last one
        /// is selected, and each assignment raises SelectedIndexChanged.
        /// </summary>
        public void SetMatched(CabinetField matched)
        {
            foreach (var item in comboBox1.Items)
            {
                CabinetField fld = item as CabinetField;
                if (fld != null)
                {
                    if (fld.DbName == matched.DbName)
                    {
                        comboBox1.SelectedItem = item;
                    }
                }
            }
        }

        public CabinetField DestinationField { get; set; }

        public CabinetField MatchedField
        {
            get
            {
                if (comboBox1.SelectedIndex>0)
                {
                    return comboBox1.SelectedItem as CabinetField;
                }
                return null;
            }
        }

        public bool HasMatch()
        {
            return comboBox1.SelectedIndex > 0;
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            lblError.Visible = false;
            if (comboBox1.SelectedIndex>0)
            {
                CabinetField matched = comboBox1.SelectedItem as CabinetField;
                if (DestinationField.FieldType!=matched.FieldType)
                {
                    lblError.Visible = true;
                    lblError.BringToFront();
                }
            }
            lblMatched.Visible = HasMatch();
            label1.Focus();
            label1.Select();
            // Selecting label1 and clearing ActiveControl moves focus out of the combo box once a
            // choice is made.
            this.ActiveControl = null;

        }

        private void FieldMappingListItem_Load(object sender, EventArgs e)
        {
            this.ActiveControl = null;
            label1.Select();
        }

        private void FieldMappingListItem_VisibleChanged(object sender, EventArgs e)
        {
            this.ActiveControl = null;
            label1.Select();
        }
    }
}
