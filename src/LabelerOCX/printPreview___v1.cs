/*
 * Declares the managed view of a COM label-printing control's interface, so that .NET code can
 * call the control through interop instead of late binding. Each member has a dispatch ID and an
 * InternalCall marker, so nothing here has a body and the runtime forwards every call to the COM
 * object. Strings cross the boundary as BSTRs. Most method arguments are passed by reference in
 * both directions, so the control can write values back into the caller's variables. Filters, sort
 * keys and copy count are write-only properties. Methods open a layout file, run a preview or
 * print, and query printers and job status.
 */
namespace LabelerOCX {
    
    
    /// <summary>
    /// The GUID is the interface ID that a cast from a COM object to this type requests through
    /// QueryInterface, so it must equal the one in the control's type library or the cast throws
    /// InvalidCastException. The interface has no InterfaceType attribute, so it is treated as dual
    /// and calls go through the vtable. Members must therefore stay in their declared order:
    /// inserting, removing or reordering one shifts every later slot and calls the wrong native
    /// method. FHidden only hides the interface from type-library browsers.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("B415ECEB-CE17-4073-9E5E-705D1411AD0F")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface printPreview___v1 {
        
        /// <summary>
        /// Takes no arguments and returns nothing. PreserveSig is not set here or anywhere below,
        /// so a failing HRESULT from the control always reaches managed code as a COMException
        /// rather than as a return value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809431)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Control_Resize();
        
        /// <summary>
        /// Every argument is a BSTR passed by reference with both In and Out, so the control
        /// receives the caller's string and whatever it leaves there is copied back into the
        /// caller's variable. Only the file name is required. If a C# caller omits the rest, the
        /// printer name and the three filter name/value pairs arrive as empty strings, the start
        /// row and column as "1", and sPhoneBook as "0". Row and column are text, so an int such as
        /// 3 must be passed as "3". The short result comes straight from the control.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809432)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        short OpenLabFile(
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.OutAttribute()] 
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    ref string strLabFileName, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.OutAttribute()] 
                    [System.Runtime.InteropServices.OptionalAttribute()] 
                    [System.Runtime.InteropServices.DefaultParameterValueAttribute("")] 
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    ref string strPrinterName, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.OutAttribute()] 
                    [System.Runtime.InteropServices.OptionalAttribute()] 
                    [System.Runtime.InteropServices.DefaultParameterValueAttribute("1")] 
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    ref string sStartPrintRowZB, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.OutAttribute()] 
                    [System.Runtime.InteropServices.OptionalAttribute()] 
                    [System.Runtime.InteropServices.DefaultParameterValueAttribute("1")] 
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    ref string sStartPrintColZB, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.OutAttribute()] 
                    [System.Runtime.InteropServices.OptionalAttribute()] 
                    [System.Runtime.InteropServices.DefaultParameterValueAttribute("0")] 
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    ref string sPhoneBook, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.OutAttribute()] 
                    [System.Runtime.InteropServices.OptionalAttribute()] 
                    [System.Runtime.InteropServices.DefaultParameterValueAttribute("")] 
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    ref string strFilter1Name, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.OutAttribute()] 
                    [System.Runtime.InteropServices.OptionalAttribute()] 
                    [System.Runtime.InteropServices.DefaultParameterValueAttribute("")] 
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    ref string strFilter1Value, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.OutAttribute()] 
                    [System.Runtime.InteropServices.OptionalAttribute()] 
                    [System.Runtime.InteropServices.DefaultParameterValueAttribute("")] 
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    ref string strFilter2Name, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.OutAttribute()] 
                    [System.Runtime.InteropServices.OptionalAttribute()] 
                    [System.Runtime.InteropServices.DefaultParameterValueAttribute("")] 
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    ref string strFilter2Value, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.OutAttribute()] 
                    [System.Runtime.InteropServices.OptionalAttribute()] 
                    [System.Runtime.InteropServices.DefaultParameterValueAttribute("")] 
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    ref string strFilter3Name, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.OutAttribute()] 
                    [System.Runtime.InteropServices.OptionalAttribute()] 
                    [System.Runtime.InteropServices.DefaultParameterValueAttribute("")] 
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    ref string strFilter3Value);
        
        /// <summary>
        /// The argument is marshaled as a VARIANT, so a COM object, a boxed value or null can be
        /// passed, and because it is by reference the control may replace it. It is optional with
        /// no default value, so leaving it out sends a missing-argument VARIANT rather than an
        /// empty one. The bool result travels as a VARIANT_BOOL, the default for bool on a COM
        /// interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809433)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool PrintPrevLL(
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.OutAttribute()] 
                    [System.Runtime.InteropServices.OptionalAttribute()] 
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] 
                    ref object objRsStuff);
        
        /// <summary>
        /// Returns every name in a single BSTR rather than an array, so a caller that wants a list
        /// must split the text itself; this declaration does not define the separator.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809434)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetPrinterNames();
        
        /// <summary>
        /// Takes no arguments and returns one name as a BSTR, which the marshaler copies into a
        /// managed string and then frees.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809435)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetDefaultPrinterName();
        
        /// <summary>
        /// Returns a short rather than a bool, so the value the control reports arrives unchanged
        /// and its meaning is decided by the control.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809436)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        short IsPrintDone();
        
        /// <summary>
        /// sPath is passed by reference, so the control may rewrite the caller's string. A separate
        /// BSTR is also returned, so a caller gets two strings back and should read the one it
        /// needs.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809437)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string SetupLabelerDllLogPath(
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.OutAttribute()] 
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    ref string sPath);
        
        /// <summary>
        /// Takes no arguments and returns nothing, so any effect stays inside the control's own
        /// state.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809438)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetupGlobals();
        
        /// <summary>
        /// Takes no arguments and returns nothing, so a caller cannot see from the return value
        /// whether it succeeded; only a COMException signals failure.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809475)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void LoadMyResStrings();
        
        /// <summary>
        /// Returns its result as a VARIANT_BOOL-marshaled bool; a failing HRESULT still throws
        /// instead of returning false.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809483)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool DestroyGlobals();
        
        /// <summary>
        /// Unlike the filter, sort and copy properties, this one has both a getter and a setter, so
        /// its current value can be read back. Its type is short, so an int outside -32768 to 32767
        /// has to be cast, and an unchecked cast of 40000 wraps to -25536.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027158)]
        short ShowPreview { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(1745027158)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(1745027158)] [param: System.Runtime.InteropServices.In()] set; }
        
        /// <summary>
        /// DispId -515 is the standard OLE dispatch ID for a control's window handle. The property
        /// is read-only and typed as a 32-bit int, so a caller passing it to Win32 APIs must
        /// convert it, for example with new IntPtr(hwnd).
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-515)]
        int hwnd { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(-515)] get; }
        
        /// <summary>
        /// Takes no handle argument, so the caller supplies nothing to this call and whatever it
        /// records comes from the control's side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809533)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetControlHwnd();
        
        /// <summary>
        /// Write-only: there is no getter, so managed code cannot read the copy count back and must
        /// keep its own copy if it needs one. Because the type is short, an int count must be cast,
        /// and values above 32767 wrap when cast unchecked.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027218)]
        short CopiesToPrint { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(1745027218)] [param: System.Runtime.InteropServices.In()] set; }
        
        /// <summary>
        /// Filter1, Filter2 and Filter3 are write-only BSTR properties with no getter, so a caller
        /// cannot query what has been set. Their dispatch IDs are not in numeric order, and Filter2
        /// sits after the sort keys. The declaration order is the vtable order, so it must not be
        /// rearranged to group them.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027217)]
        string Filter1 { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(1745027217)] [param: System.Runtime.InteropServices.In()] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
        
        /// <summary>
        /// Write-only BSTR like Filter1; a value assigned here cannot be read back from the managed
        /// side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027216)]
        string Filter3 { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(1745027216)] [param: System.Runtime.InteropServices.In()] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
        
        /// <summary>
        /// Write-only BSTR sort key. It is declared before Sort1 and Sort3 to match its vtable
        /// slot, not its number.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027215)]
        string Sort2 { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(1745027215)] [param: System.Runtime.InteropServices.In()] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
        
        /// <summary>
        /// Write-only BSTR with no getter, so a caller that needs the current sort keys must track
        /// them itself.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027214)]
        string Sort3 { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(1745027214)] [param: System.Runtime.InteropServices.In()] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
        
        /// <summary>
        /// Write-only BSTR. It is declared after Sort2 and Sort3 because that is its slot position;
        /// moving it up would shift every later member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027213)]
        string Sort1 { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(1745027213)] [param: System.Runtime.InteropServices.In()] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
        
        /// <summary>
        /// Write-only BSTR. It sits apart from Filter1 and Filter3 because its slot comes after the
        /// sort keys in the control's interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027212)]
        string Filter2 { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(1745027212)] [param: System.Runtime.InteropServices.In()] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
        
        /// <summary>
        /// Takes no arguments and returns the control's short result unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809534)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        short ClearLabelParameters();
        
        /// <summary>
        /// Both arguments are by reference. The collection must be a VBA.Collection object from the
        /// VBA interop library; an ordinary .NET collection does not match the parameter type. The
        /// key is marshaled as a VARIANT, so a string or a boxed number can be passed. The bool
        /// result is a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809535)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool Exists(
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.OutAttribute()] 
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] 
                    ref VBA.Collection col, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.OutAttribute()] 
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] 
                    ref object Key);
        
        /// <summary>
        /// Name and value are both required BSTRs passed by reference. Because the interface is
        /// ComImport, C# lets a caller omit ref and pass literals such as "Lot" and "42". In that
        /// case the compiler copies them into temporaries, and anything the control writes back is
        /// discarded.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809537)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        short AddLabelParameter(
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.OutAttribute()] 
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    ref string paramName, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.OutAttribute()] 
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    ref string paramVal);
        
        /// <summary>
        /// Takes only the file name, unlike OpenLabFile, so the printer, start position, filters
        /// and other job settings cannot be supplied in this call itself.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809538)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        short OpenLabFileWithParam(
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.OutAttribute()] 
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    ref string strLabFileName);
        
        /// <summary>
        /// Has the same arguments and defaults as OpenLabFile, plus bSetupGlobals inserted second
        /// with a default of true, so omitting it sends true. Because the flag is second, an
        /// OpenLabFile call with positional arguments cannot be reused unchanged: the printer name
        /// would land on the bool and fail to compile. Named arguments such as strPrinterName:
        /// avoid this.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809539)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        short OpenLabFile2(
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.OutAttribute()] 
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    ref string strLabFileName, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.OutAttribute()] 
                    [System.Runtime.InteropServices.OptionalAttribute()] 
                    [System.Runtime.InteropServices.DefaultParameterValueAttribute(true)] 
                    ref bool bSetupGlobals, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.OutAttribute()] 
                    [System.Runtime.InteropServices.OptionalAttribute()] 
                    [System.Runtime.InteropServices.DefaultParameterValueAttribute("")] 
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    ref string strPrinterName, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.OutAttribute()] 
                    [System.Runtime.InteropServices.OptionalAttribute()] 
                    [System.Runtime.InteropServices.DefaultParameterValueAttribute("1")] 
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    ref string sStartPrintRowZB, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.OutAttribute()] 
                    [System.Runtime.InteropServices.OptionalAttribute()] 
                    [System.Runtime.InteropServices.DefaultParameterValueAttribute("1")] 
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    ref string sStartPrintColZB, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.OutAttribute()] 
                    [System.Runtime.InteropServices.OptionalAttribute()] 
                    [System.Runtime.InteropServices.DefaultParameterValueAttribute("0")] 
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    ref string sPhoneBook, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.OutAttribute()] 
                    [System.Runtime.InteropServices.OptionalAttribute()] 
                    [System.Runtime.InteropServices.DefaultParameterValueAttribute("")] 
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    ref string strFilter1Name, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.OutAttribute()] 
                    [System.Runtime.InteropServices.OptionalAttribute()] 
                    [System.Runtime.InteropServices.DefaultParameterValueAttribute("")] 
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    ref string strFilter1Value, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.OutAttribute()] 
                    [System.Runtime.InteropServices.OptionalAttribute()] 
                    [System.Runtime.InteropServices.DefaultParameterValueAttribute("")] 
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    ref string strFilter2Name, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.OutAttribute()] 
                    [System.Runtime.InteropServices.OptionalAttribute()] 
                    [System.Runtime.InteropServices.DefaultParameterValueAttribute("")] 
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    ref string strFilter2Value, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.OutAttribute()] 
                    [System.Runtime.InteropServices.OptionalAttribute()] 
                    [System.Runtime.InteropServices.DefaultParameterValueAttribute("")] 
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    ref string strFilter3Name, 
                    [System.Runtime.InteropServices.InAttribute()] 
                    [System.Runtime.InteropServices.OutAttribute()] 
                    [System.Runtime.InteropServices.OptionalAttribute()] 
                    [System.Runtime.InteropServices.DefaultParameterValueAttribute("")] 
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    ref string strFilter3Value);
    }
}
