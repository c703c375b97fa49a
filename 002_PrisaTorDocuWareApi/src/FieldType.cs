using System;
using System.Runtime.Serialization;

namespace PrisaTor.DocuWare.Api
{
  /// <summary>
  /// Numeric values are serialized; insert new members only at the end.
  /// </summary>
  [DataContract()]
  public enum FieldType
  {
		[EnumMember()]
		Date = 0,
		[EnumMember()]
		DateTime = 1,
		[EnumMember()]
		Keyword = 2,
		[EnumMember()]
		Memo = 3,
		[EnumMember()]
		Numeric = 4,
		[EnumMember()]
		Decimal = 5,
		[EnumMember()]
		Text = 6,
		[EnumMember()]
		Table = 7
  }
}
