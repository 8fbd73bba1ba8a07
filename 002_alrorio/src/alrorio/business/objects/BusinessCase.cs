using System;
using System.Xml.Serialization;
using draretra.data.database;
using draretra.data.@global;
using draretra.system.script;

namespace alrorio.business.objects
{
    #region BusinessCase

    /// <summary>
    /// BusinessCase class wraps a code and a group that identifiy a business case.
    /// BusinessCase can be a node of a BusinessObjectGroup instance.
    /// </summary>
    [XmlRoot(ElementName = "businessCase", IsNullable = false, Namespace = "http://www.w3.org/2001/galdevio.xsd")]
    [XmlType("BusinessCase", Namespace = "http://www.w3.org/2001/galdevio.xsd")]

    public class BusinessCase
    {        

        #region Declarations

        // The title of  this BusinessCase
        private GlobalObjectAttribute myTitle;

        // The description of this BusinessCase
        private GlobalObjectAttribute myDescription;


        #endregion

        #region Constructors

        /// <summary>
        /// default constructor
        /// </summary>
        public BusinessCase()
        {
        }

        #endregion

        #region Public Attributes
        // The name of this BusinessCase
        private string myName = DateTime.Now.Ticks.ToString();
        /// <summary>
        /// Every new instance defaults to the current tick count as its name, so cases created
        /// within the same tick share a name. XmlSerializer overwrites the default only when the
        /// name attribute is present.
        /// </summary>
        [XmlAttribute("name")]
        public string Name
        {
            get { return myName; }
            set { myName = value; }
        }
        /// <summary>
        /// title property
        /// </summary>
        [XmlElement("title")]
        public GlobalObjectAttribute Title
        {
            get { return myTitle; }
            set { myTitle = value; }
        }

        /// <summary>
        /// description property
        /// </summary>
        [XmlElement("description")]
        public GlobalObjectAttribute Description
        {
            get { return myDescription; }
            set { myDescription = value; }
        }



        /// <summary>
        /// BusinessCondition that define the rights access of the BusinessCase
        /// </summary>
        private BusinessCondition myBusinessCondition = new BusinessCondition();
        /// <summary>
        /// Starts as an empty condition rather than null, so a missing businessCondition element
        /// leaves this default in place.
        /// </summary>
        [XmlElement("businessCondition")]
        public BusinessCondition BusinessCondition
        {
            get { return myBusinessCondition; }
            set { myBusinessCondition = value; }
        }
        #endregion

    }

    #endregion

	/// <summary>
	/// Summary description for BusinessCondition.
	/// </summary>
	[XmlRoot(ElementName = "businessConditon", IsNullable = false, Namespace = "http://www.w3.org/2001/galdevio.xsd")]
    [XmlType("BusinessConditon", Namespace = "http://www.w3.org/2001/galdevio.xsd")]

    public class BusinessCondition
	{
        #region Declarations


        // Dynamic expression in this BusinessCondition
        private DataExpression myExpression;

        // True value for yhe expression
        private string myTrueValue ="";


        #endregion

        #region Constructors

        /// <summary>
        /// TrueValue starts empty and Expression null, so Evaluate returns false until an
        /// expression is set.
        /// </summary>
        public BusinessCondition()
		{
		}
        /// <summary>
        /// define a BusinessCondition
        /// </summary>
        /// <param name="aTrueValue">the true value of the DataExpression that define the BusinessCondition</param>
        /// <param name="aExpression">the DataExpression to interprets</param>
        public BusinessCondition(string aTrueValue, DataExpression aExpression)
        {
            myTrueValue = aTrueValue;
            myExpression = aExpression;

        }
        #endregion

        #region Public Attributes

        /// <summary>
        /// true value of the condition property
        /// </summary>
        [XmlAttribute("trueValue")]
        public string TrueValue
		{
			get { return myTrueValue; }
			set { myTrueValue = value;}
		}

		/// <summary>
		/// expression property
		/// </summary>
        [XmlElement("expression")]

        public DataExpression Expression
		{
            get { return myExpression; }
            set { myExpression = value; }
		}

        #endregion

        #region Public Methods

        /// <summary>
        /// evaluate the myExpression
        /// </summary>
        /// <param name="aScriptInterpreter">the sciptInterpreter</param>
        /// <param name="someInterpretationVariables">the interpratetion data</param>        
        /// <returns></returns>
        public bool Evaluate(ScriptInterpreter aScriptInterpreter, System.Collections.Hashtable someInterpretationVariables)
        {
            // A condition without an expression is always false.
            if (myExpression == null)
                return false;

            // The comparison ignores case and surrounding spaces, so a value of " yes " matches a
            // TrueValue of "YES". Both GetValue's result and TrueValue must be non-null, or this
            // throws. A whitespace-only result matches the default empty TrueValue.
            return (myExpression.GetValue(DataExpressionKind.OrderedList, aScriptInterpreter, someInterpretationVariables).ToUpper().Trim() == myTrueValue.ToUpper().Trim());

        }
        #endregion

    }

    #region BusinessObjectCode
    /// <summary>
    /// BusinessObjectCode class wraps a code that identifiy a BusinessObject.
    /// </summary>
    [XmlRoot(ElementName = "businessObjectCode", IsNullable = false, Namespace = "http://www.w3.org/2001/galdevio.xsd")]
    [XmlType("BusinessObjectCode", Namespace = "http://www.w3.org/2001/galdevio.xsd")]

    public class BusinessObjectCode
    {
        // The code of this BusinessObject
        private string myCode;
        [XmlAttribute("code")]
        public string Code
        {
            get { return myCode; }
            set { myCode = value; }
        }

        // The title of  this BusinessObject
        private GlobalObjectAttribute myTitle;
        /// <summary>
        /// DesignerSerializationVisibility.Content makes the designer serialize the members of
        /// Title rather than the reference itself; the same applies to the other Title and
        /// Description properties marked this way.
        /// </summary>
        [XmlElement("title")]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public virtual GlobalObjectAttribute Title
        {
            get { return myTitle; }
            set { myTitle = value; }
        }

    }
    #endregion
    #region BusinessObjectGroup

    /// <summary>
    /// BusinessObjectGroup class wraps a name a title and a description that identify  a BusinessObjectGroup.
    /// the title and the description of the groupe  are localizables
    /// </summary>
    [XmlRoot(ElementName = "businessObjectGroup", IsNullable = false, Namespace = "http://www.w3.org/2001/galdevio.xsd")]
    [XmlType("BusinessObjectGroup", Namespace = "http://www.w3.org/2001/galdevio.xsd")]

    public class BusinessObjectGroup
    {



        // The name of this BusinessObject
        private string myName;
        [XmlAttribute("name")]
        public string Name
        {
            get { return myName; }
            set { myName = value; }
        }

        // The title of  this BusinessObject
        private GlobalObjectAttribute myTitle;
        [XmlElement("title")]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public virtual GlobalObjectAttribute Title
        {
            get { return myTitle; }
            set { myTitle = value; }
        }

        // The description of this BusinessObject
        private GlobalObjectAttribute myDescription;
        [XmlElement("description")]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public virtual GlobalObjectAttribute Description
        {
            get { return myDescription; }
            set { myDescription = value; }
        }

    }

    #endregion

    #region BusinessQueryCondition
    /// <summary>
    /// Unlike the other types in this file, the XML root and type names start with a capital
    /// letter. Documents must use that casing to match.
    /// </summary>
    [XmlRoot(ElementName = "BusinessQueryCondition", IsNullable = false, Namespace = "http://www.w3.org/2001/galdevio.xsd")]
    [XmlType("BusinessQueryCondition", Namespace = "http://www.w3.org/2001/galdevio.xsd")]

    public class BusinessQueryCondition
    {
        /// <summary>
        /// Query property to set
        /// </summary>
        private DbDataQueryAdvanced myDbDataQueryAdvanced;


        /// <summary>
        /// expression property
        /// </summary>
        private DataExpression myExpression;

        /// <summary>
        /// default constructor
        /// </summary>
        public BusinessQueryCondition()
        {
        }
        /// <summary>
        /// Neither argument is checked, so either property can be null.
        /// </summary>
        public BusinessQueryCondition(DataExpression aExpression, DbDataQueryAdvanced aDbDataQueryAdvanced)
        {
            myExpression = aExpression;
            myDbDataQueryAdvanced = aDbDataQueryAdvanced;

        }

        /// <summary>
        /// query property
        /// </summary>
        [XmlElement("query")]
        public DbDataQueryAdvanced Query
        {
            get { return myDbDataQueryAdvanced; }
            set { myDbDataQueryAdvanced = value; }
        }

        /// <summary>
        /// expression property
        /// </summary>
        [XmlElement("expression")]
        public DataExpression Expression
        {
            get { return myExpression; }
            set { myExpression = value; }
        }


    }

    #endregion

    /// <summary>
    /// DocumentResource class is materialized the display of web link in BusinessTaskDisplayWindow 
    /// from WDL application if is specifies in BusinessTask Rules 
    /// </summary>
    [Serializable]
    public class DocumentResource
    {
        /// <summary>
        /// DocumentResource constructor
        /// </summary>
        /// <param name="aDocumentType">the type of the document (e.q : pdf)</param>
        /// <param name="aName">name of the document</param>
        /// <param name="aDescription">the document description</param>
        /// <param name="aUrl">the URL of the resource</param>
        /// <param name="aThumbImageUrl">the thumbImageURL of the resource</param>
        public DocumentResource(string aDocumentType, string aName,string aDescription,string aUrl, string aThumbImageUrl)
        {
            // DocumentGroup receives the document type argument; there is no separate type
            // property. With no parameterless constructor XmlSerializer cannot create this class,
            // so [Serializable] covers runtime serialization only.
            myDocumentGroup = aDocumentType;
            myName = aName;
            // A description shorter than 20 characters is kept as is; a longer one becomes its
            // first 20 characters plus the rs.af(32369) suffix. For example, 25 characters give 20
            // plus the suffix, and exactly 20 characters keep all their text but still get the
            // suffix. A null description throws.
            myDescription =( aDescription.Length <20)?aDescription:aDescription.Substring(0,20)+rs.af(32369);
            myUrl = aUrl;
            myThumbImageUrl = aThumbImageUrl;
        }
        
        /// <summary>
        /// No constructor argument sets Date, so it stays null until it is assigned.
        /// </summary>
        private string myDate;
        [System.ComponentModel.Localizable(true)]
        public string Date
        {
            get { return myDate; }
            set { myDate = value; }
        }
        private string myDocumentGroup = "";
        [System.ComponentModel.Localizable(true)]
        public string DocumentGroup
        {
            get { return myDocumentGroup; }
            set { myDocumentGroup = value; }
        }


        private string myName;
        [System.ComponentModel.Localizable(true)]

        public string Name

        {
            get { return myName; }
            set { myName = value; }
        }        

        private string myDescription = "";
        /// <summary>
        /// Description Property
        /// </summary>
        public string Description
        {
            get { return myDescription; }
            set { myDescription = value; }
        }

        private string myUrl;
        /// <summary>
        /// Url Property
        /// </summary>
        public string Url
        {
            get { return myUrl; }
            set { myUrl = value; }
        }

        private string myThumbImageUrl;
        /// <summary>
        /// ThumbImageUrl Property
        /// </summary>
        public string ThumbImageUrl
        {
            get { return myThumbImageUrl; }
            set { myThumbImageUrl = value; }
        }
        

    }

    /// <summary>
    /// InternalMessage class is materialized internal message used in WDL
    /// </summary>
    [Serializable]
    public class InternalMessage
    {
        /// <summary>
        /// InternalMessage constructor
        /// </summary>
        /// <param name="aId">the id of the message</param>
        /// <param name="aTitle">title of the message</param>
        /// <param name="aBody">the message body</param>
        /// <param name="aLinkUrl">the URL of the message link</param>
        public InternalMessage(string aId, string aTitle, string aBody, string aLinkUrl)
        {
            myId =aId;
            myTitle = aTitle;
            // The same 20-character rule as in DocumentResource applies: a 19-character body is
            // kept, and one of 20 or more is cut to 20 plus the suffix. A null body throws.
            myBody =( aBody.Length <20)?aBody:aBody.Substring(0,20)+rs.af(32369);
            myLinkUrl = aLinkUrl;
        }
        
        private string myId;
        [System.ComponentModel.Localizable(true)]

        public string Id

        {
            get { return myId; }
            set { myId = value; }
        }        
  
        /// <summary>
        /// Date is never set by the constructor and stays null until assigned.
        /// </summary>
        private string myDate;
        [System.ComponentModel.Localizable(true)]
        public string Date
        {
            get { return myDate; }
            set { myDate = value; }
        }      

        private string myTitle;
        [System.ComponentModel.Localizable(true)]

        public string Title

        {
            get { return myTitle; }
            set { myTitle = value; }
        }        

        private string myBody;
        /// <summary>
        /// Body Property
        /// </summary>
        public string Body
        {
            get { return myBody; }
            set { myBody = value; }
        }

        private string myLinkUrl;
        /// <summary>
        /// LinkUrl Property
        /// </summary>
        public string LinkUrl
        {
            get { return myLinkUrl; }
            set { myLinkUrl = value; }
        }
    }


    /// <summary>
    /// News class is materialized News  used in WDL
    /// </summary>
    [Serializable]
    public class News
    {
        /// <summary>
        /// News constructor
        /// </summary>
        /// <param name="aId">the id of the news</param>
        /// <param name="aTitle">title of the news</param>
        /// <param name="aDescription">the news description</param>
        /// <param name="aLinkUrl">the URL of the news link</param>
        public News(string aId, string aTitle, string aDescription, string aLinkUrl)
        {
            myId = aId;
            myTitle = aTitle;
            // The same 20-character cut as in DocumentResource applies, and a null description
            // throws.
            myDescription =( aDescription.Length <20)?aDescription:aDescription.Substring(0,20)+rs.af(32369);
            myLinkUrl = aLinkUrl;
        }
        
        private string myId;
        [System.ComponentModel.Localizable(true)]

        public string Id

        {
            get { return myId; }
            set { myId = value; }
        }        
  
        /// <summary>
        /// Date is left null by the constructor.
        /// </summary>
        private string myDate;
        [System.ComponentModel.Localizable(true)]
        public string Date
        {
            get { return myDate; }
            set { myDate = value; }
        }      

        private string myTitle;
        [System.ComponentModel.Localizable(true)]

        public string Title

        {
            get { return myTitle; }
            set { myTitle = value; }
        }        

        private string myDescription;
        /// <summary>
        /// Description Property
        /// </summary>
        public string Description
        {
            get { return myDescription; }
            set { myDescription = value; }
        }

        private string myLinkUrl;
        /// <summary>
        /// LinkUrl Property
        /// </summary>
        public string LinkUrl
        {
            get { return myLinkUrl; }
            set { myLinkUrl = value; }
        }
    }

}
