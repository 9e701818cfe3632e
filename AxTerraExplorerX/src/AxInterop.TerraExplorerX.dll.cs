/*
 * Hosts three ActiveX controls, each identified by a CLSID, as Windows Forms controls through
 * AxHost, and forwards property reads and writes to the COM interface held in each wrapper's ocx
 * field. AxHost calls AttachInterfaces after the control is created, and that method casts the
 * live object to its interface. Until then ocx is null: plain properties throw
 * InvalidActiveXStateException, while the color and text properties fall back to the values stored
 * on the base Control. For the two 3D windows, CreateSink connects a multicaster object to the
 * control's connection point, and DetachSink disconnects it. Keyboard callbacks reach AxTE3DWindow
 * through its multicaster, are raised as the OnKeyboardMessage event, and the handler's handled
 * flag is passed back to COM.
 */
namespace AxTerraExplorerX {
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System.ComponentModel;
    
    
    /// <summary>
    /// DefaultEvent makes OnKeyboardMessage the event the designer wires up when the control is
    /// double-clicked.
    /// </summary>
    [DefaultEvent("OnKeyboardMessage")]
    [DesignTimeVisible(true)]
    [AxHost.ClsidAttribute("{3a4f9192-65a8-11d5-85c1-0001023952c1}")]
    public class AxTE3DWindow : AxHost {
        
        /// <summary>
        /// Live COM interface of the hosted control. It stays null until AttachInterfaces succeeds,
        /// and also stays null if that cast fails, because the exception is caught there.
        /// </summary>
        private TerraExplorerX.ITE3DWindow ocx;
        
        /// <summary>
        /// Sink object that receives COM callbacks. It is kept in a field so it lives as long as
        /// the connection made in CreateSink.
        /// </summary>
        private AxTE3DWindowEventMulticaster eventMulticaster;
        
        /// <summary>
        /// Registration with the control's connection point. DetachSink uses it to disconnect, and
        /// it is null if CreateSink failed before the assignment.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie;
        
        /// <summary>
        /// Backing delegate for OnKeyboardMessage. It is null whenever no handler is attached.
        /// </summary>
        private _ITE3DWindowEvents_OnKeyboardMessageEventHandler onKeyboardMessageEvent;
        
        /// <summary>
        /// AxHost uses this CLSID string, given without braces, to create the ActiveX control.
        /// </summary>
        public AxTE3DWindow() : 
                base("3a4f9192-65a8-11d5-85c1-0001023952c1") {
        }
        
        /// <summary>
        /// Hidden so the designer never serializes it, since reading it needs a live control and
        /// would throw at design time.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(0x60020000)]
        public virtual int TakeControlOfKeyboardAccelerators {
            get {
                // Unlike BackColor or Text, this property has no stored fallback, so it is
                // unusable before AttachInterfaces has run.
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TakeControlOfKeyboardAccelerators", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TakeControlOfKeyboardAccelerators;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("TakeControlOfKeyboardAccelerators", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.TakeControlOfKeyboardAccelerators = value;
            }
        }
        
        /// <summary>
        /// The COM side stores colors as OLE color integers, hence the UInt32 alias and the
        /// conversions in the accessors.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(true)]
        [ComAliasName("System.UInt32")]
        [DispId(-501)]
        public override Color BackColor {
            get {
                // Reads from the control only when it is attached and AxHost reports its
                // properties as valid; otherwise it returns the value kept on the base Control.
                if (((this.ocx != null) 
                            && this.PropsValid())) {
                    return GetColorFromOleColor(this.ocx.BackColor);
                }
                return base.BackColor;
            }
            set {
                // The base value is set first so the color is remembered even while ocx is null;
                // it is pushed to the control only once attached.
                base.BackColor = value;
                if ((this.ocx != null)) {
                    this.ocx.BackColor = GetOleColorFromColor(value);
                }
            }
        }
        
        /// <summary>
        /// A raw integer passed straight to the control, with no range check on this side.
        /// </summary>
        [DispId(-504)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int BorderStyle {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("BorderStyle", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.BorderStyle;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("BorderStyle", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.BorderStyle = value;
            }
        }
        
        [DispId(-513)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ComAliasName("System.UInt32")]
        public override Color ForeColor {
            get {
                if (((this.ocx != null) 
                            && this.PropsValid())) {
                    return GetColorFromOleColor(this.ocx.ForeColor);
                }
                return base.ForeColor;
            }
            set {
                base.ForeColor = value;
                if ((this.ocx != null)) {
                    this.ocx.ForeColor = GetOleColorFromColor(value);
                }
            }
        }
        
        /// <summary>
        /// Same fallback pattern as BackColor, but the string needs no conversion.
        /// </summary>
        [DispId(-517)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Text {
            get {
                if (((this.ocx != null) 
                            && this.PropsValid())) {
                    return this.ocx.Text;
                }
                return base.Text;
            }
            set {
                base.Text = value;
                if ((this.ocx != null)) {
                    this.ocx.Text = value;
                }
            }
        }
        
        /// <summary>
        /// Unlike Text, Caption has no base fallback and throws while the control is detached.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(-518)]
        public virtual string Caption {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("Caption", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Caption;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("Caption", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Caption = value;
            }
        }
        
        /// <summary>
        /// Custom accessors marked Synchronized lock on the instance, so concurrent add and remove
        /// calls cannot lose a handler.
        /// </summary>
        public event _ITE3DWindowEvents_OnKeyboardMessageEventHandler OnKeyboardMessage {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // Combining with a null delegate yields just the new handler, so the first
                // subscription needs no special case.
                this.onKeyboardMessageEvent = ((_ITE3DWindowEvents_OnKeyboardMessageEventHandler)(System.Delegate.Combine(this.onKeyboardMessageEvent, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                // Removing the last handler leaves the field null, which RaiseOnOnKeyboardMessage
                // checks before invoking.
                this.onKeyboardMessageEvent = ((_ITE3DWindowEvents_OnKeyboardMessageEventHandler)(System.Delegate.Remove(this.onKeyboardMessageEvent, value)));
            }
        }
        
        /// <summary>
        /// Builds the multicaster first because the cookie constructor needs it as the sink. Any
        /// failure is caught, for example a control lacking that event interface, and the event
        /// then simply never fires.
        /// </summary>
        protected override void CreateSink() {
            try {
                this.eventMulticaster = new AxTE3DWindowEventMulticaster(this);
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(TerraExplorerX._ITE3DWindowEvents));
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// If CreateSink failed, cookie is null; the resulting exception is caught here as well.
        /// </summary>
        protected override void DetachSink() {
            try {
                this.cookie.Disconnect();
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// GetOcx returns the underlying COM object; the cast to ITE3DWindow is what makes every
        /// property call possible.
        /// </summary>
        protected override void AttachInterfaces() {
            try {
                this.ocx = ((TerraExplorerX.ITE3DWindow)(this.GetOcx()));
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// Called by the multicaster on each COM keyboard callback. With no handlers nothing runs,
        /// and the handled value goes back to COM unchanged.
        /// </summary>
        internal void RaiseOnOnKeyboardMessage(object sender, _ITE3DWindowEvents_OnKeyboardMessageEvent e) {
            if ((this.onKeyboardMessageEvent != null)) {
                this.onKeyboardMessageEvent(sender, e);
            }
        }
    }
    
    /// <summary>
    /// Signature for OnKeyboardMessage handlers; sender is the AxTE3DWindow that raised the event.
    /// </summary>
    public delegate void _ITE3DWindowEvents_OnKeyboardMessageEventHandler(object sender, _ITE3DWindowEvents_OnKeyboardMessageEvent e);
    
    /// <summary>
    /// Carries the COM callback arguments as public mutable fields, so a handler can change
    /// pbHandled in place.
    /// </summary>
    public class _ITE3DWindowEvents_OnKeyboardMessageEvent {
        
        public int message;
        
        public int keyCode;
        
        public int keyData;
        
        /// <summary>
        /// Holds the value from the COM by-ref parameter. Whatever a handler stores here is copied
        /// back to the caller after the event.
        /// </summary>
        public object pbHandled;
        
        public _ITE3DWindowEvents_OnKeyboardMessageEvent(int message, int keyCode, int keyData, object pbHandled) {
            this.message = message;
            this.keyCode = keyCode;
            this.keyData = keyData;
            this.pbHandled = pbHandled;
        }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public class AxTE3DWindowEventMulticaster : TerraExplorerX._ITE3DWindowEvents {
        
        private AxTE3DWindow parent;
        
        public AxTE3DWindowEventMulticaster(AxTE3DWindow parent) {
            this.parent = parent;
        }
        
        /// <summary>
        /// Wraps the arguments, raises the event with the parent control as sender, then writes
        /// e.pbHandled back into the ref parameter. If a handler sets e.pbHandled to true, the
        /// control sees true on return; with no handler it sees its own value back.
        /// </summary>
        public virtual void OnKeyboardMessage(int message, int keyCode, int keyData, ref object pbHandled) {
            _ITE3DWindowEvents_OnKeyboardMessageEvent e = new _ITE3DWindowEvents_OnKeyboardMessageEvent(message, keyCode, keyData, pbHandled);
            this.parent.RaiseOnOnKeyboardMessage(parent, e);
            pbHandled = e.pbHandled;
        }
    }

    /// <summary>
    /// Follows the same wrapper pattern under another CLSID. It adds data binding on its properties
    /// and a CreateInstance method, and exposes no ForeColor and no events.
    /// </summary>
    [AxHost.ClsidAttribute("{3a4f9196-65a8-11d5-85c1-0001023952c1}")]
    [DesignTimeVisible(true)]
    public class AxTE3DWindowEx : AxHost {
        
        private TerraExplorerX.ITE3DWindowEx ocx;
        
        private AxTE3DWindowExEventMulticaster eventMulticaster;
        
        private AxHost.ConnectionPointCookie cookie;
        
        public AxTE3DWindowEx() : 
                base("3a4f9196-65a8-11d5-85c1-0001023952c1") {
        }
        
        /// <summary>
        /// Bindable lets this property take part in Windows Forms data binding; the get and set
        /// logic matches AxTE3DWindow.BackColor.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(-501)]
        [Browsable(true)]
        [Bindable(BindableSupport.Yes)]
        [ComAliasName("System.UInt32")]
        public override Color BackColor {
            get {
                if (((this.ocx != null) 
                            && this.PropsValid())) {
                    return GetColorFromOleColor(this.ocx.BackColor);
                }
                return base.BackColor;
            }
            set {
                base.BackColor = value;
                if ((this.ocx != null)) {
                    this.ocx.BackColor = GetOleColorFromColor(value);
                }
            }
        }
        
        [DispId(-504)]
        [Bindable(BindableSupport.Yes)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int BorderStyle {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("BorderStyle", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.BorderStyle;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("BorderStyle", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.BorderStyle = value;
            }
        }
        
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(BindableSupport.Yes)]
        [DispId(-517)]
        public override string Text {
            get {
                if (((this.ocx != null) 
                            && this.PropsValid())) {
                    return this.ocx.Text;
                }
                return base.Text;
            }
            set {
                base.Text = value;
                if ((this.ocx != null)) {
                    this.ocx.Text = value;
                }
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(-518)]
        [Bindable(BindableSupport.Yes)]
        public virtual string Caption {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("Caption", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Caption;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("Caption", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Caption = value;
            }
        }
        
        /// <summary>
        /// Passes progID straight to the control and returns whatever object it produces, untyped;
        /// it throws if the control is not attached.
        /// </summary>
        public virtual object CreateInstance(string progID) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("CreateInstance", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object ret = this.ocx.CreateInstance(progID);
            return ret;
        }
        
        /// <summary>
        /// Connects an AxTE3DWindowExEventMulticaster, which holds only its parent and exposes no
        /// handler methods of its own.
        /// </summary>
        protected override void CreateSink() {
            try {
                this.eventMulticaster = new AxTE3DWindowExEventMulticaster(this);
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(TerraExplorerX._ITE3DWindowExEvents));
            }
            catch (System.Exception ) {
            }
        }
        
        protected override void DetachSink() {
            try {
                this.cookie.Disconnect();
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// A failed cast leaves ocx null, so the throwing properties and CreateInstance then report
        /// an invalid ActiveX state.
        /// </summary>
        protected override void AttachInterfaces() {
            try {
                this.ocx = ((TerraExplorerX.ITE3DWindowEx)(this.GetOcx()));
            }
            catch (System.Exception ) {
            }
        }
    }

    /// <summary>
    /// Sink object passed to the connection point by AxTE3DWindowEx.CreateSink; it keeps a
    /// reference back to its parent control.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxTE3DWindowExEventMulticaster : TerraExplorerX._ITE3DWindowExEvents {
        
        private AxTE3DWindowEx parent;
        
        public AxTE3DWindowExEventMulticaster(AxTE3DWindowEx parent) {
            this.parent = parent;
        }
    }

    /// <summary>
    /// Properties-only wrapper: it sets up no event sink, so it overrides neither CreateSink nor
    /// DetachSink.
    /// </summary>
    [DesignTimeVisible(true)]
    [AxHost.ClsidAttribute("{3a4f9193-65a8-11d5-85c1-0001023952c1}")]
    public class AxTEInformationWindow : AxHost {
        
        private TerraExplorerX.ITEInformationWindow ocx;
        
        public AxTEInformationWindow() : 
                base("3a4f9193-65a8-11d5-85c1-0001023952c1") {
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(true)]
        [DispId(-501)]
        [ComAliasName("System.UInt32")]
        public override Color BackColor {
            get {
                if (((this.ocx != null) 
                            && this.PropsValid())) {
                    return GetColorFromOleColor(this.ocx.BackColor);
                }
                return base.BackColor;
            }
            set {
                base.BackColor = value;
                if ((this.ocx != null)) {
                    this.ocx.BackColor = GetOleColorFromColor(value);
                }
            }
        }
        
        /// <summary>
        /// Throws while detached, unlike the color and text properties of this class, which fall
        /// back to base values.
        /// </summary>
        [DispId(-504)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int BorderStyle {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("BorderStyle", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.BorderStyle;
            }
            set {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("BorderStyle", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.BorderStyle = value;
            }
        }
        
        [DispId(-513)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ComAliasName("System.UInt32")]
        public override Color ForeColor {
            get {
                if (((this.ocx != null) 
                            && this.PropsValid())) {
                    return GetColorFromOleColor(this.ocx.ForeColor);
                }
                return base.ForeColor;
            }
            set {
                base.ForeColor = value;
                if ((this.ocx != null)) {
                    this.ocx.ForeColor = GetOleColorFromColor(value);
                }
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(-517)]
        [Browsable(true)]
        public override string Text {
            get {
                if (((this.ocx != null) 
                            && this.PropsValid())) {
                    return this.ocx.Text;
                }
                return base.Text;
            }
            set {
                base.Text = value;
                if ((this.ocx != null)) {
                    this.ocx.Text = value;
                }
            }
        }
        
        /// <summary>
        /// The only hook this wrapper overrides; all of its properties rely on the ocx field set
        /// here.
        /// </summary>
        protected override void AttachInterfaces() {
            try {
                this.ocx = ((TerraExplorerX.ITEInformationWindow)(this.GetOcx()));
            }
            catch (System.Exception ) {
            }
        }
    }
}
