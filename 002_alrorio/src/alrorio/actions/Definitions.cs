namespace alrorio.actions {
	using System;
	using System.Xml.Serialization;

	using alrorio;

	/// <summary>
	/// Enumerates all kinds of actions.
	/// </summary>
	[Serializable()]
	public enum ActionKind { None, Create, Search, View, Edit,
		/// <summary>
		/// Members take implicit values from 0 in declared order, so inserting or reordering shifts
		/// every later value and breaks any stored or serialized numbers.
		/// </summary>
		FullEdit, Delete, Duplicate, Import, Export, Custom }

	/// <summary>
	/// Enumerates the different actions modes.
	/// </summary>
	public enum ActionMode { Normal, Insertion, Edition }

	/// <summary>
	/// Enumerates the groups of actions.
	/// </summary>
	public enum ActionGroup { None, Adding, Modifying, Deleting, Exporting, Searching, Navigation, Custom }

	/// <summary>
	/// Enumerates the kinds of navigation actions.
	/// </summary>
	public enum NavigationActionKind {
		/// <summary>
		/// All is 0 and Custom comes last; new kinds belong before Custom only if no stored numeric
		/// values depend on it.
		/// </summary>
		All, LogAs, QuickSearch, BasicSearch, AdvancedSearch, Add, Duplicate, Properties, Refresh, Edit,
		Delete, Export, Import, Print, Back, Insert, InsertCancel, Save, SaveCancel, Custom
	}

}
