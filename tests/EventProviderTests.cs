/*
 * Obtains the event provider type that the runtime uses for _DAcadColorEvents_Event from its
 * ComEventInterfaceAttribute and creates it over the stub control. The test then checks three
 * things: handlers fire in the order they were added, each remove detaches exactly one
 * registration, and Dispose detaches all that remain.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using AutoCADColor;
using Stubs;
using Xunit;

public class EventProviderTests
{
    [Fact]
    public void ProviderJoinsHandlersToTheControlsConnectionPoint()
    {
        var control = new AcadColorControl();
        var attribute = (ComEventInterfaceAttribute) Attribute.GetCustomAttribute(
            typeof(_DAcadColorEvents_Event), typeof(ComEventInterfaceAttribute));
        var events = (_DAcadColorEvents_Event) Activator.CreateInstance(attribute.EventProvider, control);
        var received = new List<string>();
        _DAcadColorEvents_OnSelChangeEventHandler first = (w, l) => received.Add("first " + w + "," + l);
        _DAcadColorEvents_OnSelChangeEventHandler second = (w, l) => received.Add("second " + w + "," + l);
        _DAcadColorEvents_OtherSelectedEventHandler other = () => received.Add("other");
        events.OnSelChange += first;
        events.OnSelChange += second;
        // The same delegate is added twice, so each OnSelChange reaches it twice: firing (5, 9)
        // yields "second 5,9" two times.
        events.OnSelChange += second;
        events.OtherSelected += other;

        control.FireOnSelChange(5, 9);
        control.FireOtherSelected();
        Assert.Equal(new[] { "first 5,9", "second 5,9", "second 5,9", "other" }, received);

        // Each add advised a sink of its own: one remove detaches one of them, and removing a
        // handler that is not attached does nothing.
        events.OnSelChange -= second;
        events.OtherSelected -= () => received.Add("never attached");
        received.Clear();
        control.FireOnSelChange(3, 4);
        control.FireOtherSelected();
        // After one remove of second, a single registration of it is left, so firing (3, 4) gives
        // one "second 3,4" next to "first 3,4".
        Assert.Equal(new[] { "first 3,4", "second 3,4", "other" }, received);

        ((IDisposable) events).Dispose();
        received.Clear();
        control.FireOnSelChange(1, 2);
        control.FireOtherSelected();
        // This holds only if Dispose unadvised every remaining sink from the stub, because any
        // sink left in its dictionary would still be called by both Fire methods.
        Assert.Empty(received);
    }
}
