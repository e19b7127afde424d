/*
 * Declares the COM interface the runtime uses to call the label-printing control. Its methods
 * mirror those of printPreviewClass with the same DispIds, and it adds properties for preview
 * mode, window handle, copy count, three filters and three sort keys. With no InterfaceType
 * attribute the interface is treated as dual. The runtime therefore calls it by vtable slot in
 * declaration order, while the DispIds serve late-bound callers. Neither the order nor any DispId
 * can change unless the control's interface changes the same way.
 */
namespace LabelerOCX
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using VBA;

    /// <summary>
    /// This Guid is the interface ID the runtime asks the COM object for. Casting the object to
    /// this type fails with InvalidCastException if the control does not support it.
    /// </summary>
    [ComImport, Guid("73B8C336-03BF-4803-8E8D-85245FB52484"), TypeLibType((short) 0x10)]
    public interface printPreview___v0
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030057)]
        void Control_Resize();
        /// <summary>
        /// Same ref-string rules as on printPreviewClass: the control can overwrite the caller's
        /// variables. Omitted arguments become printer "", row "1", column "1", sPhoneBook "0" and
        /// empty filters.
        /// </summary>
        [DispId(0x60030058), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short OpenLabFile([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strLabFileName, [Out, Optional, In, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] ref string strPrinterName, [MarshalAs(UnmanagedType.BStr), In, DefaultParameterValue("1"), Out, Optional] ref string sStartPrintRowZB, [In, MarshalAs(UnmanagedType.BStr), DefaultParameterValue("1"), Out, Optional] ref string sStartPrintColZB, [MarshalAs(UnmanagedType.BStr), Optional, In, Out, DefaultParameterValue("0")] ref string sPhoneBook, [MarshalAs(UnmanagedType.BStr), Out, In, Optional, DefaultParameterValue("")] ref string strFilter1Name, [Optional, Out, In, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] ref string strFilter1Value, [DefaultParameterValue(""), Optional, In, Out, MarshalAs(UnmanagedType.BStr)] ref string strFilter2Name, [MarshalAs(UnmanagedType.BStr), In, Out, Optional, DefaultParameterValue("")] ref string strFilter2Value, [DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr), Out, In, Optional] ref string strFilter3Name, [In, Out, MarshalAs(UnmanagedType.BStr), Optional, DefaultParameterValue("")] ref string strFilter3Value);
        [DispId(0x60030059), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool PrintPrevLL([In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object objRsStuff);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x6003005A), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string GetPrinterNames();
        [DispId(0x6003005B), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDefaultPrinterName();
        [DispId(0x6003005C), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short IsPrintDone();
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003005D)]
        string SetupLabelerDllLogPath([In, Out, MarshalAs(UnmanagedType.BStr)] ref string sPath);
        [DispId(0x6003005E), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetupGlobals();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030083)]
        void LoadMyResStrings();
        [DispId(0x6003008B), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool DestroyGlobals();
        /// <summary>
        /// Unlike the copy, filter and sort properties below, ShowPreview can be read back as well
        /// as set.
        /// </summary>
        [DispId(1745027158)]
        short ShowPreview
        {
            [DispId(1745027158), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1745027158)]
            set;
        }
        /// <summary>
        /// hwnd is read-only and typed as a 32-bit int, so passing it where an IntPtr is expected
        /// needs new IntPtr(value).
        /// </summary>
        [DispId(-515)]
        int hwnd
        {
            [DispId(-515), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x600300BD)]
        void SetControlHwnd();
        /// <summary>
        /// CopiesToPrint and the three filter and three sort properties have setters only. C# code
        /// can assign them but cannot read back a value set earlier, so keep a copy if it is needed
        /// later.
        /// </summary>
        [DispId(0x68030092)]
        short CopiesToPrint
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x68030092)]
            [param: In]
            set;
        }
        /// <summary>
        /// Declaration order here does not follow the DispIds: 0x68030091, then 0x68030090,
        /// 0x6803008F, 0x6803008E, 0x6803008D, 0x6803008C. The runtime assigns vtable slots by
        /// declaration order, so sorting these members by name or DispId would send calls to the
        /// wrong slots.
        /// </summary>
        [DispId(0x68030091)]
        string Filter1
        {
            [param: MarshalAs(UnmanagedType.BStr), In]
            [DispId(0x68030091), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        [DispId(0x68030090)]
        string Filter3
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x68030090)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(0x6803008F)]
        string Sort2
        {
            [param: In, MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6803008F)]
            set;
        }
        [DispId(0x6803008E)]
        string Sort3
        {
            [param: In, MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6803008E)]
            set;
        }
        [DispId(0x6803008D)]
        string Sort1
        {
            [DispId(0x6803008D), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(0x6803008C)]
        string Filter2
        {
            [param: MarshalAs(UnmanagedType.BStr), In]
            [DispId(0x6803008C), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        /// <summary>
        /// These methods sit after the properties in slot order even though they carry the same
        /// DispIds as their counterparts in printPreviewClass. Any new member must be appended at
        /// the end, not grouped with related ones.
        /// </summary>
        [DispId(0x600300BE), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short ClearLabelParameters();
        /// <summary>
        /// Exists takes a VBA Collection and a key marshalled as a VARIANT, both by ref, and
        /// answers with a bool; the key may be any COM-compatible value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x600300BF)]
        bool Exists([In, Out, MarshalAs(UnmanagedType.Interface)] ref Collection col, [MarshalAs(UnmanagedType.Struct), In, Out] ref object Key);
        [DispId(0x600300C1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short AddLabelParameter([MarshalAs(UnmanagedType.BStr), In, Out] ref string paramName, [Out, MarshalAs(UnmanagedType.BStr), In] ref string paramVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x600300C2)]
        short OpenLabFileWithParam([MarshalAs(UnmanagedType.BStr), Out, In] ref string strLabFileName);
        /// <summary>
        /// bSetupGlobals is the only non-string argument. It is passed by ref like the rest and is
        /// true when omitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x600300C3)]
        short OpenLabFile2([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strLabFileName, [Out, In, Optional, DefaultParameterValue(true)] ref bool bSetupGlobals, [In, Out, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] ref string strPrinterName, [MarshalAs(UnmanagedType.BStr), Optional, DefaultParameterValue("1"), In, Out] ref string sStartPrintRowZB, [MarshalAs(UnmanagedType.BStr), Out, DefaultParameterValue("1"), In, Optional] ref string sStartPrintColZB, [MarshalAs(UnmanagedType.BStr), Optional, In, Out, DefaultParameterValue("0")] ref string sPhoneBook, [In, Out, MarshalAs(UnmanagedType.BStr), Optional, DefaultParameterValue("")] ref string strFilter1Name, [Out, Optional, In, MarshalAs(UnmanagedType.BStr), DefaultParameterValue("")] ref string strFilter1Value, [DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr), In, Out, Optional] ref string strFilter2Name, [Out, In, Optional, MarshalAs(UnmanagedType.BStr), DefaultParameterValue("")] ref string strFilter2Value, [Optional, Out, In, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] ref string strFilter3Name, [DefaultParameterValue(""), Optional, Out, In, MarshalAs(UnmanagedType.BStr)] ref string strFilter3Value);
    }
}
