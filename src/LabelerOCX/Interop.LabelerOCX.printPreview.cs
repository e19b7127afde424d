/*
 * Declares the .NET bindings to a COM label-printing component: one dual interface, _printPreview,
 * and one creatable coclass, clsStartClass. No member has a managed body; every call is marshalled
 * by the runtime to the registered COM object, which does all the work. Strings cross the boundary
 * as BSTRs, VARIANTs or 16-bit integers, as each attribute declares. The declarations impose no
 * call order, so any required sequencing is up to the component.
 */
namespace LabelerOCX
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The interface is dual and dispatchable, so callers can reach it through the vtable or
    /// through IDispatch. For a ComImport interface, the order of the methods below defines the
    /// vtable slots. Reordering, inserting or removing a member would make vtable calls land on the
    /// wrong method.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("814EC39A-291C-4E7C-B3D3-E9F5B9453638")]
    [ComImport()]
    public interface _printPreview
    {
        /// <summary>
        /// Each DispId must match the component's type library, because late-bound callers invoke
        /// methods by these numbers, not by name.
        /// </summary>
        [DispId(1610809431)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Control_Resize();
        /// <summary>
        /// Every parameter is a ref BSTR marked In and Out, so the component may overwrite the
        /// caller's string variables. All parameters after the file name are optional. For example,
        /// passing only a file name sends printer "", row "1", column "1", sPhoneBook "0" and six
        /// empty filter strings. Row and column go as text, so starting at row 2 means passing "2".
        /// The result comes back as a 16-bit short.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.I2)]
        [DispId(1610809432)]
        short OpenLabFile(
            [MarshalAs(UnmanagedType.BStr)] 
            [In()]
            [Out()]
            ref string strLabFileName, 
            [MarshalAs(UnmanagedType.BStr)] 
            [Optional()]
            [DefaultParameterValue("")]
            [In()]
            [Out()]
            ref string strPrinterName, 
            [MarshalAs(UnmanagedType.BStr)] 
            [Optional()]
            [DefaultParameterValue("1")]
            [In()]
            [Out()]
            ref string sStartPrintRowZB, 
            [MarshalAs(UnmanagedType.BStr)] 
            [Optional()]
            [DefaultParameterValue("1")]
            [In()]
            [Out()]
            ref string sStartPrintColZB, 
            [MarshalAs(UnmanagedType.BStr)] 
            [Optional()]
            [DefaultParameterValue("0")]
            [In()]
            [Out()]
            ref string sPhoneBook, 
            [MarshalAs(UnmanagedType.BStr)] 
            [Optional()]
            [DefaultParameterValue("")]
            [In()]
            [Out()]
            ref string strFilter1Name, 
            [MarshalAs(UnmanagedType.BStr)] 
            [Optional()]
            [DefaultParameterValue("")]
            [In()]
            [Out()]
            ref string strFilter1Value, 
            [MarshalAs(UnmanagedType.BStr)] 
            [Optional()]
            [DefaultParameterValue("")]
            [In()]
            [Out()]
            ref string strFilter2Name, 
            [MarshalAs(UnmanagedType.BStr)] 
            [Optional()]
            [DefaultParameterValue("")]
            [In()]
            [Out()]
            ref string strFilter2Value, 
            [MarshalAs(UnmanagedType.BStr)] 
            [Optional()]
            [DefaultParameterValue("")]
            [In()]
            [Out()]
            ref string strFilter3Name, 
            [MarshalAs(UnmanagedType.BStr)] 
            [Optional()]
            [DefaultParameterValue("")]
            [In()]
            [Out()]
            ref string strFilter3Value);
        /// <summary>
        /// The optional argument is marshalled as a VARIANT (UnmanagedType.Struct), so any
        /// COM-compatible object or nothing can be passed. The VARIANT_BOOL result is converted to
        /// a .NET bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        [DispId(1610809433)]
        bool PrintPrevLL(
            [MarshalAs(UnmanagedType.Struct)] 
            [Optional()]
            [In()]
            [Out()]
            ref object objRsStuff);
        /// <summary>
        /// Returns all printer names as one BSTR rather than an array, so any splitting happens on
        /// the caller's side.
        /// </summary>
        [DispId(1610809434)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPrinterNames();
        /// <summary>
        /// Returns a single BSTR that can be compared with entries from GetPrinterNames or passed
        /// as strPrinterName.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809435)]
        string GetDefaultPrinterName();
        /// <summary>
        /// Reports completion as a 16-bit short, not a bool, so callers must compare against the
        /// component's numeric codes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.I2)]
        [DispId(1610809436)]
        short IsPrintDone();
        /// <summary>
        /// The path is passed by reference as In and Out, so the component may rewrite the caller's
        /// variable. A separate BSTR is also returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809437)]
        string SetupLabelerDllLogPath(
            [MarshalAs(UnmanagedType.BStr)] 
            [In()]
            [Out()]
            ref string sPath);
        /// <summary>
        /// Takes and returns nothing, so any state it prepares stays inside the component between
        /// calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809438)]
        void SetupGlobals();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809475)]
        void LoadMyResStrings();
        /// <summary>
        /// No MarshalAs is given for the bool result, so it uses the interop default for COM
        /// interfaces.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809483)]
        bool DestroyGlobals();
        [DispId(1745027158)]
        short ShowPreview
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1745027158)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1745027158)]
            [param: In()]
            set;
        }
        [DispId(-515)]
        int hwnd
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(-515)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809533)]
        void SetControlHwnd();
        [DispId(1745027218)]
        short CopiesToPrint
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1745027218)]
            [param: In()]
            set;
        }
        [DispId(1745027217)]
        string Filter1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1745027217)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(1745027216)]
        string Filter3
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1745027216)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(1745027215)]
        string Sort2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1745027215)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(1745027214)]
        string Sort3
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1745027214)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(1745027213)]
        string Sort1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1745027213)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(1745027212)]
        string Filter2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1745027212)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.I2)]
        [DispId(1610809534)]
        short ClearLabelParameters();
        /// <summary>
        /// Takes a VBA.Collection by interface and a key as a VARIANT, so the key may be a string
        /// or a number. Both are ref, so the component may replace either object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        [DispId(1610809535)]
        bool Exists(
            [MarshalAs(UnmanagedType.Interface)] 
            [In()]
            [Out()]
            ref VBA.Collection col, 
            [MarshalAs(UnmanagedType.Struct)] 
            [In()]
            [Out()]
            ref object Key);
        /// <summary>
        /// Sends one name/value pair as two ref BSTRs and returns a short status. The pairs are
        /// kept by the component, and ClearLabelParameters returns a short status as well.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.I2)]
        [DispId(1610809537)]
        short AddLabelParameter(
            [MarshalAs(UnmanagedType.BStr)] 
            [In()]
            [Out()]
            ref string paramName, 
            [MarshalAs(UnmanagedType.BStr)] 
            [In()]
            [Out()]
            ref string paramVal);
        /// <summary>
        /// Takes only the file name. Printer, start position and filters are not arguments here,
        /// unlike OpenLabFile and OpenLabFile2.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.I2)]
        [DispId(1610809538)]
        short OpenLabFileWithParam(
            [MarshalAs(UnmanagedType.BStr)] 
            [In()]
            [Out()]
            ref string strLabFileName);
        /// <summary>
        /// Mirrors OpenLabFile but adds bSetupGlobals in second position, defaulting to true.
        /// Because of that insertion, positional callers must not reuse an OpenLabFile argument
        /// list unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.I2)]
        [DispId(1610809539)]
        short OpenLabFile2(
            [MarshalAs(UnmanagedType.BStr)] 
            [In()]
            [Out()]
            ref string strLabFileName, 
            [Optional()]
            [DefaultParameterValue(true)]
            [In()]
            [Out()]
            ref bool bSetupGlobals, 
            [MarshalAs(UnmanagedType.BStr)] 
            [Optional()]
            [DefaultParameterValue("")]
            [In()]
            [Out()]
            ref string strPrinterName, 
            [MarshalAs(UnmanagedType.BStr)] 
            [Optional()]
            [DefaultParameterValue("1")]
            [In()]
            [Out()]
            ref string sStartPrintRowZB, 
            [MarshalAs(UnmanagedType.BStr)] 
            [Optional()]
            [DefaultParameterValue("1")]
            [In()]
            [Out()]
            ref string sStartPrintColZB, 
            [MarshalAs(UnmanagedType.BStr)] 
            [Optional()]
            [DefaultParameterValue("0")]
            [In()]
            [Out()]
            ref string sPhoneBook, 
            [MarshalAs(UnmanagedType.BStr)] 
            [Optional()]
            [DefaultParameterValue("")]
            [In()]
            [Out()]
            ref string strFilter1Name, 
            [MarshalAs(UnmanagedType.BStr)] 
            [Optional()]
            [DefaultParameterValue("")]
            [In()]
            [Out()]
            ref string strFilter1Value, 
            [MarshalAs(UnmanagedType.BStr)] 
            [Optional()]
            [DefaultParameterValue("")]
            [In()]
            [Out()]
            ref string strFilter2Name, 
            [MarshalAs(UnmanagedType.BStr)] 
            [Optional()]
            [DefaultParameterValue("")]
            [In()]
            [Out()]
            ref string strFilter2Value, 
            [MarshalAs(UnmanagedType.BStr)] 
            [Optional()]
            [DefaultParameterValue("")]
            [In()]
            [Out()]
            ref string strFilter3Name, 
            [MarshalAs(UnmanagedType.BStr)] 
            [Optional()]
            [DefaultParameterValue("")]
            [In()]
            [Out()]
            ref string strFilter3Value);
    }
    
    /// <summary>
    /// FCanCreate together with ComImport lets managed code write new clsStartClass(). The runtime
    /// then creates the COM object by this GUID, which must be registered on the machine.
    /// ClassInterfaceType.None stops .NET from generating a class interface, so calls go through
    /// the implemented interfaces.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("914B29F1-C24D-4F8D-A79E-DF7BE1C9F8B3")]
    [ComImport()]
    public class clsStartClass : _clsStart, clsStart
    {
        
        /// <summary>
        /// Takes the same eleven optional ref BSTR parameters and defaults as
        /// _printPreview.OpenLabFile. This coclass version returns nothing, so no status code is
        /// available from this entry point.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809350)]
        public virtual extern void OpenLabFile(
            [MarshalAs(UnmanagedType.BStr)] 
            [In()]
            [Out()]
            ref string strLabFileName, 
            [MarshalAs(UnmanagedType.BStr)] 
            [Optional()]
            [DefaultParameterValue("")]
            [In()]
            [Out()]
            ref string strPrinterName, 
            [MarshalAs(UnmanagedType.BStr)] 
            [Optional()]
            [DefaultParameterValue("1")]
            [In()]
            [Out()]
            ref string sStartPrintRowZB, 
            [MarshalAs(UnmanagedType.BStr)] 
            [Optional()]
            [DefaultParameterValue("1")]
            [In()]
            [Out()]
            ref string sStartPrintColZB, 
            [MarshalAs(UnmanagedType.BStr)] 
            [Optional()]
            [DefaultParameterValue("0")]
            [In()]
            [Out()]
            ref string sPhoneBook, 
            [MarshalAs(UnmanagedType.BStr)] 
            [Optional()]
            [DefaultParameterValue("")]
            [In()]
            [Out()]
            ref string strFilter1Name, 
            [MarshalAs(UnmanagedType.BStr)] 
            [Optional()]
            [DefaultParameterValue("")]
            [In()]
            [Out()]
            ref string strFilter1Value, 
            [MarshalAs(UnmanagedType.BStr)] 
            [Optional()]
            [DefaultParameterValue("")]
            [In()]
            [Out()]
            ref string strFilter2Name, 
            [MarshalAs(UnmanagedType.BStr)] 
            [Optional()]
            [DefaultParameterValue("")]
            [In()]
            [Out()]
            ref string strFilter2Value, 
            [MarshalAs(UnmanagedType.BStr)] 
            [Optional()]
            [DefaultParameterValue("")]
            [In()]
            [Out()]
            ref string strFilter3Name, 
            [MarshalAs(UnmanagedType.BStr)] 
            [Optional()]
            [DefaultParameterValue("")]
            [In()]
            [Out()]
            ref string strFilter3Value);

        /// <summary>
        /// Returns the installed printer names as a single BSTR, dispatched through this coclass's
        /// own DispId rather than _printPreview's.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809351)]
        public virtual extern string GetPrinterNames();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809352)]
        public virtual extern string GetDefaultPrinterName();

        /// <summary>
        /// Marshals the path both ways and returns a BSTR, like the _printPreview member of the
        /// same name, but under a different DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809353)]
        public virtual extern string SetupLabelerDllLogPath(
            [MarshalAs(UnmanagedType.BStr)] 
            [In()]
            [Out()]
            ref string sPath);

        /// <summary>
        /// An extern virtual with no managed body, so the call is forwarded to the COM object and
        /// nothing runs in .NET.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809354)]
        public virtual extern void SetupGlobals();

        /// <summary>
        /// Unlike the _printPreview version, this one returns nothing, so callers get no indication
        /// of whether cleanup happened.
        /// </summary>
        [DispId(1610809355)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DestroyGlobals();
    }
}
