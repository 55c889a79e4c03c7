/*
 * Tests two plugin-support helpers. The first substitutes named variables into action XML without
 * breaking its escaping. The second is the lock/unlock view model, whose command toggles its state
 * and tooltip and raises a change notification.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Windows.Input;
using System.Xml.Linq;
using PluginSupport.PluginVariables;
using PluginSupport.ViewModels;
using Xunit;

namespace EvveMex.Tests
{
    public class PluginSupportTests
    {
        [Fact]
        public void ActionTextTokensAreReplacedByTheVariablesTheyName()
        {
            // DisplayVideoClip's way: tokens found with the escaped angle brackets turned back, then
            // replaced in their escaped form by the escaped values, so '<' and '&' stay text.
            string xml = new XDocument(new XElement("action", new XElement("note", "<DeviceName> at <Time>, 1 < 2"))).ToString();
            List<PluginVariable> variables = PluginVariableHelper.Convert(new Dictionary<string, string>
            {
                { "DeviceName", "R&D <1>" }, { "Time", "12:00" }, { "Operator", "Ann" }
            });

            // Operator appears in no token of the message, so only DeviceName and Time are
            // returned.
            List<PluginVariable> found = PluginVariableHelper.ExtractPluginVariablesFromMessage(variables, xml.Replace("&lt;", "<").Replace("&gt;", ">"));
            foreach (PluginVariable variable in found)
            {
                // For DeviceName, the escaped token &lt;DeviceName&gt; in the XML text becomes
                // R&amp;D &lt;1&gt;, which parses back to R&D <1>, while the untouched 1 &lt; 2
                // stays text.
                xml = xml.Replace(SecurityElement.Escape(variable.ToString()), SecurityElement.Escape(variable.Value));
            }

            Assert.Equal(new[] { "DeviceName", "Time" }, found.Select(v => v.Key));
            Assert.Equal("R&D <1> at 12:00, 1 < 2", XDocument.Parse(xml).Root.Element("note").Value);
        }

        [Fact]
        public void LockUnlockCommandTogglesTheLockAndItsToolTip()
        {
            LockUnlockViewModel model = new LockUnlockViewModel();
            List<string> changed = new List<string>();
            model.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            // The tooltip is read before any toggle; the model starts locked, since the first
            // Execute clears IsLock and the second sets it again.
            string lockedToolTip = model.LockUnlockToolTip;
            ICommand command = model.LockUnlockCommand;

            command.Execute(null);
            Assert.False(model.IsLock);
            Assert.NotEqual(lockedToolTip, model.LockUnlockToolTip);
            Assert.Contains("LockUnlockToolTip", changed);

            command.Execute(null);
            Assert.True(model.IsLock);
            Assert.Equal(lockedToolTip, model.LockUnlockToolTip);
        }
    }
}
