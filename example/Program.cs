using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AutoCADColor;
using AxAutoCADColor;
using Stubs;

// Joins both parts of the library to the stand-in colour control, has it fire one event for each
// argument (a whole number as OnSelChange, anything else as OtherSelected), and prints what arrives.
static class Program
{
    static void Main(string[] args)
    {
        var control = new AcadColorControl();

        // What the runtime does for the events of a created AcadColor.
        var attribute = (ComEventInterfaceAttribute) Attribute.GetCustomAttribute(
            typeof(_DAcadColorEvents_Event), typeof(ComEventInterfaceAttribute));
        var events = (_DAcadColorEvents_Event) Activator.CreateInstance(attribute.EventProvider, control);
        events.OnSelChange += (wParam, lParam) => Console.WriteLine("interop: OnSelChange({0}, {1})", wParam, lParam);
        events.OtherSelected += () => Console.WriteLine("interop: OtherSelected");

        // What AxHost does on Windows once the control is created.
        var wrapper = new AxAcadColor();
        wrapper.OnSelChange += (sender, e) =>
            Console.WriteLine("wrapper: OnSelChange({0}, {1}) from {2}", e.wParam, e.lParam, sender.GetType().Name);
        wrapper.OtherSelected += (sender, e) => Console.WriteLine("wrapper: OtherSelected from {0}", sender.GetType().Name);
        int cookie;
        control.Advise(new AxAcadColorEventMulticaster(wrapper), out cookie);

        foreach (string arg in args)
        {
            int number;
            if (int.TryParse(arg, out number))
            {
                control.FireOnSelChange(number, 0);
            }
            else
            {
                control.FireOtherSelected();
            }
        }

        try
        {
            wrapper.GetSelColorIndex();
        }
        catch (AxHost.InvalidActiveXStateException ex)
        {
            Console.WriteLine("wrapper: GetSelColorIndex: {0}: {1}", ex.GetType().Name, ex.Message);
        }

        ((IDisposable) events).Dispose();
    }
}
