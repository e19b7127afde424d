/*
 * The declarations the rest of the interop names and does not hold: the coclass interfaces
 * printPreview and clsStart, the event interface __printPreview_Event with its provider's missing
 * half, printPreviewClass's properties and events, and the VBA.Collection parameter type of Exists.
 */
namespace VBA
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The collection type of _printPreview.Exists, passed as an interface pointer.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Collection
    {
    }
}

namespace LabelerOCX
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The coclass interface of the print-preview control: its default interface and its events.
    /// </summary>
    [ComImport]
    [Guid("814EC39A-291C-4E7C-B3D3-E9F5B9453638")]
    [CoClass(typeof(printPreviewClass))]
    public interface printPreview : _printPreview, __printPreview_Event
    {
    }

    /// <summary>
    /// The coclass interface of the creatable starter object.
    /// </summary>
    [ComImport]
    [Guid("14389D57-FDF6-4AEF-9CEE-AFDE4C17C78F")]
    [CoClass(typeof(clsStartClass))]
    public interface clsStart : _clsStart
    {
    }

    /// <summary>
    /// The .NET events of the outgoing __printPreview interface; __printPreview_EventProvider
    /// connects them to the control's connection point.
    /// </summary>
    [ComEventInterface(typeof(__printPreview), typeof(__printPreview_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface __printPreview_Event
    {
        /// <summary>
        /// Each event here stands for a method of the outgoing __printPreview interface, and the
        /// ComEventInterface attribute makes the runtime hand subscriptions to
        /// __printPreview_EventProvider.
        /// </summary>
        event __printPreview_FailingEventHandler Failing;
        event __printPreview_PrintingFailedEventHandler PrintingFailed;
        event __printPreview_PrintingStartEventHandler PrintingStart;
        event __printPreview_PrintingDoneEventHandler PrintingDone;
        event __printPreview_ClosingEventHandler Closing;
    }

    internal sealed partial class __printPreview_EventProvider
    {
        /// <summary>
        /// Each event is implemented explicitly, so it can be reached only through
        /// __printPreview_Event, and its accessors pass the delegate on to add_Failing and
        /// remove_Failing, which do the connection-point work.
        /// </summary>
        event __printPreview_FailingEventHandler __printPreview_Event.Failing { add { add_Failing(value); } remove { remove_Failing(value); } }
        event __printPreview_PrintingFailedEventHandler __printPreview_Event.PrintingFailed { add { add_PrintingFailed(value); } remove { remove_PrintingFailed(value); } }
        event __printPreview_PrintingStartEventHandler __printPreview_Event.PrintingStart { add { add_PrintingStart(value); } remove { remove_PrintingStart(value); } }
        event __printPreview_PrintingDoneEventHandler __printPreview_Event.PrintingDone { add { add_PrintingDone(value); } remove { remove_PrintingDone(value); } }
        event __printPreview_ClosingEventHandler __printPreview_Event.Closing { add { add_Closing(value); } remove { remove_Closing(value); } }

        /// <summary>
        /// The cleanup Dispose runs: every advised helper is unadvised and the connection point
        /// released, so the next add_ starts over through Init.
        /// </summary>
        public void Finalize()
        {
            // Locking on the provider object itself keeps the cleanup from running alongside any
            // other code that locks the same instance, so the helper list does not change while it
            // is walked.
            System.Threading.Monitor.Enter(this);
            try
            {
                // With no connection point there is nothing to unadvise, so only the fields are
                // reset.
                if (this.m_ConnectionPoint != null)
                {
                    // Each helper carries the cookie it received when it was advised, and that
                    // cookie is the only way to detach that particular sink.
                    foreach (__printPreview_SinkHelper helper in this.m_aEventSinkHelpers)
                    {
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    // This drops the runtime callable wrapper's reference to the connection point,
                    // so the object is not kept alive until a garbage collection.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                }
                // Clearing both fields marks the provider as unconnected, which is what the next
                // subscription checks before it connects again.
                this.m_ConnectionPoint = null;
                this.m_aEventSinkHelpers = null;
            }
            catch (Exception)
            {
            }
            finally
            {
                // Exit sits in finally, so the lock is released even when unadvising throws.
                System.Threading.Monitor.Exit(this);
            }
        }
    }

    public partial class printPreviewClass
    {
        /// <summary>
        /// The DispId matches the one on _printPreview.ShowPreview, because late-bound callers find
        /// the property by this number whichever type they hold.
        /// </summary>
        [DispId(1745027158)]
        public virtual extern short ShowPreview
        {
            // InternalCall with MethodCodeType.Runtime means the runtime supplies the accessor
            // body, which forwards the call to the COM object, so no managed code runs.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1745027158)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1745027158)]
            [param: In]
            set;
        }

        /// <summary>
        /// -515 is the standard DISPID_HWND, the control's window handle, and this property has
        /// only a getter.
        /// </summary>
        [DispId(-515)]
        public virtual extern int hwnd
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(-515)]
            get;
        }

        /// <summary>
        /// There is only a setter, so the copy count can be written but not read back from .NET.
        /// </summary>
        [DispId(1745027218)]
        public virtual extern short CopiesToPrint
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1745027218)]
            [param: In]
            set;
        }

        /// <summary>
        /// Filter1 to Filter3 and Sort1 to Sort3 are write-only BSTR properties whose DispIds do
        /// not follow name order (Filter1 is 1745027217, Filter2 is 1745027212), so any change must
        /// match them by number, not by name.
        /// </summary>
        [DispId(1745027217)]
        public virtual extern string Filter1
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1745027217)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(1745027216)]
        public virtual extern string Filter3
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1745027216)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(1745027215)]
        public virtual extern string Sort2
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1745027215)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(1745027214)]
        public virtual extern string Sort3
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1745027214)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(1745027213)]
        public virtual extern string Sort1
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1745027213)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(1745027212)]
        public virtual extern string Filter2
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1745027212)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// These extern events are the class's side of __printPreview_Event, and their
        /// subscriptions end up in the event provider's add_ and remove_ methods.
        /// </summary>
        public virtual extern event __printPreview_FailingEventHandler Failing;
        public virtual extern event __printPreview_PrintingFailedEventHandler PrintingFailed;
        public virtual extern event __printPreview_PrintingStartEventHandler PrintingStart;
        public virtual extern event __printPreview_PrintingDoneEventHandler PrintingDone;
        public virtual extern event __printPreview_ClosingEventHandler Closing;
    }
}
