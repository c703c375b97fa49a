/*
 * Lists the field data types as a data contract enum with fixed numbers 0 to 15, so each stored
 * value keeps its number. The names after Database are aliases that share those numbers and carry
 * no EnumMember, so ToString on such a value may return any of its names.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace PrisaTor.DocuWare.Api
{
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
		Table = 7,
		[EnumMember()]
		Unknown = 8,
		[EnumMember()]
		Double = 9,
		[EnumMember()]
		DecimalWithRange = 10,
		[EnumMember()]
		Time = 11,
		[EnumMember()]
		Checkbox = 12,
		[EnumMember()]
		FullText = 13,
		[EnumMember()]
		String = 14,
		[EnumMember()]
		Database = 15,

		// Other spellings of the same types, used by the REST layer and the task library.
		[XmlIgnore] DATE = Date,
		[XmlIgnore] DATETIME = DateTime,
		[XmlIgnore] KEYWORDS = Keyword,
		/// <summary>
		/// Keywords, KEYWORDS and Keyword are all the value 2, so either spelling parses to the
		/// same field type.
		/// </summary>
		[XmlIgnore] Keywords = Keyword,
		[XmlIgnore] MEMO = Memo,
		[XmlIgnore] NUMERIC = Numeric,
		[XmlIgnore] DECIMAL = Decimal,
		[XmlIgnore] TEXT = Text,
		[XmlIgnore] TABLE = Table
  }
}
