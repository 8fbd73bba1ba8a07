using System.Collections;
using alrorio.business.objects;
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

            Assert.True(new BusinessCondition("open", new DataExpression("#STATUS#")).Evaluate(lInterpreter, lVariables));
            Assert.False(new BusinessCondition("closed", new DataExpression("#STATUS#")).Evaluate(lInterpreter, lVariables));
            Assert.False(new BusinessCondition("open", null).Evaluate(lInterpreter, lVariables));
        }
    }
}
