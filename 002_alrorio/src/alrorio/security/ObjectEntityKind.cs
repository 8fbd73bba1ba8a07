/*
 * Names three entity kinds; None is member zero and the default.
 */
namespace alrorio.security {
	using System.Xml.Serialization;

	using alrorio;

	public enum ObjectEntityKind { None, Section, Class }

}
