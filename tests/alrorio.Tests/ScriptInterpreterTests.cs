/*
 * Exercises data-expression evaluation and the script interpreter. It covers quoted literals,
 * #name# references resolved from a hashtable, and plain text passed through untouched. It also
 * covers column references whose form depends on a provider variable and boolean conversion as
 * used by basic rights. An unresolved reference gives an empty string and records an error in a
 * task log, which the call creates when handed null by reference.
 */
using System.Collections;
using System.Collections.Generic;
using alrorio.security;
using draretra.system.script;
using draretra.system.tracking;
using Xunit;

namespace alrorio.Tests
{
    public class ScriptInterpreterTests
    {
        [Fact]
        public void LiteralsReferencesAndPlainTextEvaluate()
        {
            // The row variable holds a dictionary, so its keys are reachable as #name# references
            // alongside the top-level Mode variable.
            Hashtable lVariables = new Hashtable { { "Mode", "edit" }, { ScriptInterpreter.ROW_VARIABLE, new Dictionary<string, string> { { "Amount", "12.5" } } } };
            Assert.Equal("IOParent", new DataExpression("'IOParent'").GetValue(DataExpressionKind.String, lVariables));
            Assert.Equal("edit", new DataExpression("#Mode#").GetValue(DataExpressionKind.String, lVariables));
            // Amount is not a top-level variable; it is found in the row dictionary stored under
            // ROW_VARIABLE.
            Assert.Equal("12.5", new DataExpression("#Amount#").GetValue(DataExpressionKind.Unknown, null, lVariables));
            // Built with a null first argument and the text as the second, the expression comes
            // back verbatim, so the # and quotes inside are not read as a reference or a literal.
            Assert.Equal("WHERE ( ((NAME='a#b')", new DataExpression(null, "WHERE ( ((NAME='a#b')").GetValue(DataExpressionKind.String, lVariables));

            TaskLog lLog = null;
            Assert.Equal("", new DataExpression("#Missing#").GetValue(DataExpressionKind.String, null, ref lLog, lVariables));
            Assert.True(lLog.HasTaskErrors());
        }

        [Fact]
        public void QueryBuilderCallsGiveColumnReferencesOfTheProvider()
        {
            string lCondition = "IAS&IOS&DM|LEVELS|LEVEL_ID&=IND&IOS&DEV|OBJECTS|LEVEL_ID&";
            // The same kind of column reference comes out in square brackets for the OLEDB
            // provider key and in backticks for the mysql key. The output is chosen by the
            // sl_provider variable.
            Assert.Equal("[LEVELS].[LEVEL_ID] = [OBJECTS].[LEVEL_ID]", new DataExpression(null, lCondition).GetValue(DataExpressionKind.String, new Hashtable { { "sl_provider", "DB_PROVIDER_OLEDB" } }));
            Assert.Equal("`OBJECTS`.`NAME`", new DataExpression("IND&IOS&L1|OBJECTS|NAME&").GetValue(DataExpressionKind.String, new Hashtable { { "sl_provider", "mysql" } }));

            ScriptInterpreter lInterpreter = new ScriptInterpreter(null, null);
            string lOutput = "";
            // For the xml provider key the call gives back its inner argument text unquoted. The
            // plain text G passes through unchanged.
            lInterpreter.Interpret("IOS&DM|OBJECTS|ID&", ref lOutput, new Hashtable { { "sl_provider", "xml" } });
            Assert.Equal("DM|OBJECTS|ID", lOutput);
            lInterpreter.Interpret("G", ref lOutput, new Hashtable());
            Assert.Equal("G", lOutput);
        }

        [Fact]
        public void BooleanRulesAndRightsReadTheValue()
        {
            ScriptInterpreter lInterpreter = new ScriptInterpreter(null, null);
            Assert.Equal("TRUE", new DataExpression("'true'").GetValue(DataExpressionKind.BOOLEAN, lInterpreter));
            // An unset variable converts to FALSE under the BOOLEAN kind instead of failing.
            Assert.Equal("FALSE", new DataExpression("#Unset#").GetValue(DataExpressionKind.BOOLEAN, lInterpreter));

            string lResult;
            lInterpreter.Interpret("TRUE", out lResult);
            Assert.Equal("TRUE", lResult.ToUpper());

            BasicRight lRight = new BasicRight(lInterpreter, new DataExpression("'CREATE'"));
            // A right built from 'CREATE' ranks above BROWSE. Max with 'ALL' yields ALL, so ALL
            // ranks at least as high as CREATE.
            Assert.True(lRight.IsGreaterThan("BROWSE"));
            Assert.True(lRight.Max(lInterpreter, "'ALL'").IsEqualsTo("ALL"));
        }
    }
}
