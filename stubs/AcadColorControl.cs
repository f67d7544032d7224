// Stand-in for the registered ActiveX colour control, which no machine here can create. It holds
// the control's connection point for _DAcadColorEvents, and FireOnSelChange and FireOtherSelected
// do what a pick in the real control does.
namespace Stubs
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using AutoCADColor;

    public class AcadColorControl : IConnectionPointContainer, IConnectionPoint
    {
        private readonly Dictionary<int, _DAcadColorEvents> sinks = new Dictionary<int, _DAcadColorEvents>();
        private int lastCookie;

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            if (riid != typeof(_DAcadColorEvents).GUID)
            {
                // CONNECT_E_NOCONNECTION
                throw new COMException("No connection point for " + riid, unchecked((int) 0x80040200));
            }
            ppCP = this;
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = ++lastCookie;
            // A sink that lacks _DAcadColorEvents throws InvalidCastException in this stub,
            // whereas the COM connection point contract has Advise return CONNECT_E_CANNOTCONNECT.
            sinks.Add(pdwCookie, (_DAcadColorEvents) pUnkSink);
        }

        public void Unadvise(int dwCookie)
        {
            // An unknown cookie is ignored in this stub, whereas the COM contract has Unadvise
            // fail with CONNECT_E_NOCONNECTION.
            sinks.Remove(dwCookie);
        }

        public void FireOnSelChange(int wParam, int lParam)
        {
            foreach (_DAcadColorEvents sink in new List<_DAcadColorEvents>(sinks.Values))
            {
                sink.OnSelChange(wParam, lParam);
            }
        }

        public void FireOtherSelected()
        {
            foreach (_DAcadColorEvents sink in new List<_DAcadColorEvents>(sinks.Values))
            {
                sink.OtherSelected();
            }
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            throw new NotImplementedException();
        }

        public void GetConnectionInterface(out Guid pIID)
        {
            throw new NotImplementedException();
        }

        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
        {
            throw new NotImplementedException();
        }

        public void EnumConnections(out IEnumConnections ppEnum)
        {
            throw new NotImplementedException();
        }
    }
}
