/*
 * Enumerates the access rights as a data contract with fixed numbers 0 to 22, grouped by prefix
 * into administration, general and annotation rights.
 */
using System.Runtime.Serialization;

namespace PrisaTor.DocuWare.Api
{
	/// <summary>
	/// The rights available to perform actions.
	/// </summary>
	[DataContract()]
	public enum Right
	{
		/// <summary>
		/// The values are explicit, so each name keeps its serialized number whatever the member
		/// order. They run from 0 to 22 with no gaps.
		/// </summary>
		[EnumMember()]
		Admin_Owner = 0,
		[EnumMember()]
		Admin_ModifyRight = 1,
		[EnumMember()]
		Admin_Operator = 2,
		[EnumMember()]
		Admin_EditDialogs = 3,
		[EnumMember()]
		Admin_MigrationAdministration = 4,
		[EnumMember()]
		General_Store = 5,
		[EnumMember()]
		General_Append = 6,
		[EnumMember()]
		General_Search = 7,
		[EnumMember()]
		General_Edit = 8,
		[EnumMember()]
		General_DisplayDocument = 9,
		[EnumMember()]
		General_EditDocuments = 10,
		[EnumMember()]
		General_DeleteDocuments = 11,
		[EnumMember()]
		General_Export = 12,
		[EnumMember()]
		General_AppendToReadOnly = 13,
		[EnumMember()]
		General_ChangeToReadOnly = 14,
		[EnumMember()]
		General_Checkout = 15,
		[EnumMember()]
		General_AddEntries = 16,
		[EnumMember()]
		Annotation_New = 17,
		[EnumMember()]
		Annotation_Delete = 18,
		[EnumMember()]
		Annotation_All = 19,
		[EnumMember()]
		Annotation_Hide = 20,
		[EnumMember()]
		Annotation_Stamp_New = 21,
		[EnumMember()]
		Annotation_Stamp_Hide = 22
	}
}
