/*
 * Wraps a COM label-preview control so a Windows Forms host can use it. AxprintPreview passes each
 * property and method straight to the COM interface held in ocx. AxprintPreviewEventMulticaster
 * receives the control's outgoing calls and turns them into .NET events on that host. AxHost first
 * calls AttachInterfaces to fill ocx, then CreateSink to connect the multicaster through a
 * connection-point cookie, and later DetachSink to drop that connection. Until ocx is set, every
 * member throws InvalidActiveXStateException. Two short overloads fill fixed default arguments and
 * call the COM methods through reflection; the full overloads call the interface directly.
 */
#pragma warning disable 1591

namespace AxLabelerOCX {
    
    
    /// <summary>
    /// Because PrintingStart is the default event, double-clicking the control in the designer
    /// creates a PrintingStart handler.
    /// </summary>
    [System.ComponentModel.DefaultEvent("PrintingStart")]
    [System.ComponentModel.DesignTimeVisible(true)]
    [System.Windows.Forms.AxHost.ClsidAttribute("{671f3f5c-f69f-41c6-a69e-8b4851ae0fa0}")]
    public class AxprintPreview : System.Windows.Forms.AxHost {
        
        /// <summary>
        /// Typed COM interface of the hosted control. It stays null until AttachInterfaces
        /// succeeds, and every public member tests it before use.
        /// </summary>
        private LabelerOCX._printPreview ocx;
        /// <summary>
        /// Sink object given to the connection point; it calls back into this instance's RaiseOn
        /// methods, so it holds a reference to this host.
        /// </summary>
        private AxprintPreviewEventMulticaster eventMulticaster;
        
        /// <summary>
        /// Holds the event connection open so that DetachSink can disconnect through it. It stays
        /// null when CreateSink fails.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        
        /// <summary>
        /// Hands the class id to AxHost, which creates and sites the COM object. Off Windows there
        /// is no COM and AxHost never creates it; there the stand-in of stubs/LabelerOCX, found by
        /// name so that this library needs no reference to it, plays the control and calls the
        /// multicaster.
        /// </summary>
        public AxprintPreview() : 
                base("671f3f5c-f69f-41c6-a69e-8b4851ae0fa0") {
            System.Type standIn = ((System.Environment.OSVersion.Platform != System.PlatformID.Win32NT) ? System.Type.GetType("LabelerOCX.PrintPreviewStandIn, LabelerOCXStandIn") : null);
            if ((standIn != null)) {
                this.eventMulticaster = new AxprintPreviewEventMulticaster(this);
                this.ocx = ((LabelerOCX._printPreview)(System.Activator.CreateInstance(standIn, this, this.eventMulticaster)));
            }
        }
        
        /// <summary>
        /// Mono's AxHost throws instead of making a window. The stand-in draws nothing, so while it
        /// plays the control the host stays without one.
        /// </summary>
        protected override void CreateHandle() {
            if (((this.ocx == null) || System.Runtime.InteropServices.Marshal.IsComObject(this.ocx))) {
                base.CreateHandle();
            }
        }
        
        /// <summary>
        /// Read-write pass-through. Hidden keeps the designer from writing the value into form
        /// initialization code, so it has to be set at run time once the control exists.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispId(1745027158)]
        public virtual short ShowPreview {
            get {
                // A null ocx means the COM object has not been created or could not be cast to
                // _printPreview. The exception names the member and says whether it was a get, set
                // or method call.
                if ((ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ShowPreview", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ShowPreview;
            }
            set {
                if ((ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ShowPreview", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ShowPreview = value;
            }
        }
        
        /// <summary>
        /// Read-only. The alias records that the COM type is a 32-bit integer, and Browsable(false)
        /// hides the property from the property grid.
        /// </summary>
        [System.Runtime.InteropServices.ComAliasNameAttribute("System.Int32")]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        [System.Runtime.InteropServices.DispId(-515)]
        public virtual int hwnd {
            get {
                if ((ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("hwnd", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.hwnd;
            }
        }
        
        /// <summary>
        /// Write-only: with no getter, the value last sent cannot be read back through this
        /// wrapper. The same holds for the Filter and Sort properties below.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        [System.Runtime.InteropServices.DispId(1745027218)]
        public virtual short CopiesToPrint {
            set {
                if ((ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CopiesToPrint", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.CopiesToPrint = value;
            }
        }
        
        /// <summary>
        /// Each Filter and Sort setter is bound to the COM member by its DispId, not by its name.
        /// The ids therefore have to stay as the control defines them.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        [System.Runtime.InteropServices.DispId(1745027217)]
        public virtual string Filter1 {
            set {
                if ((ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Filter1", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.Filter1 = value;
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        [System.Runtime.InteropServices.DispId(1745027216)]
        public virtual string Filter3 {
            set {
                if ((ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Filter3", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.Filter3 = value;
            }
        }

        /// <summary>
        /// The string is forwarded unchanged, null included. This wrapper checks neither its
        /// content nor how it combines with the other Sort and Filter values.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        [System.Runtime.InteropServices.DispId(1745027215)]
        public virtual string Sort2 {
            set {
                if ((ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Sort2", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.Sort2 = value;
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        [System.Runtime.InteropServices.DispId(1745027214)]
        public virtual string Sort3 {
            set {
                if ((ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Sort3", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.Sort3 = value;
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        [System.Runtime.InteropServices.DispId(1745027213)]
        public virtual string Sort1 {
            set {
                if ((ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Sort1", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.Sort1 = value;
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        [System.Runtime.InteropServices.DispId(1745027212)]
        public virtual string Filter2 {
            set {
                if ((ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Filter2", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.Filter2 = value;
            }
        }
        
        /// <summary>
        /// Raised only through RaiseOnFailing when the control makes the matching outgoing call.
        /// The sender is this host control, and the arguments are always an empty EventArgs.
        /// </summary>
        public event System.EventHandler Failing;
        
        public event System.EventHandler PrintingFailed;
        
        public event System.EventHandler PrintingStart;
        
        public event System.EventHandler PrintingDone;
        
        public event System.EventHandler Closing;
        
        /// <summary>
        /// Nothing in this class calls it, not even on its own resize, so callers who need it must
        /// call it themselves.
        /// </summary>
        public virtual void Control_Resize() {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Control_Resize", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.Control_Resize();
        }
        
        /// <summary>
        /// Calls the full OpenLabFile through reflection, passing the file name plus fixed defaults
        /// for the other ten arguments in the full overload's order: an empty printer name, "1" for
        /// sStartPrintRowZB, "1" for sStartPrintColZB, "0" for sPhoneBook, and empty names and
        /// values for all three filters.
        /// </summary>
        public virtual short OpenLabFile(ref string strLabFileName) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OpenLabFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[] {
                    strLabFileName,
                    "",
                    "1",
                    "1",
                    "0",
                    "",
                    "",
                    "",
                    "",
                    "",
                    ""};
            // varArgs and paramsArray are the same array. MethodInfo.Invoke writes by-reference
            // results back into it, which is why element 0 can be read after the call.
            object[] varArgs = paramsArray;
            System.Type ocxType = typeof(LabelerOCX._printPreview);
            // GetMethod looks the method up by name on the interface type, so the lookup depends
            // on the interface having a single member called OpenLabFile.
            System.Reflection.MethodInfo methodInfo = ocxType.GetMethod("OpenLabFile");
            short returnValue = ((short)(methodInfo.Invoke(ocx, varArgs)));
            // Only the file name is copied back to the caller; anything the control writes into
            // the ten default slots is discarded along with the array.
            strLabFileName = ((string)(paramsArray[0]));
            return returnValue;
        }
        
        /// <summary>
        /// Direct call. Every argument is passed by reference, so all eleven variables must be
        /// assigned before the call, and each one can receive a value the control writes back.
        /// </summary>
        public virtual short OpenLabFile(ref string strLabFileName, ref string strPrinterName, ref string sStartPrintRowZB, ref string sStartPrintColZB, ref string sPhoneBook, ref string strFilter1Name, ref string strFilter1Value, ref string strFilter2Name, ref string strFilter2Value, ref string strFilter3Name, ref string strFilter3Value) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OpenLabFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = ocx.OpenLabFile(ref strLabFileName, ref strPrinterName, ref sStartPrintRowZB, ref sStartPrintColZB, ref sPhoneBook, ref strFilter1Name, ref strFilter1Value, ref strFilter2Name, ref strFilter2Value, ref strFilter3Name, ref strFilter3Value);
            return returnValue;
        }
        
        /// <summary>
        /// Passes Missing.Value so the COM call sees objRsStuff as omitted rather than as null. The
        /// bool result is unboxed from Invoke's return value.
        /// </summary>
        public virtual bool PrintPrevLL() {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintPrevLL", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[] {
                    System.Reflection.Missing.Value};
            object[] varArgs = paramsArray;
            System.Type ocxType = typeof(LabelerOCX._printPreview);
            System.Reflection.MethodInfo methodInfo = ocxType.GetMethod("PrintPrevLL");
            bool returnValue = ((bool)(methodInfo.Invoke(ocx, varArgs)));
            return returnValue;
        }
        
        /// <summary>
        /// objRsStuff is passed by reference, so the caller's object may be replaced by whatever
        /// the control assigns to it.
        /// </summary>
        public virtual bool PrintPrevLL(ref object objRsStuff) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintPrevLL", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = ocx.PrintPrevLL(ref objRsStuff);
            return returnValue;
        }
        
        /// <summary>
        /// Returns the control's string exactly as given; any splitting into separate printer names
        /// is left to the caller.
        /// </summary>
        public virtual string GetPrinterNames() {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPrinterNames", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = ocx.GetPrinterNames();
            return returnValue;
        }
        
        public virtual string GetDefaultPrinterName() {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetDefaultPrinterName", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = ocx.GetDefaultPrinterName();
            return returnValue;
        }
        
        /// <summary>
        /// The short result is passed through without being mapped to bool, so its meaning follows
        /// the values the control returns.
        /// </summary>
        public virtual short IsPrintDone() {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IsPrintDone", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = ocx.IsPrintDone();
            return returnValue;
        }
        
        /// <summary>
        /// sPath is passed by reference, so the control may rewrite the caller's string as well as
        /// return a separate result.
        /// </summary>
        public virtual string SetupLabelerDllLogPath(ref string sPath) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetupLabelerDllLogPath", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = ocx.SetupLabelerDllLogPath(ref sPath);
            return returnValue;
        }
        
        /// <summary>
        /// No order among SetupGlobals, LoadMyResStrings, DestroyGlobals and the open methods is
        /// enforced here. Each call only checks that ocx exists.
        /// </summary>
        public virtual void SetupGlobals() {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetupGlobals", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.SetupGlobals();
        }
        
        public virtual void LoadMyResStrings() {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LoadMyResStrings", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.LoadMyResStrings();
        }
        
        public virtual bool DestroyGlobals() {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DestroyGlobals", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = ocx.DestroyGlobals();
            return returnValue;
        }
        
        /// <summary>
        /// Forwarded with no arguments; this class never calls it during creation or attachment.
        /// </summary>
        public virtual void SetControlHwnd() {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetControlHwnd", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.SetControlHwnd();
        }
        
        /// <summary>
        /// ClearLabelParameters, AddLabelParameter and OpenLabFileWithParam each forward a single
        /// call. This wrapper keeps no parameter list of its own, so whatever is collected lives
        /// only in the control.
        /// </summary>
        public virtual short ClearLabelParameters() {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ClearLabelParameters", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = ocx.ClearLabelParameters();
            return returnValue;
        }
        
        /// <summary>
        /// Takes a VBA.Collection by reference, so callers must build the COM collection type
        /// rather than a .NET collection. The key is passed as an object and may be replaced by the
        /// call.
        /// </summary>
        public virtual bool Exists(ref VBA.Collection col, ref object key) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Exists", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = ocx.Exists(ref col, ref key);
            return returnValue;
        }
        
        public virtual short AddLabelParameter(ref string paramName, ref string paramVal) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AddLabelParameter", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = ocx.AddLabelParameter(ref paramName, ref paramVal);
            return returnValue;
        }
        
        public virtual short OpenLabFileWithParam(ref string strLabFileName) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OpenLabFileWithParam", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = ocx.OpenLabFileWithParam(ref strLabFileName);
            return returnValue;
        }
        
        /// <summary>
        /// Uses the same defaults as the short OpenLabFile, but inserts true as bSetupGlobals in
        /// second place. For example, OpenLabFile2(ref name) sends name, true, "", "1", "1", "0"
        /// and then six empty strings.
        /// </summary>
        public virtual short OpenLabFile2(ref string strLabFileName) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OpenLabFile2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object[] paramsArray = new object[] {
                    strLabFileName,
                    true,
                    "",
                    "1",
                    "1",
                    "0",
                    "",
                    "",
                    "",
                    "",
                    "",
                    ""};
            object[] varArgs = paramsArray;
            System.Type ocxType = typeof(LabelerOCX._printPreview);
            System.Reflection.MethodInfo methodInfo = ocxType.GetMethod("OpenLabFile2");
            short returnValue = ((short)(methodInfo.Invoke(ocx, varArgs)));
            // As in OpenLabFile, element 0 is read back after Invoke, so only the file name
            // reaches the caller; the bSetupGlobals and default slots are dropped.
            strLabFileName = ((string)(paramsArray[0]));
            return returnValue;
        }
        
        /// <summary>
        /// Works like the full OpenLabFile with bSetupGlobals added after the file name; that flag
        /// is also passed by reference and can be changed by the control.
        /// </summary>
        public virtual short OpenLabFile2(ref string strLabFileName, ref bool bSetupGlobals, ref string strPrinterName, ref string sStartPrintRowZB, ref string sStartPrintColZB, ref string sPhoneBook, ref string strFilter1Name, ref string strFilter1Value, ref string strFilter2Name, ref string strFilter2Value, ref string strFilter3Name, ref string strFilter3Value) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OpenLabFile2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = ocx.OpenLabFile2(ref strLabFileName, ref bSetupGlobals, ref strPrinterName, ref sStartPrintRowZB, ref sStartPrintColZB, ref sPhoneBook, ref strFilter1Name, ref strFilter1Value, ref strFilter2Name, ref strFilter2Value, ref strFilter3Name, ref strFilter3Value);
            return returnValue;
        }

        /// <summary>
        /// Relies on ocx having been set by AttachInterfaces. The cookie subscribes the multicaster
        /// to the __printPreview outgoing interface. If either step throws, the exception is
        /// dropped, cookie stays null, and none of the five events will fire.
        /// </summary>
        protected override void CreateSink() {
            try {
                this.eventMulticaster = new AxprintPreviewEventMulticaster(this);
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(LabelerOCX.__printPreview));
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// When CreateSink failed, cookie is null and the resulting exception is caught here as
        /// well, so detaching never throws.
        /// </summary>
        protected override void DetachSink() {
            try {
                this.cookie.Disconnect();
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// GetOcx returns the created COM object, and the cast fails if that object lacks
        /// _printPreview. In that case the exception is dropped and ocx stays null, so later member
        /// calls throw InvalidActiveXStateException.
        /// </summary>
        protected override void AttachInterfaces() {
            try {
                this.ocx = ((LabelerOCX._printPreview)(this.GetOcx()));
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// Called from the multicaster on its outgoing call; it does nothing when no handler is
        /// attached. The other four RaiseOn methods follow the same pattern.
        /// </summary>
        internal void RaiseOnFailing(object sender, System.EventArgs e) {
            if ((this.Failing != null)) {
                this.Failing(sender, e);
            }
        }
        
        internal void RaiseOnPrintingFailed(object sender, System.EventArgs e) {
            if ((this.PrintingFailed != null)) {
                this.PrintingFailed(sender, e);
            }
        }
        
        internal void RaiseOnPrintingStart(object sender, System.EventArgs e) {
            if ((this.PrintingStart != null)) {
                this.PrintingStart(sender, e);
            }
        }
        
        internal void RaiseOnPrintingDone(object sender, System.EventArgs e) {
            if ((this.PrintingDone != null)) {
                this.PrintingDone(sender, e);
            }
        }
        
        internal void RaiseOnClosing(object sender, System.EventArgs e) {
            if ((this.Closing != null)) {
                this.Closing(sender, e);
            }
        }
    }
    
    /// <summary>
    /// ClassInterfaceType.None keeps COM from generating a class interface, so the connection point
    /// sees only the __printPreview methods this class implements.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxprintPreviewEventMulticaster : LabelerOCX.__printPreview {
        
        /// <summary>
        /// Host whose events this sink raises; set once in the constructor and never changed.
        /// </summary>
        private AxprintPreview parent;
        
        public AxprintPreviewEventMulticaster(AxprintPreview parent) {
            this.parent = parent;
        }

        /// <summary>
        /// Each method answers one outgoing call of the control and must keep the name and
        /// signature of __printPreview. It builds an empty EventArgs and reports the host control
        /// as sender, not the sink.
        /// </summary>
        public virtual void Failing() {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnFailing(this.parent, e);
        }


        public virtual void PrintingFailed() {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnPrintingFailed(this.parent, e);
        }


        public virtual void PrintingStart() {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnPrintingStart(this.parent, e);
        }


        public virtual void PrintingDone() {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnPrintingDone(this.parent, e);
        }


        /// <summary>
        /// Like the other four methods, it raises on the host, so it runs on whatever thread the
        /// COM control uses for the outgoing call.
        /// </summary>
        public virtual void Closing() {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnClosing(this.parent, e);
        }
    }
}

#pragma warning restore 1591
