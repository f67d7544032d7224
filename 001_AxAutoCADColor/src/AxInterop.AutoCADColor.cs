namespace AxAutoCADColor
{
    /// <summary>
    /// COM sees no class interface here, so callers reach this sink only through the event
    /// interface it implements.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxAcadColorEventMulticaster : AutoCADColor._DAcadColorEvents
    {
        
        private AxAcadColor parent;
        
        public AxAcadColorEventMulticaster(AxAcadColor parent)
        {
            this.parent = parent;
        }
        
        public virtual void OnSelChange(int wParam, int lParam)
        {
            _DAcadColorEvents_OnSelChangeEvent e = new _DAcadColorEvents_OnSelChangeEvent(wParam, lParam);
            // Handlers get the wrapper control as sender, not this sink.
            this.parent.RaiseOnOnSelChange(this.parent, e);
        }
        
        public virtual void OtherSelected()
        {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnOtherSelected(this.parent, e);
        }
    }
}
