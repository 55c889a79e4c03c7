using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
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
            // DisplayVideoClip's way: escaped angle brackets turned back, found variables parsed in.
            string message = "<action><note>&lt;DeviceName&gt; at &lt;Time&gt;</note></action>".Replace("&lt;", "<").Replace("&gt;", ">");
            List<PluginVariable> variables = PluginVariableHelper.Convert(new Dictionary<string, string>
            {
                { "DeviceName", "Door 1" }, { "Time", "12:00" }, { "Operator", "Ann" }
            });

            List<PluginVariable> found = PluginVariableHelper.ExtractPluginVariablesFromMessage(variables, message);
            foreach (PluginVariable variable in found)
            {
                message = variable.Parse(message);
            }

            Assert.Equal(new[] { "DeviceName", "Time" }, found.Select(v => v.Key));
            Assert.Equal("<action><note>Door 1 at 12:00</note></action>", message);
        }

        [Fact]
        public void LockUnlockCommandTogglesTheLockAndItsToolTip()
        {
            LockUnlockViewModel model = new LockUnlockViewModel();
            List<string> changed = new List<string>();
            model.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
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
