/*
 * Hosts a COM logging control on a Windows Forms surface and relays calls and notifications
 * between the two. AxSLLogger, derived from AxHost, gets the control's dispatch interface in
 * AttachInterfaces and stores it in ocx. Every property and method after that forwards to ocx and
 * throws InvalidActiveXStateException while ocx is still null. Notifications travel the other way:
 * CreateSink registers an AxSLLoggerEventMulticaster with the control, its OnNotify wraps the
 * message string in an event-args object, and RaiseOnOnNotify invokes the handlers attached to the
 * OnNotify event.
 */
namespace AxSLLogger
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System.ComponentModel;

    /// <summary>
    /// DefaultEvent makes OnNotify the event the designer offers first. The CLSID here must match
    /// the string passed to the base constructor, because AxHost uses it to create the COM object.
    /// </summary>
    [DefaultEvent("OnNotify")]
    [AxHost.ClsidAttribute("{984c292d-f7fd-4c96-99fe-491594ae0a00}")]
    [DesignTimeVisibleAttribute(true)]
    public class AxSLLogger : AxHost
    {
        /// <summary>
        /// Stays null until AttachInterfaces succeeds, so any property or method called before the
        /// control is created, or after creation failed, throws instead of calling into COM.
        /// </summary>
        private SLLogger._DSLLogger ocx;
        /// <summary>
        /// Held in a field so that the sink object passed to the connection point remains reachable
        /// from this control.
        /// </summary>
        private AxSLLoggerEventMulticaster eventMulticaster;
        /// <summary>
        /// Set only when CreateSink registers the sink, and used by DetachSink to unregister it.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie;
        /// <summary>
        /// Backing delegate for OnNotify. It is null while no handler is attached.
        /// </summary>
        private _DSLLoggerEvents_OnNotifyEventHandler _DSLLoggerEvents_OnNotifyEvent;

        public AxSLLogger() : 
                base("984c292d-f7fd-4c96-99fe-491594ae0a00")
        {
            // Lets AxHost's About action reach the control's own about box through the AboutBox
            // method below.
            this.SetAboutBoxDelegate(new AxHost.AboutBoxDelegate(this.AboutBox));
        }

        /// <summary>
        /// Hidden keeps the value out of designer-generated code, since the count is read from the
        /// live control. DispId 1 matches the control's dispatch member.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1)]
        public virtual uint NumErrors
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("NumErrors", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.NumErrors;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("NumErrors", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.NumErrors = value;
            }
        }

        [DispId(2)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual uint NumWarnings
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("NumWarnings", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.NumWarnings;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("NumWarnings", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.NumWarnings = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(3)]
        public virtual uint NumMessages
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("NumMessages", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.NumMessages;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("NumMessages", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.NumMessages = value;
            }
        }

        public event _DSLLoggerEvents_OnNotifyEventHandler OnNotify
        {
            // Synchronized locks add and remove, so concurrent subscribers do not overwrite each
            // other's combined delegate. Combine with a null field simply returns the new handler.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this._DSLLoggerEvents_OnNotifyEvent = ((_DSLLoggerEvents_OnNotifyEventHandler)(System.Delegate.Combine(this._DSLLoggerEvents_OnNotifyEvent, value)));
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                // Remove returns null once the last handler is taken off, which RaiseOnOnNotify
                // checks for.
                this._DSLLoggerEvents_OnNotifyEvent = ((_DSLLoggerEvents_OnNotifyEventHandler)(System.Delegate.Remove(this._DSLLoggerEvents_OnNotifyEvent, value)));
            }
        }

        public virtual void AboutBox()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("AboutBox", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AboutBox();
        }

        /// <summary>
        /// The severity value is passed to the control unchanged. No range is checked on this side.
        /// </summary>
        public virtual void ChangeSeverity(int iSeverity)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ChangeSeverity", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ChangeSeverity(iSeverity);
        }

        public virtual void ChangeLogId(long iId)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ChangeLogId", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ChangeLogId(iId);
        }

        public virtual void OnShowVisualizer()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("OnShowVisualizer", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.OnShowVisualizer();
        }

        /// <summary>
        /// The flag is an int, not a bool, and is forwarded as given. The same applies to
        /// ShowErrors and ShowWarnings.
        /// </summary>
        public virtual void ShowMessages(int bShow)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ShowMessages", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ShowMessages(bShow);
        }

        public virtual void ShowErrors(int bShow)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ShowErrors", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ShowErrors(bShow);
        }

        public virtual void ShowWarnings(int bShow)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ShowWarnings", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ShowWarnings(bShow);
        }

        public virtual void ClearLog()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ClearLog", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ClearLog();
        }

        public virtual void StopLogging()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("StopLogging", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.StopLogging();
        }

        public virtual void StartLogging()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("StartLogging", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.StartLogging();
        }

        /// <summary>
        /// Uses ocx, so it relies on AttachInterfaces having set it. If the connection cannot be
        /// made, the exception is swallowed, cookie stays null, and OnNotify never fires.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new AxSLLoggerEventMulticaster(this);
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(SLLogger._DSLLoggerEvents));
            }
            catch (System.Exception)
            {
            }
        }
        /// <summary>
        /// When CreateSink failed, cookie is null. Disconnect then throws, and the catch absorbs
        /// it, so teardown continues either way.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                this.cookie.Disconnect();
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// The cast fails if the created object lacks the expected interface. ocx then stays null,
        /// and the member guards report it.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = ((SLLogger._DSLLogger)(this.GetOcx()));
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Called by the multicaster with this control as the sender, not the COM object. The null
        /// check skips the call when no handler is attached.
        /// </summary>
        internal void RaiseOnOnNotify(object sender, _DSLLoggerEvents_OnNotifyEvent e)
        {
            if ((this._DSLLoggerEvents_OnNotifyEvent != null))
            {
                this._DSLLoggerEvents_OnNotifyEvent(sender, e);
            }
        }
    }

    /// <summary>
    /// Event data for OnNotify. It exposes the control's message through a public field.
    /// </summary>
    public class _DSLLoggerEvents_OnNotifyEvent
    {
        
        public string im_sMsg;
        
        public _DSLLoggerEvents_OnNotifyEvent(string im_sMsg)
        {
            this.im_sMsg = im_sMsg;
        }
    }
    /// <summary>
    /// ClassInterfaceType.None means COM sees only the implemented event interface, which is what
    /// the connection point calls into.
    /// </summary>
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class AxSLLoggerEventMulticaster : SLLogger._DSLLoggerEvents
    {
        private AxSLLogger parent;

        public AxSLLoggerEventMulticaster(AxSLLogger parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Invoked by the COM control for each notification. It creates one args object per call
        /// and passes it on to the parent.
        /// </summary>
        public virtual void OnNotify(string im_sMsg)
        {
            _DSLLoggerEvents_OnNotifyEvent e = new _DSLLoggerEvents_OnNotifyEvent(im_sMsg);
            this.parent.RaiseOnOnNotify(this.parent, e);
        }
    }
    /// <summary>
    /// Signature of handlers for OnNotify. The sender is the hosting AxSLLogger.
    /// </summary>
    public delegate void _DSLLoggerEvents_OnNotifyEventHandler(object sender, _DSLLoggerEvents_OnNotifyEvent e);
}
