/*
 * A collapsible panel for choosing when a field is updated and with what: a mode from four radio
 * buttons, a target field from a list, and success and failure values. SetFields fills the list,
 * which SetUpdateSetting needs to match a saved field by DbName. GetUpdateSetting reads the
 * controls back into an UpdateSource. One shared handler shows only the value boxes the chosen
 * mode uses, and the collapse label toggles IsCollapsed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LorriTo.Process.Tasks.Pdf.Concrete;
using LorriTo.Process.Tasks.Pdf.Logging;
using LorriTo.Process.Tasks.Pdf.Utility;

namespace LorriTo.Process.Tasks.Pdf.UI
{
    internal partial class UpdateFieldControl: UserControl, ICollapsible
    {

        #region properties

        // because of the graphics used to expand / collapse need to hold the reference in a intermediate state.
        private bool _collapsed;
        /// <summary>
        /// Setting it also swaps the label image (1 collapsed, 0 expanded) and hides or shows the
        /// detail area; OnExpandChanged is raised only when expanding, with the label as sender.
        /// </summary>
        public bool IsCollapsed
        {
            get { return _collapsed; }
            set 
            { 
                _collapsed = value;
                lblCollapse.ImageIndex = value ? 1 : 0;
                pnlCollapser.Visible = !value;
                
                if (OnExpandChanged != null && !value)
                {
                    OnExpandChanged(lblCollapse, this);
                }
            }
        }
        #endregion properties

        #region events

        public event EventHandler<ICollapsible> OnExpandChanged;

        #endregion events


        #region constructor

        /// <summary>
        /// DoubleBuffered is set before the controls are built to reduce flicker as panels show and
        /// hide.
        /// </summary>
        public UpdateFieldControl()
        {
            DoubleBuffered = true;
            InitializeComponent();
        }

        #endregion constructor

        #region private_methods
        
        /// <summary>
        /// All four radio buttons share this handler, and it runs for the button being cleared as
        /// well as the one being set; the Checked tests make only the newly checked button act.
        /// </summary>
        private void rbNone_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;

            if (rb == rbNone && rb.Checked)
            {
                pnlValues.Visible = false;
            }

            if (rb == rbSuccess && rb.Checked)
            {
                pnlValues.Visible = true;
                pnlFailureValue.Visible = false;
                pnlSuccessValue.Visible = true;
            }

            if (rb == rbFailure && rb.Checked)
            {
                pnlValues.Visible = true;
                pnlFailureValue.Visible = true;
                pnlSuccessValue.Visible = false;
            }

            if (rb == rbSuccessOrFailure && rb.Checked)
            {
                pnlValues.Visible = true;
                pnlFailureValue.Visible = true;
                pnlSuccessValue.Visible = true;
                // With both value panels shown, the failure panel is moved to the front of the
                // panel's z-order.
                pnlFailureValue.BringToFront();
            }
        }

        private void lblCollapse_Click(object sender, EventArgs e)
        {
            IsCollapsed = !IsCollapsed;
        }

        /// <summary>
        /// Reassigning the current value applies its image and visibility once the controls exist
        /// and, when not collapsed, raises OnExpandChanged.
        /// </summary>
        private void UpdateFieldControl_Load(object sender, EventArgs e)
        {
            IsCollapsed = IsCollapsed;
        }

        public void SetFields(List<CabinetField> fields)
        {
            try
            {
                // Only cabinet-scope fields are listed, as a List<CabinetField>, the type
                // SetUpdateSetting casts the data source to. A null fields makes Where throw,
                // which is logged.
                cmbUpdateFields.DataSource = fields.Where(m => m.Scope == PrisaTor.DocuWare.Api.FieldScope.Cabinet).ToList();
                if (fields != null && fields.Count > 0)
                {
                    cmbUpdateFields.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                TraceLogger.Error(ex);
            }

        }

        #endregion private_methods

        #region publics

        /// <summary>
        /// The radio buttons share one panel, so one is checked and its mode is kept; Field is null
        /// when nothing is selected.
        /// </summary>
        public UpdateSource GetUpdateSetting()
        {
            UpdateSource res = new UpdateSource();
            if(rbNone.Checked)
            {
                res.Mode = UpdateMode.None;
            }
            if(rbSuccess.Checked)
            {
                res.Mode = UpdateMode.OnSuccess;
            }
            if(rbFailure.Checked)
            {
                res.Mode = UpdateMode.OnFailure;
            }
            if(rbSuccessOrFailure.Checked)
            {
                res.Mode = UpdateMode.OnSuccessOrFailure;
            }
            
            res.SuccessValue = tbSuccess.Text;
            res.FailureValue = tbFailure.Text;
            res.Field = cmbUpdateFields.SelectedItem as CabinetField;

            return res;
        }

        /// <summary>
        /// Needs SetFields first: without a data source the saved field is not selected. Matching
        /// uses DbName, which is also the list's ValueMember, so SelectedValue picks the listed
        /// item. A null source or other error is logged.
        /// </summary>
        public void SetUpdateSetting(UpdateSource source)
        {
            try
            {
                if (cmbUpdateFields.DataSource != null)
                {
                    if (source.Field != null)
                    {
                        CabinetField field = (cmbUpdateFields.DataSource as List<CabinetField>).FirstOrDefault(m => m.DbName == source.Field.DbName);
                        if (field != null)
                        {
                            cmbUpdateFields.SelectedValue = field.DbName;
                        }
                    }
                }

                // Each Checked change runs rbNone_CheckedChanged, so the value panels follow the
                // restored mode; a mode not listed leaves the buttons as they are.
                switch(source.Mode)
                {
                    case UpdateMode.None:
                        rbNone.Checked = true;
                        rbFailure.Checked = false;
                        rbSuccess.Checked = false;
                        rbSuccessOrFailure.Checked = false;
                        break;
                    case UpdateMode.OnFailure:
                        rbNone.Checked = false;
                        rbFailure.Checked = true;
                        rbSuccess.Checked = false;
                        rbSuccessOrFailure.Checked = false;
                        break;
                    case UpdateMode.OnSuccess:
                        rbNone.Checked = false;
                        rbFailure.Checked = false;
                        rbSuccess.Checked = true;
                        rbSuccessOrFailure.Checked = false;
                        break;
                    case UpdateMode.OnSuccessOrFailure:
                        rbNone.Checked = false;
                        rbFailure.Checked = false;
                        rbSuccess.Checked = false;
                        rbSuccessOrFailure.Checked = true;
                        break;
                }

                tbFailure.Text = source.FailureValue;
                tbSuccess.Text = source.SuccessValue;
            }
            catch(Exception ex)
            {
                TraceLogger.Error(ex);
            }
        }

        #endregion publics
    }
}
