/*
 * Declares the managed view of a COM interface for a label-printing control. Every member has no
 * managed body, and the runtime forwards each call to the COM object that implements it. The
 * interop marshaller turns strings into BSTRs, object arguments into VARIANTs and bool results
 * into the COM boolean form. It also copies every ref argument back to the caller after the call.
 * Any state lives in the COM object, not in this declaration.
 */
namespace LabelerOCX {
  using System;
  using System.Runtime.InteropServices;
  using System.Runtime.CompilerServices;
  
  
  /// <summary>
  /// With no InterfaceType attribute the runtime treats this as a dual interface. Early-bound calls
  /// go through the vtable in declaration order, so members must not be reordered, inserted or
  /// removed. Late-bound callers use the DispId values instead. The Guid must equal the interface
  /// identifier the COM object answers to.
  /// </summary>
  [Guid("ADDE3AF6-57EA-4042-B638-7861782850C5")]
  [ComImport()]
  [TypeLibType(TypeLibTypeFlags.FHidden)]
  public interface printPreview___v2 {
    
    /// <summary>
    /// InternalCall marks a member with no managed body; here and on every member below, the call
    /// is routed to the COM object.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(0x60030057)]
    void Control_Resize();
    
    /// <summary>
    /// All arguments are ref BSTRs, so the callee may overwrite the caller's variables. The
    /// Optional defaults let C# callers leave out trailing arguments, which then pass "1" for both
    /// start-position strings and "0" for sPhoneBook, numbers carried as text. Each filter is a
    /// name/value pair, and an omitted pair passes two empty strings.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(0x60030058)]
    short OpenLabFile([In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string strLabFileName, [In(), Out(), Optional(), DefaultParameterValue("")] [MarshalAs(UnmanagedType.BStr)] ref string strPrinterName, [In(), Out(), Optional(), DefaultParameterValue("1")] [MarshalAs(UnmanagedType.BStr)] ref string sStartPrintRowZB, [In(), Out(), Optional(), DefaultParameterValue("1")] [MarshalAs(UnmanagedType.BStr)] ref string sStartPrintColZB, [In(), Out(), Optional(), DefaultParameterValue("0")] [MarshalAs(UnmanagedType.BStr)] ref string sPhoneBook, [In(), Out(), Optional(), DefaultParameterValue("")] [MarshalAs(UnmanagedType.BStr)] ref string strFilter1Name, [In(), Out(), Optional(), DefaultParameterValue("")] [MarshalAs(UnmanagedType.BStr)] ref string strFilter1Value, [In(), Out(), Optional(), DefaultParameterValue("")] [MarshalAs(UnmanagedType.BStr)] ref string strFilter2Name, [In(), Out(), Optional(), DefaultParameterValue("")] [MarshalAs(UnmanagedType.BStr)] ref string strFilter2Value, [In(), Out(), Optional(), DefaultParameterValue("")] [MarshalAs(UnmanagedType.BStr)] ref string strFilter3Name, [In(), Out(), Optional(), DefaultParameterValue("")] [MarshalAs(UnmanagedType.BStr)] ref string strFilter3Value);
    
    /// <summary>
    /// objRsStuff is marshalled as a VARIANT. It is Optional with no default value, so a C# caller
    /// that leaves it out passes Type.Missing, which reaches COM as a missing-parameter VARIANT.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(0x60030059)]
    bool PrintPrevLL([In(), Out(), Optional(), MarshalAs(UnmanagedType.Struct)] ref object objRsStuff);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(0x6003005A)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetPrinterNames();
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(0x6003005B)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetDefaultPrinterName();
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(0x6003005C)]
    short IsPrintDone();
    
    /// <summary>
    /// The path goes in as a ref BSTR and a separate BSTR is returned, so the caller gets both any
    /// change made to sPath and the returned text.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(0x6003005D)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string SetupLabelerDllLogPath([In(), Out()] [MarshalAs(UnmanagedType.BStr)] ref string sPath);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(0x6003005E)]
    void SetupGlobals();
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(0x60030083)]
    void LoadMyResStrings();
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(0x6003008B)]
    bool DestroyGlobals();
    
    [DispId(1745027158)]
    short ShowPreview {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(1745027158)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(1745027158)]
      [param: In()]
      set;
    }
    
    /// <summary>
    /// DispId -515 is the standard identifier for a control's window handle; here the handle is a
    /// 32-bit int with a getter only.
    /// </summary>
    [DispId(-515)]
    int hwnd {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(-515)]
      get;
    }
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(0x600300BD)]
    void SetControlHwnd();
    
    /// <summary>
    /// This property and the Filter and Sort properties below have setters only, so managed code
    /// can assign them but never read them back.
    /// </summary>
    [DispId(1745027218)]
    short CopiesToPrint {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(1745027218)]
      [param: In()]
      set;
    }
    
    [DispId(1745027217)]
    string Filter1 {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(1745027217)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }
    
    [DispId(1745027216)]
    string Filter3 {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(1745027216)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }
    
    [DispId(1745027215)]
    string Sort2 {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(1745027215)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }
    
    [DispId(1745027214)]
    string Sort3 {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(1745027214)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }
    
    [DispId(1745027213)]
    string Sort1 {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(1745027213)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }
    
    [DispId(1745027212)]
    string Filter2 {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(1745027212)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }
    
    [DispId(1610809534)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    short ClearLabelParameters();
    
    /// <summary>
    /// Key is marshalled as a VARIANT, so any value a VBA Collection accepts as a key can be
    /// passed. Both arguments are ref and may be replaced by the callee.
    /// </summary>
    [DispId(1610809535)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool Exists([In()] [Out()] [MarshalAs(UnmanagedType.Interface)] ref VBA.Collection col, [In(), Out()] [MarshalAs(UnmanagedType.Struct)] ref object Key);
    
    /// <summary>
    /// Name and value are both ref BSTRs, so the callee can change the caller's strings; the COM
    /// object decides what the short result means.
    /// </summary>
    [DispId(1610809537)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    short AddLabelParameter([In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string paramName, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string paramVal);
    
    [DispId(1610809538)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    short OpenLabFileWithParam([In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string strLabFileName);
    
    /// <summary>
    /// Takes the same arguments as OpenLabFile, with bSetupGlobals (default true) inserted second.
    /// Positional callers moving from OpenLabFile must shift every later argument by one, which
    /// named arguments avoid.
    /// </summary>
    [DispId(1610809539)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    short OpenLabFile2([In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string strLabFileName, [In(), Out(), Optional(), DefaultParameterValue(true)] ref bool bSetupGlobals, [In(), Out(), Optional(), DefaultParameterValue("")] [MarshalAs(UnmanagedType.BStr)] ref string strPrinterName, [In(), Out(), Optional(), DefaultParameterValue("1")] [MarshalAs(UnmanagedType.BStr)] ref string sStartPrintRowZB, [In(), Out(), Optional(), DefaultParameterValue("1")] [MarshalAs(UnmanagedType.BStr)] ref string sStartPrintColZB, [In(), Out(), Optional(), DefaultParameterValue("0")] [MarshalAs(UnmanagedType.BStr)] ref string sPhoneBook, [In(), Out(), Optional(), DefaultParameterValue("")] [MarshalAs(UnmanagedType.BStr)] ref string strFilter1Name, [In(), Out(), Optional(), DefaultParameterValue("")] [MarshalAs(UnmanagedType.BStr)] ref string strFilter1Value, [In(), Out(), Optional(), DefaultParameterValue("")] [MarshalAs(UnmanagedType.BStr)] ref string strFilter2Name, [In(), Out(), Optional(), DefaultParameterValue("")] [MarshalAs(UnmanagedType.BStr)] ref string strFilter2Value, [In(), Out(), Optional(), DefaultParameterValue("")] [MarshalAs(UnmanagedType.BStr)] ref string strFilter3Name, [In(), Out(), Optional(), DefaultParameterValue("")] [MarshalAs(UnmanagedType.BStr)] ref string strFilter3Value);
  }
}
