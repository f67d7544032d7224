/*
 * Tests the AxAcadColor wrapper while its ActiveX control is never created. Events fired through
 * the stub connection point must reach the wrapper's handlers with the wrapper as sender, and its
 * methods must throw InvalidActiveXStateException until the control exists.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using AxAutoCADColor;
using Stubs;
using Xunit;

public class AxAcadColorTests
{
    [Fact]
    public void WrapperRaisesTheControlsEventsWithItselfAsSender()
    {
        using (var wrapper = new AxAcadColor())
        {
            var control = new AcadColorControl();
            var senders = new List<object>();
            var received = new List<string>();
            wrapper.OnSelChange += (sender, e) => { senders.Add(sender); received.Add(e.wParam + "," + e.lParam); };
            wrapper.OtherSelected += (sender, e) => { senders.Add(sender); received.Add("other"); };
            int cookie;
            // The multicaster is advised straight into the stub, and Advise casts it to
            // _DAcadColorEvents, so the wrapper gets events without any control being created.
            control.Advise(new AxAcadColorEventMulticaster(wrapper), out cookie);

            control.FireOnSelChange(6, 11);
            control.FireOtherSelected();

            Assert.Equal(new[] { "6,11", "other" }, received);
            // The sender is the wrapper itself for both events, not the multicaster or the stub
            // control.
            Assert.Equal(new object[] { wrapper, wrapper }, senders);
        }
    }

    [Fact]
    public void MethodsThrowWhileTheControlIsNotCreated()
    {
        using (var wrapper = new AxAcadColor())
        {
            Assert.Throws<AxHost.InvalidActiveXStateException>(() => wrapper.GetSelColorIndex());
            Assert.Throws<AxHost.InvalidActiveXStateException>(() => wrapper.ShowAboutBox());
        }
    }
}
