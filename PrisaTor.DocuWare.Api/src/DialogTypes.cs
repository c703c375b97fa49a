using System;
using System.Runtime.Serialization;

namespace PrisaTor.DocuWare.Api
{
	/// <summary>
	/// The Enum used to determine which type of request to use.
	/// </summary>
	[DataContract()]
	public enum DialogTypes
	{
		/// <summary>
		/// 0
		/// </summary>
		[EnumMember()]
		Unknown,

		/// <summary>
		/// 1
		/// </summary>
		[EnumMember()]
		Search,

		/// <summary>
		/// 2
		/// </summary>
		[EnumMember()]
		Store,

		/// <summary>
		/// 3
		/// </summary>
		[EnumMember()]
		ResultList,

		/// <summary>
		/// 4
		/// </summary>
		[EnumMember()]
		ResultTree,

		/// <summary>
		/// 5
		/// </summary>
		[EnumMember()]
		InfoDialog,

		/// <summary>
		/// 6
		/// </summary>
		[EnumMember()] 
		TaskList
	}
}
