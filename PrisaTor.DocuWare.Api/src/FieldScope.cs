using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace PrisaTor.DocuWare.Api
{
	/// <summary>
	/// The numbers are part of the data contract; changing them changes what stored values mean.
	/// </summary>
	[DataContract()]
  public enum FieldScope
  {
		[EnumMember()]
		User = 0,
		[EnumMember()]
		System = 1,

		// Other names of a cabinet's own (user) fields.
		[XmlIgnore] Local = User,
		[XmlIgnore] Cabinet = User
  }
}
