/*
 * Tests that an entity rule grants an action only when the permission, the user's profile rule and
 * the user's own rule all allow it, and that basic rights are ranked browse, inquire, create, all.
 * The first test builds a platform dataset and a session dataset in memory. It passes one
 * permission row and one user to EntityRule.AddRule once per action kind, then queries GetValue
 * with action kinds, navigation kinds and a plain string. The second test covers BasicRight
 * comparisons, Min and Max, construction from a script expression, and a round trip through
 * DataContractSerializer.
 */
using System.IO;
using System.Runtime.Serialization;
using alrorio.actions;
using alrorio.data.platform;
using alrorio.data.session;
using alrorio.security;
using draretra.system.script;
using Xunit;

namespace alrorio.Tests
{
    public class EntityRuleTests
    {
        [Fact]
        public void PermissionProfileAndUserRulesAreAllNeeded()
        {
            PlatformDataset lPlatform = new PlatformDataset();
            // Permission values are quoted script literals that the interpreter given to AddRule
            // evaluates, so CRM is allowed at permission level and ERP is denied.
            var lCrm = (PlatformDataset.PERMISSIONRow)lPlatform.PERMISSION.Rows.Add(1L, "Section", "CRM", "'TRUE'");
            var lErp = (PlatformDataset.PERMISSIONRow)lPlatform.PERMISSION.Rows.Add(2L, "Section", "ERP", "'FALSE'");

            SessionDataset lSession = new SessionDataset();
            var lUser = (SessionDataset.PLATFORMUSERRow)lSession.PLATFORMUSER.Rows.Add(7L, 1L, "ann", "STANDARD", "en-US", "en-US");
            lSession.PLATFORMUSERPROFILE.Rows.Add(3L, "Sales");
            // Links user 7 to profile 3, so the profile rule row below applies to this user.
            lSession.PLATFORMUSER_PLATFORMUSERPROFILE_ASSIGNEDTO.Rows.Add(7L, 3L);
            // Columns: owner, kind, name, CREATE, DELETE, DUPLICATE, EDIT, EXPORT, FULLEDIT, IMPORT, SEARCH, VIEW.
            lSession.PLATFORMUSERPROFILERULE.Rows.Add(3L, "Section", "CRM", "'TRUE'", "'FALSE'", null, "'TRUE'", null, null, null, "'TRUE'", "'TRUE'");
            // The user rule allows Delete but denies Edit, while the profile rule does the
            // opposite, so each of those two actions comes out denied.
            lSession.PLATFORMUSERRULE.Rows.Add(7L, "Section", "CRM", "'TRUE'", "'TRUE'", null, "'FALSE'", null, null, null, "'TRUE'", "'TRUE'");

            // Only null arguments are given, and every rule expression here is a plain literal.
            ScriptInterpreter lInterpreter = new ScriptInterpreter(null, null);
            EntityRule lRule = new EntityRule(lCrm.ENTITYKIND, lCrm.ENTITYNAME);
            // AddRule runs once per listed kind, so Duplicate, Export, FullEdit and Import are
            // never added and read as not granted.
            foreach (ActionKind tKind in new[] { ActionKind.Create, ActionKind.Delete, ActionKind.Edit, ActionKind.Search, ActionKind.View })
                lRule.AddRule(lCrm, lUser, tKind.ToString(), lInterpreter);

            // Create is 'TRUE' in the permission, the profile rule and the user rule, so it is
            // granted.
            Assert.True(lRule.GetValue(ActionKind.Create));
            Assert.False(lRule.GetValue(ActionKind.Delete));   // the profile denies; the user rule cannot grant it back
            Assert.False(lRule.GetValue(NavigationActionKind.Save));   // Save is Edit, which the user rule denies
            // BasicSearch and Refresh come out granted, and of the added kinds, Search and View
            // are 'TRUE' at every level.
            Assert.True(lRule.GetValue(NavigationActionKind.BasicSearch));
            Assert.True(lRule.GetValue(NavigationActionKind.Refresh));
            Assert.False(lRule.GetValue(NavigationActionKind.Back));   // no action kind: None
            Assert.False(lRule.GetValue(ActionKind.Export));   // never added

            // ERP's permission is 'FALSE', and no profile or user rule exists for it, so View
            // stays denied.
            EntityRule lDenied = new EntityRule(lErp.ENTITYKIND, lErp.ENTITYNAME);
            lDenied.AddRule(lErp, lUser, "View", lInterpreter);
            // Passed as a string, the action name matches although its case differs from the
            // "View" given to AddRule.
            Assert.False(lDenied.GetValue("view"));
        }

        [Fact]
        public void BasicRightsRankBrowseInquireCreateAll()
        {
            BasicRight lInquire = new BasicRight("INQUIRE");
            Assert.True(lInquire.IsEqualsTo("inquire"));
            Assert.True(lInquire.IsLessThan(new BasicRight("CREATE")));
            // Browse ranks below inquire, so inquire is not less than it.
            Assert.False(lInquire.IsLessThan("BROWSE"));
            Assert.True(lInquire.IsLessThan("OWNER"));   // an unknown right is never beaten
            // Min hands back the lower instance itself, not a new right.
            Assert.Same(lInquire, lInquire.Min(new BasicRight("ALL")));
            Assert.Equal("ALL", lInquire.Max(new BasicRight("ALL")).GetValue());
            // A null right compares as false rather than throwing.
            Assert.False(lInquire.IsGreaterThan((BasicRight)null));
            Assert.True(new BasicRight("Create").IsEqualsTo(new BasicRight("Create")));   // whatever the case given
            // The quoted literal 'all' is evaluated through the interpreter, and the resulting
            // right outranks create.
            Assert.True(new BasicRight(new ScriptInterpreter(null, null), new DataExpression("'all'")).IsGreaterThan("create"));

            // Serialized through its [Serializable] marks, the right keeps its value.
            DataContractSerializer lSerializer = new DataContractSerializer(typeof(BasicRight));
            MemoryStream lStream = new MemoryStream();
            lSerializer.WriteObject(lStream, lInquire);
            // Rewinds the stream that WriteObject left at its end, so ReadObject reads from the
            // start.
            lStream.Position = 0;
            Assert.True(((BasicRight)lSerializer.ReadObject(lStream)).IsEqualsTo(lInquire));
        }
    }
}
