/*
 * Holds one selected object: its upper-cased module name, its entity name, a selection date string
 * and an ObjectDetail of named ID values. The constructors without a date stamp the current local
 * time as "yyyy-MM-dd HH:mm:ss"; the overload with a date keeps it as given. GetKey gives the
 * upper-cased "MODULE.ENTITY" form that VisitorSelection uses as its table key.
 */
using draretra.data.objects;

namespace alrorio.session
{
	using System;
	using System.Linq;

	[Serializable()]
	public class VisitorSelectionObject
	{
		#region member variables section
		private string myApplicationModuleName = null;
		private string myDate = null;
		private string myEntityName = null;
		private string myLabel = null;
		
		private ObjectDetail myIdDetail = new ObjectDetail();
		#endregion

		#region constructors section
		public VisitorSelectionObject(string aApplicationModuleName, string aObjectName)
		{
			myApplicationModuleName = aApplicationModuleName.ToUpper();
			myEntityName = aObjectName;
			myDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
		}
		
		/// <summary>
		/// Each row needs at least two items, name then value; an empty table adds no IDs, and a
		/// null table throws from Count().
		/// </summary>
		public VisitorSelectionObject(string aApplicationModuleName, string aObjectName, string[][] aIdTable)
		{
			myApplicationModuleName = aApplicationModuleName.ToUpper();
			myEntityName = aObjectName;
			myDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
			var lIdx = 0;
			while (true)
			{
				if (lIdx >= aIdTable.Count())
				{
					break;
				}
				this.AddObjectID(aIdTable[lIdx][0], aIdTable[lIdx][1]);
				lIdx++;
			}
		}

		public VisitorSelectionObject(string aApplicationModuleName, string aObjectName, string aSelectionDate, string[][] aIdTable)
		{
			myApplicationModuleName = aApplicationModuleName.ToUpper();
			myDate = aSelectionDate;
			myEntityName = aObjectName;
			var lIdx = 0;
			while (true)
			{
				if (lIdx >= aIdTable.Count())
				{
					break;
				}
				this.AddObjectID(aIdTable[lIdx][0], aIdTable[lIdx][1]);
				lIdx++;
			}
		}
		#endregion
		
		#region properties
		public string ApplicationModuleName
		{
			get
			{
				return myApplicationModuleName;
			}
			// Stores the value as given, without the upper-casing that the constructors apply.
			set
			{
				myApplicationModuleName = value;
			}
		}
	
		public string Date
		{
			get
			{
				return myDate;
			}
			set
			{
				myDate = value;
			}
		}
	
		public string EntityName
		{
			get
			{
				return myEntityName;
			}
			set
			{
				myEntityName = value;
			}
		}
	
		public string Label 
		{
			get { return myLabel; }
			set { myLabel = value; }
		}
		
		public ObjectDetail IdDetail
		{
			get
			{
				return myIdDetail;
			}
			set
			{
				myIdDetail = value;
			}
		}
		#endregion
		
		#region member functions
		/// <summary>
		/// Every ID is added with the script value kind, the form that Save reads back with
		/// GetStringValue.
		/// </summary>
		public void AddObjectID(string aName, string aValue)
		{
			myIdDetail.AddAttribute(aName, aValue, ObjectAttributeValueType.KindScript);
		}

		/// <summary>
		/// Upper-cases the whole key, so module "SALES" and entity "Order" give "SALES.ORDER".
		/// </summary>
		public string GetKey()
		{
			return (myApplicationModuleName + "." + myEntityName).ToUpper();
		}

		public string GetIdValue(string aName)
		{
			return myIdDetail.GetAttributeStringValue(aName);
		}
		#endregion
	}
}
