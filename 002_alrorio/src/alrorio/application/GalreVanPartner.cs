namespace alrorio.application {
	using System.Xml.Serialization;

	/// <summary>
	/// GalreVan is the default value 0; keep existing members in place and append new partners at
	/// the end.
	/// </summary>
	public enum GalreVanPartner {
		GalreVan,
		AldaFen,
		QuabeFen,
		DalraTec,
		IxleTec
	}

}
