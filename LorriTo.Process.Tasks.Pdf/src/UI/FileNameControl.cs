/*
 * Collapsible panel that edits the settings of a FileNameCreator and shows a preview of the
 * resulting file name. SetFileNameCreator copies a creator's values into the check boxes, text
 * boxes and field-order list, and GetCurrentFileNameCreator writes the controls back into the same
 * held instance and returns it. Control changes and the SinglePageExport setters all lead to
 * UpdateExampleText, which rebuilds the preview label. IsCollapsed toggles the body panel and
 * header icon and notifies listeners when the panel opens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using LorriTo.Process.Tasks.Pdf.Concrete;
using LorriTo.Process.Tasks.Pdf.Logging;

namespace LorriTo.Process.Tasks.Pdf.UI
{
    internal partial class FileNameControl : UserControl, ICollapsible
    {
        private bool _collapsed;
        public event EventHandler<ICollapsible> OnExpandChanged;

        /// <summary>
        /// Used in both directions of the sync: replaced by SetFileNameCreator when it is given a
        /// non-null creator, and filled in and returned by GetCurrentFileNameCreator, so callers
        /// get this same object, which later calls keep changing.
        /// </summary>
        private FileNameCreator Creator = new FileNameCreator();
        public FileNameControl()
        {
            InitializeComponent();
        }


        public FileNameCreator GetCurrentFileNameCreator()
        {
            Creator.EnableCustomFileName = cbEnableCustomFileName.Checked;
            Creator.EnableOverwriteProtection = cbEnableOverWriteProtection.Checked;
            Creator.FileNamePostFix = tbSuffix.Text;
            Creator.FileNamePreFix = tbPrefix.Text;
            Creator.SourceSeperator = fileNameFieldOrderList1.FieldSeparator;
            Creator.FileNameSources = fileNameFieldOrderList1.GetOrderedFields();
            return Creator;
        }

        public bool SinglePageExport {
            get { 
				return cbExportSinglePage.Checked;
            }
            set
            {
				cbExportSinglePage.Checked = value;
				UpdateExampleText();
            }
        }
        private bool appendPageNumber;
        public bool SinglePageExportPageNumberEnabled {
            get
            {
				return appendPageNumber;
            }
            set
            {
				appendPageNumber = value;
				UpdateExampleText();
            }
        }

        
        /// <summary>
        /// With null fields nothing is loaded and only the preview is refreshed; a null creator
        /// keeps the current one. Setting the check boxes and text boxes raises their change
        /// handlers, so the preview is rebuilt several times while loading.
        /// </summary>
        public void SetFileNameCreator(List<CabinetField> fields, FileNameCreator creator)
        {
            if (fields!=null)
            {
                fileNameFieldOrderList1.Clear();
                if (creator!=null)
                {
                    Creator = creator;
                }
                cbEnableOverWriteProtection.Checked = Creator.EnableOverwriteProtection;
                cbEnableCustomFileName.Checked = Creator.EnableCustomFileName;
                fileNameFieldOrderList1.FieldSeparator = Creator.SourceSeperator;
                tbPrefix.Text = Creator.FileNamePreFix;
                tbSuffix.Text = Creator.FileNamePostFix;
                // A null source list is replaced in the creator itself, so the order list receives
                // an empty list.
                if (Creator.FileNameSources == null)
                {
                    Creator.FileNameSources = new List<OrderedCabinetField>();
                }
                fileNameFieldOrderList1.Clear();
                fileNameFieldOrderList1.SetCurrentOrderFields(fields, Creator.FileNameSources);
            }
			UpdateExampleText();
        }

        public bool IsCollapsed
        {
            get
            {
                return _collapsed;
            }
            // Image index 1 is the collapsed icon and 0 the expanded one; OnExpandChanged fires
            // only when expanding, with lblCollapse as the sender.
            set
            {
                _collapsed = value;
                lblCollapse.ImageIndex = value ? 1 : 0;
                pnlCollapse.Visible = !value;
                if (OnExpandChanged!=null)
                {
                    if (!value)
                    {
                        OnExpandChanged(lblCollapse, this);
                    }
                }
            }
        }
        /// <summary>
        /// Reassigning the current value applies the icon and panel visibility at load, and raises
        /// OnExpandChanged if the panel starts expanded and has listeners.
        /// </summary>
        private void FileNameControl_Load(object sender, EventArgs e)
        {
            IsCollapsed = IsCollapsed;
        }

        private void lblCollapse_Click(object sender, EventArgs e)
        {
            IsCollapsed = !IsCollapsed;
        }

        private void fileNameFieldOrderList1_OnNameCriteriaChanged(object sender, EventArgs e)
        {
            UpdateExampleText();
        }

        /// <summary>
        /// Exceptions are logged and swallowed, leaving the previous preview text in place.
        /// </summary>
        private void UpdateExampleText()
        {
            try
            {
                if (cbEnableCustomFileName.Checked)
                {
                    string overwriteProtection = cbEnableOverWriteProtection.Checked ? "-[1]" : "";
                    var exampleNameBuilder = new StringBuilder();
                    exampleNameBuilder.Append(tbPrefix.Text);
                    // Fields go highest Position first, and the counter puts the separator only
                    // between names, never after the last. Example: prefix "A", fields X at
                    // Position 1 and Y at Position 2, separator ",", suffix "B", with single page
                    // and overwrite protection on, gives "AY,XB_1-[1]" before MakeValidFileName
                    // and ".pdf".
                    var fields = fileNameFieldOrderList1.GetOrderedFields().OrderByDescending(m => m.Position).ToList();
                    if (fields != null)
                    {
                        int counter = 0;
                        foreach (var orderedCabinetField in fields)
                        {
                            exampleNameBuilder.Append(orderedCabinetField.DbName);
                            counter++;
                            if (counter < fields.Count)
                            {
                                exampleNameBuilder.Append(fileNameFieldOrderList1.FieldSeparator);
                            }
                        }

                    }
                    exampleNameBuilder.Append(tbSuffix.Text);
                    if (cbExportSinglePage.Checked)
                    {
                        exampleNameBuilder.Append("_1");
                    }
                    exampleNameBuilder.Append(overwriteProtection);
                    lblExample.Text = FileNameCreator.MakeValidFileName(exampleNameBuilder.ToString(), '_') + ".pdf";
       
                }
                else
                {
                    string overwriteProtection = cbEnableOverWriteProtection.Checked ? "-[1]" : "";
                    // Without a custom name the preview is 0 padded to eight digits, "00000000",
                    // then "-[1]" if overwrite protection is on, then ".pdf".
                    lblExample.Text = FileNameCreator.MakeValidFileName(0.ToString().PadLeft(8, char.Parse("0")), '_') + overwriteProtection + ".pdf";
                }
            }
            catch (Exception ex)
            {
                TraceLogger.Error(ex);
            }
        }

        private void cbEnableCustomFileName_CheckedChanged(object sender, EventArgs e)
        {
            UpdateExampleText();
        }

        private void tbPrefix_TextChanged(object sender, EventArgs e)
        {
            UpdateExampleText();
        }

        private void tbSuffix_TextChanged(object sender, EventArgs e)
        {
            UpdateExampleText();
        }

        /// <summary>
        /// The page-number note is shown only while single-page export is checked.
        /// </summary>
        private void cbExportSinglePage_CheckedChanged(object sender, EventArgs e)
        {
            if (cbExportSinglePage.Checked)
            {
                lblPageNumberDescription.Visible = true;
            }
            else
            {
                lblPageNumberDescription.Visible = false;
            }
            UpdateExampleText();
        }

        private void cbAppendPageNumber_CheckedChanged(object sender, EventArgs e)
        {
            UpdateExampleText();
        }

        private void cbEnableOverWriteProtection_CheckedChanged(object sender, EventArgs e)
        {
            UpdateExampleText();
        }
    }
}
