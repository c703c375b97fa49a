/*
 * Wraps a DocuWare dialog field and exposes its visibility, read-only, select-list-only and length
 * settings, its name and its type through IDialogField. Each getter checks for a null wrapped
 * field and then returns false, 0, an empty string or FieldType.Unknown.
 */
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata;
using PrisaTor.DocuWare.Api.REST.Converters;
using DocW = DocuWare.Platform.ServerClient;

namespace PrisaTor.DocuWare.Api.REST.Organizations.FileCabinets.Metadata
{
	internal class dialogfield:Logging.TraceLogger, IDialogField
	{
		private DocW.DialogField dwfield;
		private IRestConnected Agent;

		public dialogfield(DocW.DialogField field, IRestConnected agent)
		{
			this.dwfield = field;
			Agent = agent;
		}

		public bool Visible
		{
			get
			{
				return this.dwfield == null ? false : this.dwfield.Visible;
			}
		}

		public bool ReadOnly
		{
			get
			{
				return this.dwfield == null ? false : this.dwfield.ReadOnly;
			}
		}

		public bool IsSelectListOnly
		{
			get
			{
				return this.dwfield == null ? false : this.dwfield.SelectListOnly;
			}
		}

		public int Length
		{
			get
			{
				return this.dwfield == null ? 0 : this.dwfield.Length;
			}
		}

		/// <summary>
		/// The new index field takes this wrapper's name and type and starts with a null value,
		/// because the indexfield constructor sets IsNull.
		/// </summary>
		public IIndexField ConvertToIndexField()
		{
			return new indexfield(this);
		}

		/// <summary>
		/// The display name comes from the dialog label, not from a cabinet display name.
		/// </summary>
		public string DisplayName
		{
			get
			{
				return this.dwfield == null ? "" : this.dwfield.DlgLabel;
			}
		}

		public string DbName
		{
			get
			{
				return this.dwfield == null ? "" : this.dwfield.DBFieldName;
			}
		}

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

		public override string ToString()
		{
			if (dwfield == null)
			{
				return "[nil:IDialogField]";
			}
			return this.dwfield.DlgLabel;
		}
	}
}
