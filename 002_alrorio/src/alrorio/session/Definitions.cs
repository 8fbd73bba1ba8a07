/*
 * Declares four session enums; only UserContactKind sets its own XML type name and namespace.
 */
namespace alrorio.session {
	using System.Xml;
	using System.Xml.Serialization;

	public enum PageKind {Standard, Default, Main, Login, Home}

	/// <summary>
	/// XmlSerializer emits this enum under that name and namespace.
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute("UserContactKind", Namespace="http://www.w3.org/2001/galdevio.xsd")]
	public enum UserContactKind { Domain, Contact, User, UserWorkgroup, Custom }

	public enum UserDomainKind { None, Internal, Customer, Both }

	public enum UserKind {None, Standard, Ghost, Super}

}
