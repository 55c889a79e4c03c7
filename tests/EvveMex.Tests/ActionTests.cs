/*
 * Checks that video actions survive a trip through their XML form, and that the base factory picks
 * the action class from that XML. The factory returns null for live-video XML and for a negative
 * preset id.
 */
using System;
using System.Xml.Linq;
using EvveMex.Actions;
using Xunit;

namespace EvveMex.Tests
{
    public class ActionTests
    {
        [Fact]
        public void ClipActionKeepsItsTimeAndPrePostEventThroughXml()
        {
            DateTime time = new DateTime(2026, 12, 1, 10, 30, 0, DateTimeKind.Utc);
            // Pre-event 10 and post-event 20 are different, so a swapped pair would fail the
            // checks below.
            XDocument xml = new DisplayVideoClipAction(time, 10, 20).ToXml();

            DisplayVideoClipAction parsed = DisplayVideoClipAction.CreateFromXML(xml.ToString());

            Assert.Equal(time, parsed.RetrievalTime);
            Assert.Equal(10, parsed.PreEvent);
            Assert.Equal(20, parsed.PostEvent);
        }

        [Fact]
        public void ActionTypeChoosesTheActionBuilt()
        {
            Assert.IsType<DisplayVideoClipAction>(VideoActionBase.CreateFromXML(new DisplayVideoClipAction().ToXml()));
            Assert.Equal(2, ((GotoPresetAction)VideoActionBase.CreateFromXML(GotoPresetAction.GeneratePresetActionXml(2))).PresetId);
            // The base factory returns null for live-video XML rather than building an action.
            Assert.Null(VideoActionBase.CreateFromXML(LiveVideoAction.GeneratePresetActionXml()));
        }

        [Fact]
        public void NegativePresetIdGivesNoAction()
        {
            Assert.Null(GotoPresetAction.CreateFromXML(GotoPresetAction.GeneratePresetActionXml(-1)));
        }
    }
}
