/*
 * Declares the .NET COM interop types for a color control and a color dialog, so managed code can
 * create either with new and call it through IDispatch. Each extern method has no managed body,
 * and the runtime forwards the call by DispId. Events run the other way: the control calls
 * _DAcadColorEvents on _DAcadColorEvents_SinkHelper, and the sink passes each call to whatever
 * delegate has been stored in it. The DispIds here must match the control's type library, because
 * dispatch calls are matched by number, not by name.
 */
namespace AutoCADColor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Runtime-backed class for the dialog object: its members are InternalCall externs that the
    /// runtime routes to the COM object. ClassInterface None stops a class interface from being
    /// generated, so callers reach it only through IAcadColorDlg or AcadColorDlg.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("8BDA826E-430C-11D2-8D22-0060B0CDE437"), ComImport, ClassInterface(ClassInterfaceType.None)]
    public class AcadColorDlgClass : IAcadColorDlg, AcadColorDlg
    {
        // Methods
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern short Run();
    }

    /// <summary>
    /// Because of CoClass, writing new AcadColorDlg() creates an AcadColorDlgClass. The interface
    /// reuses the IAcadColorDlg GUID, so a cast between the two asks the COM object for the same
    /// interface.
    /// </summary>
    [ComImport, Guid("8BDA826D-430C-11D2-8D22-0060B0CDE437"), CoClass(typeof(AcadColorDlgClass))]
    public interface AcadColorDlg : IAcadColorDlg
    {
    }

    /// <summary>
    /// FControl marks this class as an ActiveX control. ComSourceInterfaces takes a null-separated
    /// list ending in an empty entry; it names _DAcadColorEvents as the interface the control calls
    /// back on.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl), Guid("90EC9093-E3E2-11D0-8E1B-0020AF426078"), ComSourceInterfaces("AutoCADColor._DAcadColorEvents\0\0"), ClassInterface(ClassInterfaceType.None), ComImport]
    public class AcadColorClass : _DAcadColor, AcadColor, _DAcadColorEvents_Event
    {
        // Methods
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(15)]
        public virtual extern short ACI_Equivalent([In][ComAliasName("stdole.OLE_COLOR")] uint color);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern bool AddColorIndex(short nIndex);
        /// <summary>
        /// DispId -552 is the standard dispatch id for an About box.
        /// </summary>
        [DispId(-552), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void AboutBox();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(13)]
        public virtual extern void AboutDisplay([In] bool flag);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(12)]
        public virtual extern short GetComboIndex([In] short colorIndex);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern int GetSelColorIndex();
        [DispId(14), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        public virtual extern uint RGB_Equivalent([In] short nIndex);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(9)]
        public virtual extern void SetByLayerColor([In, ComAliasName("stdole.OLE_COLOR")] uint color);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(10)]
        public virtual extern void SetByBlockColor([In, ComAliasName("stdole.OLE_COLOR")] uint color);
        /// <summary>
        /// nColor is passed in and copied back out, so the caller must read it after the call to
        /// see any value the control wrote there. The bool return is the control's own result.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(11)]
        public virtual extern bool SetColorDialog([In, Out] ref short nColor, [In] bool bAllowMetaColor, [In] short nCurLayerColor);
        /// <summary>
        /// OLE_COLOR holds RGB in its low three bytes as 0x00BBGGRR, so pure red is 0x000000FF and
        /// pure blue is 0x00FF0000.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(16)]
        public virtual extern void SetACIColor([In] short nIndex, [In, ComAliasName("stdole.OLE_COLOR")] uint color);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern void SetSelColorIndex([In] short nIndex);

        // Events
        public virtual extern event _DAcadColorEvents_OnSelChangeEventHandler OnSelChange;
        /// <summary>
        /// Adding or removing a handler goes to the runtime. The runtime uses the ComEventInterface
        /// attribute on _DAcadColorEvents_Event to find the provider that does the work.
        /// </summary>
        public virtual extern event _DAcadColorEvents_OtherSelectedEventHandler OtherSelected;
    }

    /// <summary>
    /// Shares its GUID with _DAcadColor and also inherits the event interface, so a single
    /// AcadColor variable gives access to both methods and events.
    /// </summary>
    [ComImport, Guid("90EC9091-E3E2-11D0-8E1B-0020AF426078"), CoClass(typeof(AcadColorClass))]
    public interface AcadColor : _DAcadColor, _DAcadColorEvents_Event
    {
    }

    /// <summary>
    /// The runtime reads ComEventInterface to find the provider that joins these events to the
    /// control's connection point.
    /// </summary>
    [ComVisible(false), ComEventInterface(typeof(_DAcadColorEvents), typeof(_DAcadColorEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DAcadColorEvents_Event
    {
        // Events
        event _DAcadColorEvents_OnSelChangeEventHandler OnSelChange;
        event _DAcadColorEvents_OtherSelectedEventHandler OtherSelected;
    }

    /// <summary>
    /// Outgoing interface that the control calls on a sink. DispId 1 is OnSelChange and 2 is
    /// OtherSelected; changing either number would stop that callback from reaching its handler.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("90EC9092-E3E2-11D0-8E1B-0020AF426078"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DAcadColorEvents
    {
        // Events
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OtherSelected();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1)]
        void OnSelChange([In] int wParam, [In] int lParam);
    }

    /// <summary>
    /// Default dispatch interface of the control. AcadColorClass repeats each of these members with
    /// the same DispId, so any change here must be made in both places.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("90EC9091-E3E2-11D0-8E1B-0020AF426078")]
    public interface _DAcadColor
    {
        // Methods
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(15)]
        short ACI_Equivalent([In, ComAliasName("stdole.OLE_COLOR")] uint color);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(8)]
        bool AddColorIndex([In] short nIndex);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(-552)]
        void AboutBox();
        [DispId(13), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AboutDisplay([In] bool flag);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(12)]
        short GetComboIndex([In] short colorIndex);
        [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int GetSelColorIndex();
        [DispId(14), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        uint RGB_Equivalent([In] short nIndex);
        [DispId(9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetByLayerColor([In, ComAliasName("stdole.OLE_COLOR")] uint color);
        [DispId(10), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetByBlockColor([In, ComAliasName("stdole.OLE_COLOR")] uint color);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(11)]
        bool SetColorDialog([In, Out] ref short nColor, [In] bool bAllowMetaColor, [In] short nCurLayerColor);
        [DispId(16), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetACIColor([In] short nIndex, [In, ComAliasName("stdole.OLE_COLOR")] uint color);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(7)]
        void SetSelColorIndex([In] short nIndex);
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("8BDA826D-430C-11D2-8D22-0060B0CDE437")]
    public interface IAcadColorDlg
    {
        // Methods
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(4)]
        short Run();
    }

    /// <summary>
    /// ComVisible false keeps this delegate out of the COM view of the assembly; it is used only
    /// for managed handlers.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DAcadColorEvents_OtherSelectedEventHandler();

    /// <summary>
    /// wParam and lParam are passed from the OnSelChange callback to the handler unchanged.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DAcadColorEvents_OnSelChangeEventHandler([In] int wParam, [In] int lParam);

    /// <summary>
    /// Managed object that the control calls through _DAcadColorEvents. Each instance holds at most
    /// one delegate per event, and code outside the class fills the public fields. A delegate field
    /// can still hold a multicast chain, which then runs in full.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class _DAcadColorEvents_SinkHelper : _DAcadColorEvents
    {
        // Fields
        public _DAcadColorEvents_OnSelChangeEventHandler m_OnSelChangeDelegate = null;
        public _DAcadColorEvents_OtherSelectedEventHandler m_OtherSelectedDelegate = null;
        public int m_dwCookie = 0;

        // Methods
        internal _DAcadColorEvents_SinkHelper()
        {}

        /// <summary>
        /// Called by the control when its selection changes.
        /// </summary>
        public void OnSelChange(int wParam, int lParam)
        {
            // When no delegate is stored, the callback returns without doing anything, so a
            // selection change with no handler is dropped.
            if (this.m_OnSelChangeDelegate != null)
            {
                this.m_OnSelChangeDelegate(wParam, lParam);
            }
        }

        public void OtherSelected()
        {
            // Same null check as OnSelChange: if no delegate is stored, the notification is
            // ignored.
            if (this.m_OtherSelectedDelegate != null)
            {
                this.m_OtherSelectedDelegate();
            }
        }
    }
}
