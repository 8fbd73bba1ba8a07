/*
 * Tests business objects in two ways. BusinessCondition is evaluated through a ScriptInterpreter
 * against a variable table. BusinessCase and BusinessQueryCondition are written to XML and read
 * back with XmlSerializer, and their scripts must match.
 */
using System.Collections;
using System.IO;
using System.Xml.Serialization;
using alrorio.business.objects;
using draretra.data.database;
using draretra.system.script;
using Xunit;

namespace alrorio.Tests
{
    public class BusinessObjectTests
    {
        [Fact]
        public void BusinessConditionComparesTheExpressionValueWithItsTrueValue()
        {
            Hashtable lVariables = new Hashtable { { "STATUS", "Open" } };
            ScriptInterpreter lInterpreter = new ScriptInterpreter(null, null);

            // #STATUS# yields "Open" from lVariables, and "open" still matches, so the comparison
            // ignores case. A null expression gives false.
            Assert.True(new BusinessCondition("open", new DataExpression("#STATUS#")).Evaluate(lInterpreter, lVariables));
            Assert.False(new BusinessCondition("closed", new DataExpression("#STATUS#")).Evaluate(lInterpreter, lVariables));
            Assert.False(new BusinessCondition("open", null).Evaluate(lInterpreter, lVariables));
        }

        [Fact]
        public void BusinessCaseAndQueryConditionAreWrittenAndReadBackAsXml()
        {
            BusinessCase lCase = RoundTrip(new BusinessCase { BusinessCondition = new BusinessCondition("open", new DataExpression("#STATUS#")) });
            Assert.Equal("#STATUS#", lCase.BusinessCondition.Expression.Script);

            BusinessQueryCondition lCondition = RoundTrip(new BusinessQueryCondition(new DataExpression("'1'"), new DbDataQueryAdvanced { DataTable = "CLIENTS", HavingClause = new DataExpression("#N#") }));
            Assert.Equal("'1'", lCondition.Expression.Script);
            Assert.Equal("#N#", lCondition.Query.HavingClause.Script);
        }

        /// <summary>
        /// Serializes to a string and reads the result back with the same serializer. Anything the
        /// serializer does not write comes back with its default value.
        /// </summary>
        private static T RoundTrip<T>(T aObject)
        {
            XmlSerializer lSerializer = new XmlSerializer(typeof(T));
            StringWriter lWriter = new StringWriter();
            lSerializer.Serialize(lWriter, aObject);
            return (T)lSerializer.Deserialize(new StringReader(lWriter.ToString()));
        }
    }
}
