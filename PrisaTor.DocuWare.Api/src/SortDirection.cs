using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace PrisaTor.DocuWare.Api
{
	/// <summary>
	/// The direction to sort on.
	/// </summary>
	[DataContract()]
	public enum SortDirection
	{
		/// <summary>
		/// Default is zero, so an unset direction serializes as Default.
		/// </summary>
		[EnumMember()]
		Default = 0,
		[EnumMember()]
		Asc = 1,
		[EnumMember()]
		Desc = 2,

		// Other names of the same directions.
		[XmlIgnore] None = Default,
		[XmlIgnore] Ascending = Asc,
		[XmlIgnore] Descending = Desc
	}
}
