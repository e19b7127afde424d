/*
 * Connects .NET event handlers to a COM print-preview event source, and declares the COM
 * interfaces used to call the label component. Each add_ method finds the connection point on the
 * wrapped container the first time it is needed. It then advises a new sink helper that holds one
 * delegate and records that helper in a list. The matching remove_ method unadvises the first
 * helper holding an equal delegate; if that helper was the last one, it releases the connection
 * point so the next add_ starts over. The COM source calls the sink's methods by DispId, and each
 * method forwards to its delegate only when one is set.
 */
namespace LabelerOCX
{    
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    
    /// <summary>
    /// The object handed to Advise, which the COM source calls through __printPreview. Each add_
    /// method sets exactly one delegate field on a fresh helper, so one helper answers one event
    /// and quietly ignores the other four.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class __printPreview_SinkHelper : __printPreview
    {
        
        /// <summary>
        /// These fields are public so the provider can fill them in after Advise has returned.
        /// </summary>
        public __printPreview_FailingEventHandler m_FailingDelegate;
        
        public __printPreview_PrintingFailedEventHandler m_PrintingFailedDelegate;
        
        public __printPreview_PrintingStartEventHandler m_PrintingStartDelegate;
        
        public __printPreview_PrintingDoneEventHandler m_PrintingDoneDelegate;
        
        public __printPreview_ClosingEventHandler m_ClosingDelegate;
        
        /// <summary>
        /// Holds the cookie returned by Advise, which remove_ passes back to Unadvise; it stays 0
        /// until the helper is advised.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Calls the Failing handler if one is set; on a helper built for another event this does
        /// nothing.
        /// </summary>
        public void Failing()
        {
            if ((this.m_FailingDelegate != null))
            {
                this.m_FailingDelegate();
            }
        }
        
        /// <summary>
        /// Calls the PrintingFailed handler if set, and otherwise does nothing.
        /// </summary>
        public void PrintingFailed()
        {
            if ((this.m_PrintingFailedDelegate != null))
            {
                this.m_PrintingFailedDelegate();
            }
        }
        
        /// <summary>
        /// Calls the PrintingStart handler if set, and otherwise does nothing.
        /// </summary>
        public void PrintingStart()
        {
            if ((this.m_PrintingStartDelegate != null))
            {
                this.m_PrintingStartDelegate();
            }
        }
        
        /// <summary>
        /// Calls the PrintingDone handler if set, and otherwise does nothing.
        /// </summary>
        public void PrintingDone()
        {
            if ((this.m_PrintingDoneDelegate != null))
            {
                this.m_PrintingDoneDelegate();
            }
        }
        
        /// <summary>
        /// Calls the Closing handler if set, and otherwise does nothing.
        /// </summary>
        public void Closing()
        {
            if ((this.m_ClosingDelegate != null))
            {
                this.m_ClosingDelegate();
            }
        }
        
        /// <summary>
        /// Because this constructor is internal, only this assembly creates helpers; every helper
        /// starts with no cookie and no delegates.
        /// </summary>
        internal __printPreview_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_FailingDelegate = null;
            this.m_PrintingFailedDelegate = null;
            this.m_PrintingStartDelegate = null;
            this.m_PrintingDoneDelegate = null;
            this.m_ClosingDelegate = null;
        }
    }
    
    internal sealed partial class __printPreview_EventProvider : __printPreview_Event, System.IDisposable
    {
        
        /// <summary>
        /// Field to store the connection point container object.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// This field stores the event sink helpers.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// This field stores the connection point.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// This method initializes the event provider.
        /// </summary>
        private void Init()
        {
            // Asks the container for the connection point whose IID is the GUID declared on
            // __printPreview, so the source calls sinks through that interface. Init also replaces
            // the helper list with an empty one. Every caller therefore runs it only while
            // m_ConnectionPoint is null, so helpers that are still advised are never dropped from
            // tracking.
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            System.Guid tmp = new System.Guid("1074537B-040A-4ACA-A972-111E88421689");
            m_ConnectionPointContainer.FindConnectionPoint(ref tmp, out pCP);
            m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCP));
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// This method Advise __printPreview_FailingEventHandler.
        /// </summary>
        public void add_Failing(__printPreview_FailingEventHandler handler)
        {
            int cookie;
            // All add_ and remove_ methods lock on this same instance, so the helper list and the
            // connection point always change together.
            System.Threading.Monitor.Enter(this);
            try
            {
                // The connection point is null before the first subscription, and again after the
                // last one is removed.
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                __printPreview_SinkHelper helper = new @__printPreview_SinkHelper();
                // Advise runs before the delegate is stored, so an event arriving in between finds
                // a null delegate and is skipped. If Advise throws, the helper is never added to
                // the list, and finally still releases the lock.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_FailingDelegate = handler;
                // Each add makes its own subscription. Adding the same handler twice gives two
                // helpers, so the handler runs twice per event.
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// This method Unadvise __printPreview_FailingEventHandler.
        /// </summary>
        public void remove_Failing(__printPreview_FailingEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // A null list means nothing is subscribed, either never or since the last removal,
                // so remove_ does nothing.
                if ((this.m_aEventSinkHelpers != null))
                {
                    // Capturing the count before the loop is sound because the loop breaks
                    // straight after RemoveAt and never reads past the change.
                    int len = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    while ((i < len))
                    {
                        __printPreview_SinkHelper helper;
                        helper = ((__printPreview_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // Delegate equality compares target and method, and a null handler never
                        // matches. Only the first matching helper is removed, so a handler added
                        // twice needs two removes.
                        if ((((helper.m_FailingDelegate != null) 
                                    && (helper.m_FailingDelegate.Equals(handler) == true)) 
                                    == true))
                        {
                            // The helper leaves the list before Unadvise is called, so if Unadvise
                            // throws, the helper is no longer tracked.
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // A starting count above 1 means other helpers remain, so the
                            // connection point stays in use.
                            if ((len > 1))
                            {
                                break;
                            }
                            // The last helper is gone, so the connection point is released and the
                            // list dropped, and the next add_ rebuilds both through Init. Example:
                            // with one Closing and one Failing helper, removing Closing sees a
                            // count of 2 and stops here; removing Failing afterwards sees a count
                            // of 1 and releases.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                        i = (i + 1);
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// This method Advise __printPreview_PrintingFailedEventHandler.
        /// </summary>
        public void add_PrintingFailed(__printPreview_PrintingFailedEventHandler handler)
        {
            // Same subscription steps as add_Failing, storing the handler in
            // m_PrintingFailedDelegate.
            int cookie;
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                __printPreview_SinkHelper helper = new @__printPreview_SinkHelper();
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_PrintingFailedDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// This method Unadvise __printPreview_PrintingFailedEventHandler.
        /// </summary>
        public void remove_PrintingFailed(__printPreview_PrintingFailedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int len = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    while ((i < len))
                    {
                        __printPreview_SinkHelper helper;
                        helper = ((__printPreview_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // Matches on m_PrintingFailedDelegate only, so a helper subscribed for
                        // another event is never removed here even if it holds the same method.
                        if ((((helper.m_PrintingFailedDelegate != null) 
                                    && (helper.m_PrintingFailedDelegate.Equals(handler) == true)) 
                                    == true))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((len > 1))
                            {
                                break;
                            }
                            // Releases the connection point only when the removed helper was the
                            // last subscription of any kind.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                        i = (i + 1);
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// This method Advise __printPreview_PrintingStartEventHandler.
        /// </summary>
        public void add_PrintingStart(__printPreview_PrintingStartEventHandler handler)
        {
            // Same subscription steps as add_Failing, storing the handler in
            // m_PrintingStartDelegate.
            int cookie;
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                __printPreview_SinkHelper helper = new @__printPreview_SinkHelper();
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_PrintingStartDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// This method Unadvise __printPreview_PrintingStartEventHandler.
        /// </summary>
        public void remove_PrintingStart(__printPreview_PrintingStartEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int len = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    while ((i < len))
                    {
                        __printPreview_SinkHelper helper;
                        helper = ((__printPreview_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // Matches on m_PrintingStartDelegate only; an unknown handler leaves
                        // everything unchanged.
                        if ((((helper.m_PrintingStartDelegate != null) 
                                    && (helper.m_PrintingStartDelegate.Equals(handler) == true)) 
                                    == true))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((len > 1))
                            {
                                break;
                            }
                            // Reached only when one helper was left, which resets the provider to
                            // its never-subscribed state.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                        i = (i + 1);
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// This method Advise __printPreview_PrintingDoneEventHandler.
        /// </summary>
        public void add_PrintingDone(__printPreview_PrintingDoneEventHandler handler)
        {
            // Same subscription steps as add_Failing, storing the handler in
            // m_PrintingDoneDelegate.
            int cookie;
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                __printPreview_SinkHelper helper = new @__printPreview_SinkHelper();
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_PrintingDoneDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// This method Unadvise __printPreview_PrintingDoneEventHandler.
        /// </summary>
        public void remove_PrintingDone(__printPreview_PrintingDoneEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int len = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    while ((i < len))
                    {
                        __printPreview_SinkHelper helper;
                        helper = ((__printPreview_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // Matches on m_PrintingDoneDelegate only, and removes just the first equal
                        // entry.
                        if ((((helper.m_PrintingDoneDelegate != null) 
                                    && (helper.m_PrintingDoneDelegate.Equals(handler) == true)) 
                                    == true))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((len > 1))
                            {
                                break;
                            }
                            // Frees the connection point once no helper of any event type remains.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                        i = (i + 1);
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// This method Advise __printPreview_ClosingEventHandler.
        /// </summary>
        public void add_Closing(__printPreview_ClosingEventHandler handler)
        {
            // Same subscription steps as add_Failing, storing the handler in m_ClosingDelegate.
            int cookie;
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                __printPreview_SinkHelper helper = new @__printPreview_SinkHelper();
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ClosingDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// This method Unadvise __printPreview_ClosingEventHandler.
        /// </summary>
        public void remove_Closing(__printPreview_ClosingEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int len = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    while ((i < len))
                    {
                        __printPreview_SinkHelper helper;
                        helper = ((__printPreview_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // Matches on m_ClosingDelegate only, and removes just the first equal
                        // entry.
                        if ((((helper.m_ClosingDelegate != null) 
                                    && (helper.m_ClosingDelegate.Equals(handler) == true)) 
                                    == true))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((len > 1))
                            {
                                break;
                            }
                            // Frees the connection point once no helper of any event type remains.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                        i = (i + 1);
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The cast throws if the object does not implement IConnectionPointContainer. The
        /// connection point itself is not looked up until the first add_ call.
        /// </summary>
        public __printPreview_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Runs Finalize, then suppresses finalization so the garbage collector does not run it a
        /// second time.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
    
    /// <summary>
    /// The outgoing event interface is pure IDispatch, so the source binds each call by DispId
    /// rather than by declaration order. Changing a DispId would route that event to a different
    /// sink method.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("1074537B-040A-4ACA-A972-111E88421689")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface __printPreview
    {
        
        /// <summary>
        /// DispId 4 binds to Failing even though it is declared first; the IDs, not the order,
        /// decide which method runs.
        /// </summary>
        [PreserveSig]
        [DispId(4)]
        void Failing();
        
        [PreserveSig]
        [DispId(5)]
        void PrintingFailed();
        
        [PreserveSig]
        [DispId(1)]
        void PrintingStart();
        
        [PreserveSig]
        [DispId(2)]
        void PrintingDone();
        
        [PreserveSig]
        [DispId(3)]
        void Closing();
    }

    /// <summary>
    /// These handlers take no arguments, so subscribers learn only which event fired.
    /// ComVisible(false) keeps the delegate types out of COM.
    /// </summary>
    [ComVisible(false)]
    public delegate void __printPreview_FailingEventHandler();

    [ComVisible(false)]
    public delegate void __printPreview_PrintingFailedEventHandler();

    [ComVisible(false)]
    public delegate void __printPreview_PrintingStartEventHandler();

    [ComVisible(false)]
    public delegate void __printPreview_PrintingDoneEventHandler();

    [ComVisible(false)]
    public delegate void __printPreview_ClosingEventHandler();
    
    /// <summary>
    /// The interface is dual and not marked IDispatch-only, so calls go through the vtable. The
    /// declaration order of members must therefore match the component's layout, in addition to the
    /// DispIds.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("14389D57-FDF6-4AEF-9CEE-AFDE4C17C78F")]
    public interface _clsStart
    {
        
        /// <summary>
        /// Every parameter is a ref BStr, so callers must pass variables, and the component may
        /// write values back into them. By default the printer name and filters are empty, the
        /// start row and column are "1", and sPhoneBook is "0". The filters come as three
        /// name/value pairs.
        /// </summary>
        [DispId(1610809350)]
        void OpenLabFile(
            [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strLabFileName, 
            [Optional, DefaultParameterValue("")] [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strPrinterName, 
            [Optional, DefaultParameterValue("1")] [In, Out, MarshalAs(UnmanagedType.BStr)] ref string sStartPrintRowZB, 
            [Optional, DefaultParameterValue("1")] [In, Out, MarshalAs(UnmanagedType.BStr)] ref string sStartPrintColZB, 
            [Optional, DefaultParameterValue("0")] [In, Out, MarshalAs(UnmanagedType.BStr)] ref string sPhoneBook, 
            [Optional, DefaultParameterValue("")] [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strFilter1Name, 
            [Optional, DefaultParameterValue("")] [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strFilter1Value, 
            [Optional, DefaultParameterValue("")] [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strFilter2Name, 
            [Optional, DefaultParameterValue("")] [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strFilter2Value, 
            [Optional, DefaultParameterValue("")] [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strFilter3Name, 
            [Optional, DefaultParameterValue("")] [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strFilter3Value);
        
        /// <summary>
        /// Returns all printer names as one BStr; how the names are separated is not defined here.
        /// </summary>
        [DispId(1610809351)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPrinterNames();
        
        /// <summary>
        /// Returns a single BStr with the default printer's name.
        /// </summary>
        [DispId(1610809352)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDefaultPrinterName();
        
        /// <summary>
        /// Takes the log path by ref and also returns a string, so the component can report back
        /// through either.
        /// </summary>
        [DispId(1610809353)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string SetupLabelerDllLogPath([In, Out, MarshalAs(UnmanagedType.BStr)] ref string sPath);
        
        /// <summary>
        /// Takes no arguments and returns nothing; nothing in this code enforces calling it before
        /// or after the other members.
        /// </summary>
        [DispId(1610809354)]
        void SetupGlobals();

        /// <summary>
        /// The counterpart to SetupGlobals, with the same empty signature and no enforced order.
        /// </summary>
        [DispId(1610809355)]
        void DestroyGlobals();
    }
}
