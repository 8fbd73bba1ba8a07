// Stand-in for the maker's central servers (not the real services): the operations of
// ENT_CentralInformationService, answered from data/enterprise.xml. Sign-in is a plain stand-in:
// OpenSession checks no password and hands out a token that no operation checks.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using draretra.system.tracking;

namespace CentralServices
{
    /// <summary>
    /// Enterprise information: news, documents, events, internal messages, business actions and
    /// the price list of the stand-alone software.
    /// </summary>
    public class EntInformationService
    {
        #region Fields
        private readonly string myDataFilePath;
        #endregion

        #region Constructors
        /// <summary>Creates the service on a data folder.</summary>
        public EntInformationService(string aDataFolderPath)
        {
            myDataFilePath = Path.Combine(aDataFolderPath, "enterprise.xml");
        }
        #endregion

        #region Properties
        /// <summary>Gets the operations by name.</summary>
        public Dictionary<string, Func<XElement, (TaskLog, string)>> Operations
        {
            get
            {
                return new Dictionary<string, Func<XElement, (TaskLog, string)>>
                {
                    ["OpenSession"] = OpenSession,
                    ["GetNews"] = o => GetPublished(o, "NEWS", "PUBLICATIONDATE", "someLanguages", "someNewsGroups"),
                    ["GetDocuments"] = o => GetPublished(o, "DOCUMENT", "PUBLICATIONDATE", "someLanguageCodes", "someResourceGroups"),
                    ["GetEvents"] = o => GetPublished(o, "EVENT", "STARTTIME", "someLanguageCodes", "someEventsGroups"),
                    ["GetUnreadInternalMessages"] = GetUnreadInternalMessages,
                    ["GetBusinessActions"] = GetBusinessActions,
                    ["GetProductPricing_StandAloneSoftware"] = GetProductPricing,
                };
            }
        }
        #endregion

        #region Operations
        // (aPlatformDomainId, aLogUserCompleteLogin, aLogUserPassword, aAliasUserId): a fresh token
        // for any login; the stand-in checks no password.
        private (TaskLog, string) OpenSession(XElement aOperation)
        {
            return (new TaskLog(), Guid.NewGuid().ToString("N"));
        }

        // (aPlatformDomainId, aLogUserCompleteLogin, aLogUserTokenValue, aLimitNumber, aVisibility,
        // languages, groups, someKeyWords): the rows of the domain (or of every domain), of that
        // visibility, language, group (the column named after the table + "GROUP") and key word,
        // newest first, at most aLimitNumber.
        private (TaskLog, string) GetPublished(XElement aOperation, string aTableName, string aDateColumnName, string aLanguagesName, string aGroupsName)
        {
            string lVisibility = Soap.Text(aOperation, "aVisibility") ?? "";
            List<string> lLanguages = Soap.Texts(aOperation, aLanguagesName);
            List<string> lGroups = Soap.Texts(aOperation, aGroupsName);
            List<string> lKeyWords = Soap.Texts(aOperation, "someKeyWords");
            IEnumerable<XElement> lRows = DomainRows(aOperation, aTableName).Where(r =>
                (lVisibility == "" || string.Equals(DataSetXml.Value(r, "VISIBILITY"), lVisibility, StringComparison.OrdinalIgnoreCase))
                && DataSetXml.Matches(DataSetXml.Value(r, "LANGUAGECODE"), lLanguages)
                && DataSetXml.Matches(DataSetXml.Value(r, aTableName + "GROUP"), lGroups)
                && HasKeyWord(r, lKeyWords));
            return (new TaskLog(), DataSetXml.Write(DataSetXml.Table(aTableName, DataSetXml.Newest(lRows, aDateColumnName, Soap.Number(aOperation, "aLimitNumber")))));
        }

        // (aPlatformDomainId, aLogUserCompleteLogin, aLogUserTokenValue, aLimitNumber): the unread
        // messages sent to the login, newest first.
        private (TaskLog, string) GetUnreadInternalMessages(XElement aOperation)
        {
            string lLogin = Soap.Text(aOperation, "aLogUserCompleteLogin") ?? "";
            IEnumerable<XElement> lRows = DomainRows(aOperation, "INTERNALMESSAGE").Where(r =>
                string.Equals(DataSetXml.Value(r, "TOPLATFORMUSER_LOGIN"), lLogin, StringComparison.OrdinalIgnoreCase)
                && !string.Equals(DataSetXml.Value(r, "ISREAD"), "True", StringComparison.OrdinalIgnoreCase));
            return (new TaskLog(), DataSetXml.Write(DataSetXml.Table("INTERNALMESSAGE", DataSetXml.Newest(lRows, "CREATIONDATE", Soap.Number(aOperation, "aLimitNumber")))));
        }

        // (aLogUserCompleteLogin, aLogUserTokenValue, aLimitNumber): the actions of the login,
        // newest first.
        private (TaskLog, string) GetBusinessActions(XElement aOperation)
        {
            string lLogin = Soap.Text(aOperation, "aLogUserCompleteLogin") ?? "";
            IEnumerable<XElement> lRows = DataSetXml.Rows(XElement.Load(myDataFilePath), "BUSINESSACTION").Where(r =>
                string.Equals(DataSetXml.Value(r, "PLATFORMUSER_LOGIN"), lLogin, StringComparison.OrdinalIgnoreCase));
            return (new TaskLog(), DataSetXml.Write(DataSetXml.Table("BUSINESSACTION", DataSetXml.Newest(lRows, "CREATIONDATE", Soap.Number(aOperation, "aLimitNumber")))));
        }

        // (aPlatformDomainId, aLogUserCompleteLogin, aLogUserTokenValue, aLimitNumber, aCurrencyCode,
        // someKeyWords): the prices in that currency of the matching products; nothing is charged.
        private (TaskLog, string) GetProductPricing(XElement aOperation)
        {
            string lCurrencyCode = Soap.Text(aOperation, "aCurrencyCode") ?? "";
            List<string> lKeyWords = Soap.Texts(aOperation, "someKeyWords");
            IEnumerable<XElement> lRows = DomainRows(aOperation, "PRODUCTPRICING").Where(r =>
                (lCurrencyCode == "" || string.Equals(DataSetXml.Value(r, "CURRENCYCODE"), lCurrencyCode, StringComparison.OrdinalIgnoreCase))
                && HasKeyWord(r, lKeyWords));
            long lLimit = Soap.Number(aOperation, "aLimitNumber");
            return (new TaskLog(), DataSetXml.Write(DataSetXml.Table("PRODUCTPRICING", lLimit > 0 ? lRows.Take((int)lLimit) : lRows)));
        }
        #endregion

        #region Private methods
        // The rows of a table for the requested domain; a row without a domain is for every domain.
        private IEnumerable<XElement> DomainRows(XElement aOperation, string aTableName)
        {
            string lDomainId = Soap.Number(aOperation, "aPlatformDomainId").ToString();
            return DataSetXml.Rows(XElement.Load(myDataFilePath), aTableName).Where(r =>
                DataSetXml.Value(r, "PLATFORMDOMAIN_ID") == "" || DataSetXml.Value(r, "PLATFORMDOMAIN_ID") == lDomainId);
        }

        // Any of the requested key words is one of the row's KEYWORDS (separated by commas).
        private static bool HasKeyWord(XElement aRow, List<string> someKeyWords)
        {
            return someKeyWords.Count == 0 || DataSetXml.Value(aRow, "KEYWORDS").Split(',').Any(k => someKeyWords.Contains(k.Trim(), StringComparer.OrdinalIgnoreCase));
        }
        #endregion
    }
}
