/*
 * Hosts a COM colour control in Windows Forms and exposes its methods and events as ordinary .NET
 * members. The `AxAcadColor` methods forward to the `ocx` interface, which `AttachInterfaces`
 * obtains from `GetOcx`. Any method called while `ocx` is null throws
 * `InvalidActiveXStateException` instead. `CreateSink` hooks an `AxAcadColorEventMulticaster` to
 * the control's `_DAcadColorEvents` connection point, and `DetachSink` later disconnects it
 * through the saved cookie. When the control calls back into the multicaster, it wraps the
 * arguments and raises the matching .NET event on the host. `CreateSink` passes `ocx` to the
 * connection, so it relies on `AttachInterfaces` having set that field first.
 */
namespace AxAutoCADColor
{
    /// <summary>
    /// Hosts the colour control on a form. The control is created from the CLSID of
    /// AutoCADColor.AcadColorClass, and its about box is shown through the DISPID_ABOUTBOX method.
    /// </summary>
    [System.Windows.Forms.AxHost.ClsidAttribute("{90ec9093-e3e2-11d0-8e1b-0020af426078}")]
    [System.ComponentModel.DesignTimeVisibleAttribute(true)]
    public class AxAcadColor : System.Windows.Forms.AxHost
    {
        
        /// <summary>
        /// COM interface of the live control. It stays null until `AttachInterfaces` succeeds, and
        /// each public method checks it before forwarding.
        /// </summary>
        private AutoCADColor._DAcadColor ocx;
        
        /// <summary>
        /// Callback object handed to the control's connection point, held here for as long as the
        /// host exists.
        /// </summary>
        private AxAcadColorEventMulticaster eventMulticaster;
        
        /// <summary>
        /// Connection handle created in `CreateSink`, and the only thing `DetachSink` needs to
        /// disconnect the events.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        
        public AxAcadColor() : 
                base("90ec9093-e3e2-11d0-8e1b-0020af426078")
        {
            // Registers `AboutBox` as the about-box action AxHost invokes. That call throws if the
            // control's interface has not been attached yet.
            this.SetAboutBoxDelegate(new AboutBoxDelegate(AboutBox));
        }
        
        /// <summary>
        /// Raised by the multicaster whenever the control reports its selection change, with this
        /// host as sender.
        /// </summary>
        public event _DAcadColorEvents_OnSelChangeEventHandler OnSelChange;
        
        /// <summary>
        /// Raised by the multicaster when the control fires its `OtherSelected` callback, with
        /// empty event data.
        /// </summary>
        public event System.EventHandler OtherSelected;
        
        /// <summary>
        /// Like every wrapper below, it refuses to call into a null `ocx` and casts the COM result
        /// to the declared return type without further checks.
        /// </summary>
        public virtual short ACI_Equivalent(uint color)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ACI_Equivalent", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = ((short)(this.ocx.ACI_Equivalent(color)));
            return returnValue;
        }
        
        public virtual bool AddColorIndex(short nIndex)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AddColorIndex", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = ((bool)(this.ocx.AddColorIndex(nIndex)));
            return returnValue;
        }
        
        public virtual void AboutBox()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AboutBox", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AboutBox();
        }
        
        public virtual void AboutDisplay(bool flag)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AboutDisplay", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AboutDisplay(flag);
        }
        
        public virtual short GetComboIndex(short colorIndex)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetComboIndex", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = ((short)(this.ocx.GetComboIndex(colorIndex)));
            return returnValue;
        }
        
        public virtual int GetSelColorIndex()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetSelColorIndex", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = ((int)(this.ocx.GetSelColorIndex()));
            return returnValue;
        }
        
        public virtual uint RGB_Equivalent(short nIndex)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RGB_Equivalent", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            uint returnValue = ((uint)(this.ocx.RGB_Equivalent(nIndex)));
            return returnValue;
        }
        
        public virtual void SetByLayerColor(uint color)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetByLayerColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetByLayerColor(color);
        }
        
        public virtual void SetByBlockColor(uint color)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetByBlockColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetByBlockColor(color);
        }
        
        /// <summary>
        /// `nColor` is passed by ref, so any value the control writes to it reaches the caller's
        /// variable. The control's bool result is returned unchanged.
        /// </summary>
        public virtual bool SetColorDialog(ref short nColor, bool bAllowMetaColor, short nCurLayerColor)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetColorDialog", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = ((bool)(this.ocx.SetColorDialog(ref nColor, bAllowMetaColor, nCurLayerColor)));
            return returnValue;
        }
        
        public virtual void SetACIColor(short nIndex, uint color)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetACIColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetACIColor(nIndex, color);
        }
        
        public virtual void SetSelColorIndex(short nIndex)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetSelColorIndex", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetSelColorIndex(nIndex);
        }
        
        /// <summary>
        /// Any exception here is discarded. If the connection cannot be made, `cookie` stays null
        /// and the `OnSelChange` and `OtherSelected` events are simply never raised.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new AxAcadColorEventMulticaster(this);
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(AutoCADColor._DAcadColorEvents));
            }
            catch (System.Exception )
            {
            }
        }
        
        protected override void DetachSink()
        {
            try
            {
                // When `CreateSink` never set `cookie`, this line throws on the null reference and
                // the catch discards it, so detaching never fails.
                this.cookie.Disconnect();
            }
            catch (System.Exception )
            {
            }
        }
        
        protected override void AttachInterfaces()
        {
            try
            {
                // If `GetOcx` fails or the object does not implement `_DAcadColor`, the exception
                // is swallowed and `ocx` stays null. Every wrapper method then throws
                // `InvalidActiveXStateException`.
                this.ocx = ((AutoCADColor._DAcadColor)(this.GetOcx()));
            }
            catch (System.Exception )
            {
            }
        }
        
        /// <summary>
        /// Invoked only by the multicaster. With no subscribers the call does nothing, because the
        /// handler field is null.
        /// </summary>
        internal void RaiseOnOnSelChange(object sender, _DAcadColorEvents_OnSelChangeEvent e)
        {
            if ((this.OnSelChange != null))
            {
                this.OnSelChange(sender, e);
            }
        }
        
        /// <summary>
        /// Same pattern as `RaiseOnOnSelChange`: a null check on the event, then a direct invoke
        /// with the given sender.
        /// </summary>
        internal void RaiseOnOtherSelected(object sender, System.EventArgs e)
        {
            if ((this.OtherSelected != null))
            {
                this.OtherSelected(sender, e);
            }
        }
    }
    
    /// <summary>
    /// Handler signature for `OnSelChange`, which receives the host control and the raw callback
    /// values.
    /// </summary>
    public delegate void _DAcadColorEvents_OnSelChangeEventHandler(object sender, _DAcadColorEvents_OnSelChangeEvent e);
    
    /// <summary>
    /// Carries the two integers from the control's `OnSelChange` callback exactly as received, with
    /// no interpretation.
    /// </summary>
    public class _DAcadColorEvents_OnSelChangeEvent
    {
        
        public int wParam;
        
        public int lParam;
        
        public _DAcadColorEvents_OnSelChangeEvent(int wParam, int lParam)
        {
            this.wParam = wParam;
            this.lParam = lParam;
        }
    }
    
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxAcadColorEventMulticaster : AutoCADColor._DAcadColorEvents
    {
        
        private AxAcadColor parent;
        
        /// <summary>
        /// Keeps the host so each callback can be turned into an event on that control.
        /// </summary>
        public AxAcadColorEventMulticaster(AxAcadColor parent)
        {
            this.parent = parent;
        }
        
        /// <summary>
        /// Packs `wParam` and `lParam` into an event object and raises `OnSelChange` on the host.
        /// The host, not this sink, is passed as sender, so subscribers see the control they
        /// attached to.
        /// </summary>
        public virtual void OnSelChange(int wParam, int lParam)
        {
            _DAcadColorEvents_OnSelChangeEvent e = new _DAcadColorEvents_OnSelChangeEvent(wParam, lParam);
            this.parent.RaiseOnOnSelChange(this.parent, e);
        }
        
        /// <summary>
        /// Has no arguments from the control, so it raises `OtherSelected` with a fresh empty
        /// `EventArgs` and the host as sender.
        /// </summary>
        public virtual void OtherSelected()
        {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnOtherSelected(this.parent, e);
        }
    }
}
