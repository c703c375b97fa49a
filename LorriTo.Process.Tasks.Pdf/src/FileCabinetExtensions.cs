/*
 * Copies cabinet, field and dialog metadata from the API's interface types into the task's own
 * concrete classes, so they can be kept in the serialized task configuration. Each method reads
 * the source's properties and writes them into a new object, so later changes to the source do not
 * reach the copy. ConvertToFileCabinet calls ConvertToCabinetField for each field.
 * ConvertToOrderedCabinetField adds a position to a field that has already been converted.
 */
using PrisaTor.DocuWare.Api.Organizations.FileCabinets;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Dialogs;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata;
using LorriTo.Process.Tasks.Pdf.Concrete;

namespace LorriTo.Process.Tasks.Pdf
{
    public static class FileCabinetExtensions
    {
        /// <summary>
        /// Copies the cabinet's scalar properties first, then converts and appends each field in
        /// the order the source lists them.
        /// </summary>
        public static FileCabinet ConvertToFileCabinet(this ICabinet e)
        {
            FileCabinet cabinet = new FileCabinet
                                      {
                                          AddIndexEntriesUpperCase = e.AddIndexEntriesUpperCase,
                                          Id = e.Id,
                                          Name = e.Name,
                                          Usable = e.Usable
                                      };

            // When Fields is null the loop is skipped and the cabinet gets no added fields, so a
            // cabinet without field metadata still converts.
            if (e.Fields != null)
            {
                foreach (var f in e.Fields)
                {
                    cabinet.Fields.Add(f.ConvertToCabinetField());
                }
            }

            return cabinet;
        }

        public static CabinetField ConvertToCabinetField(this ICabinetField e)
        {
            return new CabinetField
                       {
                           DbName = e.DbName,
                           DisplayName = e.DisplayName,
                           FieldType = e.FieldType,
                           FixedEntry = e.FixedEntry,
                           Length = e.Length,
                           NotEmpty = e.NotEmpty,
                           Scope = e.Scope,
                           UseAsDocumentName = e.UseAsDocumentName
                       };
        }

        /// <summary>
        /// Takes the concrete CabinetField rather than the interface, so it is used after
        /// ConvertToCabinetField; the copied properties match that method's list.
        /// </summary>
        public static OrderedCabinetField ConvertToOrderedCabinetField(this CabinetField e)
        {
            return new OrderedCabinetField
            {
                DbName = e.DbName,
                DisplayName = e.DisplayName,
                FieldType = e.FieldType,
                FixedEntry = e.FixedEntry,
                Length = e.Length,
                NotEmpty = e.NotEmpty,
                Scope = e.Scope,
                UseAsDocumentName = e.UseAsDocumentName,
                Position = 0
            };
        }

        /// <summary>
        /// Copies the dialog's identity, its owning cabinet's id and name, and its display settings
        /// into a serializable CustomDialog.
        /// </summary>
        public static CustomDialog ConvertToCustomDialog(this IDialog dialog)
        {
            return new CustomDialog
                       {
                           AssignedDialogId = dialog.AssignedDialogId,
                           CabinetId = dialog.CabinetId,
                           CabinetName = dialog.CabinetName,
                           Color = dialog.Color,
                           DisplayName = dialog.DisplayName,
                           Id = dialog.Id,
                           IsDefault = dialog.IsDefault,
                           Type = dialog.Type
                       };
        }

        /// <summary>
        /// Keeps only the field's identity, type, length and its ReadOnly and Visible flags.
        /// </summary>
        public static DialogField ConvertToDialogField(this IDialogField field)
        {
            return new DialogField
                       {
                           DbName = field.DbName,
                           DisplayName = field.DisplayName,
                           FieldType = field.FieldType,
                           Length = field.Length,
                           ReadOnly = field.ReadOnly,
                           Visible = field.Visible
                       };
        }
    }
}
