using System.Runtime.Serialization;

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
		Desc = 2
	}
}
