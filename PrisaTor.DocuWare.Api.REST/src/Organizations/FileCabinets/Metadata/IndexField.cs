using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata;
using PrisaTor.DocuWare.Api.REST.Converters;
using DocW = DocuWare.Platform.ServerClient;
using System;

namespace PrisaTor.DocuWare.Api.REST.Organizations.FileCabinets.Metadata
{
	/// <summary>
	/// Holds an index value together with the field's names and type.
	/// </summary>
	internal class indexfield: IIndexField
	{
		public indexfield(IField field)
		{
			// Fails fast, because every property is copied from the field.
			if (null == field)
			{
				throw new ArgumentNullException();
			}
			this.DisplayName = field.DisplayName;
			this.DbName = field.DbName;
			this.FieldType = field.FieldType;
			this.IsNull = true;
		}

		public indexfield(DocW.DocumentIndexField field)
		{
			this.DisplayName = field.FieldLabel;
			this.DbName = field.FieldName;
			// Precision is passed as 0 here, so the decimal type cannot be refined from this
			// source.
			this.FieldType = EnumConverter.GetFieldTypeForDWItemChoiceType(field.ItemElementName, 0);
			this.Value = field.Item;
		}
		/// <summary>
		/// Returns or sets the value of this field.
		/// </summary>
		public object Value
		{
			get;
			set;
		}

		/// <summary>
		/// Returns or sets a value that determines whether or not the current field is set to null.
		/// </summary>
		public bool IsNull
		{
			// A whitespace-only value counts as null, so a value of "  " reports IsNull true while
			// Value still holds the spaces.
			get
			{
				return this.Value == null || String.IsNullOrWhiteSpace(this.Value.ToString());
			}
			set
			{
				// Setting false does nothing. To clear the null state, assign a non-blank Value.
				if (value == true)
				{
					Value = null;
				}
			}
		}

		/// <summary>
		/// Returns the name of this field to be displayed to end users.
		/// </summary>
		public string DisplayName { get; private set; }
		/// <summary>
		/// Returns the actual name of the field within the database.
		/// </summary>
		public string DbName { get; private set; }
		/// <summary>
		/// Returns the type of this field.
		/// </summary>
		public FieldType FieldType { get; private set; }
	}
}
