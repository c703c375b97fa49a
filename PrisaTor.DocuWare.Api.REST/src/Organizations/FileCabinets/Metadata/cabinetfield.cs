/*
 * Wraps a DocuWare file cabinet field and answers each ICabinetField property from it. A null
 * wrapped field is tolerated: getters then return 0, false, an empty string, FieldScope.System or
 * FieldType.Unknown instead of throwing. ConvertToIndexField passes this wrapper to indexfield,
 * which copies the display name, database name and type and starts with a null value.
 */
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata;
using PrisaTor.DocuWare.Api.REST.Converters;
using DocW = DocuWare.Platform.ServerClient;
using System;

namespace PrisaTor.DocuWare.Api.REST.Organizations.FileCabinets.Metadata
{
	internal class cabinetfield: Logging.TraceLogger, ICabinetField
	{
		private DocW.FileCabinetField dwfield;
		private IRestConnected Agent;

		public cabinetfield(DocW.FileCabinetField field, IRestConnected agent)
		{
			this.dwfield = field;
			Agent = agent;
		}

		public int Length
		{
			get
			{
				return this.dwfield == null ? 0 : this.dwfield.Length;
			}
		}

		public bool DropLeadingBlanks
		{
			get
			{
				return this.dwfield == null ? false : this.dwfield.DropLeadingBlanks;
			}
		}

		public bool DropLeadingZero
		{
			get
			{
				return this.dwfield == null ? false : this.dwfield.DropLeadingZero;
			}
		}

		public string FieldInfoText
		{
			get
			{
				return this.dwfield == null ? "" : this.dwfield.FieldInfoText;
			}
		}

		public string FixedEntry
		{
			get
			{
				return this.dwfield == null ? "" : this.dwfield.FixedEntry;
			}
		}

		public int Precision
		{
			get
			{
				return this.dwfield == null ? 0 : this.dwfield.Precision;
			}
		}

		/// <summary>
		/// Only the DocuWare System scope maps to System, and every other scope becomes Local. A
		/// missing field also counts as System.
		/// </summary>
		public FieldScope Scope
		{
			get
			{
				if (dwfield != null)
				{
					if (dwfield.Scope == DocW.FileCabinetFieldScope.System)
					{
						return FieldScope.System;
					}
					return FieldScope.Local;
				}
				return FieldScope.System;
			}
		}

		public bool NotEmpty
		{
			get
			{
				return this.dwfield == null ? false : this.dwfield.NotEmpty;
			}
		}

		/// <summary>
		/// The Obsolete attribute is set with error true, so any reference to this property fails
		/// to compile. The getter itself always returns false.
		/// </summary>
		[Obsolete("DocuWare has once again removed a property or methods without deprecating them!!!", error: true)]
		public bool SelectListOnly
		{
			get
			{
				return false;
			}
		}

		public bool UseAsDocumentName
		{
			get
			{
				return this.dwfield == null ? false : this.dwfield.UsedAsDocumentName;
			}
		}

		public IIndexField ConvertToIndexField()
		{
			return new indexfield(this);
		}

		public string DisplayName
		{
			get
			{
				return this.dwfield == null ? "" : this.dwfield.DisplayName;
			}
		}

		public string DbName
		{
			get
			{
				return this.dwfield == null ? "" : this.dwfield.DBFieldName;
			}
		}

		/// <summary>
		/// EnumConverter receives the field's precision along with its DocuWare type, so both feed
		/// into the resulting FieldType.
		/// </summary>
		public FieldType FieldType
		{
			get
			{
				if (dwfield != null)
				{
					return EnumConverter.GetFieldTypeForDWFieldType(dwfield.DWFieldType, dwfield.Precision);
				}
				return FieldType.Unknown;
			}
		}

		/// <summary>
		/// A fixed placeholder is returned when no field is wrapped, so ToString does not
		/// dereference null.
		/// </summary>
		public override string ToString()
		{
			if (dwfield == null)
			{
				return "[nil:ICabinetField]";
			}
			return dwfield.DisplayName;
		}
	}
}
