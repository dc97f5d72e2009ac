/*
 * Drives the popup queue through the shared menu fixture. Five popups are queued at once, and the
 * test dismisses them one by one, checking which popup is on screen and which actions ran.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace Game.Tests.Menus
{
    public class PopupQueueTests : MenuFixture
    {
        [Fact]
        public void PopupsShowOneAtATimeHighestPriorityFirstAndInArrivalOrderWithinOne()
        {
            List<string> pressed = new List<string>();
            Popups.ShowMultipleChoicePopup("A", "first", new List<string> { "yes", "no" }, EPopupQueue.Low, new List<Action> { () => pressed.Add("A yes"), () => pressed.Add("A no") }, 1, 0);
            Popups.ShowMultipleChoicePopup("B", "low", "ok", EPopupQueue.Low, () => pressed.Add("B"), true);
            // C is queued without the trailing true that the other single-button popups pass, and
            // the test expects a click outside it to leave it open until its button is pressed.
            Popups.ShowMultipleChoicePopup("C", "high", "ok", EPopupQueue.High, () => pressed.Add("C"));
            Popups.ShowMultipleChoicePopup("D", "medium", "ok", EPopupQueue.Medium, () => pressed.Add("D"), true);
            Popups.ShowMultipleChoicePopup("E", "high too", "ok", EPopupQueue.High, () => pressed.Add("E"), true);

            Assert.Equal("A", PopupTitle);
            // Clicking outside A closes it and records "A no", so that click is expected to run
            // A's second action.
            Popups.OnRearPanelClick();
            Assert.Equal("C", PopupTitle);
            Popups.OnRearPanelClick();
            Assert.Equal("C", PopupTitle);
            Click(PopupButton(0));
            Assert.Equal("E", PopupTitle);
            Click(PopupButton(0));
            Assert.Equal("D", PopupTitle);
            Popups.OnRearPanelClick();
            Assert.Equal("B", PopupTitle);
            Click(PopupButton(0));

            Assert.Null(CurrentPopup);
            Assert.Equal(new[] { "A no", "C", "E", "D", "B" }, pressed);
            // The last popup is gone from CurrentPopup at once, but its object is expected to
            // leave the hierarchy only after one more frame.
            Frames(Host.FRAME);
            Assert.Equal(0, Popups.transform.childCount);
        }
    }
}
