/*
 * Exposes the label-printing COM control as a class you can create from .NET. None of its members
 * has a managed body: each extern call is passed by the runtime to the COM object. A caller opens
 * a layout file with OpenLabFile, OpenLabFile2 or OpenLabFileWithParam, then uses the other calls
 * for previewing, printer lookup, parameters, globals and the log path. Whatever one call sets
 * lives inside the control and cannot be seen from here. Each DispId ties the member to the member
 * of the same name in the interfaces the class implements.
 */
namespace LabelerOCX
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using VBA;

    /// <summary>
    /// ComImport with this Guid makes new printPreviewClass() create the COM object registered
    /// under that class ID, not a managed object. ClassInterfaceType.None means no class interface
    /// is generated, so members are reached through the listed interfaces. ComSourceInterfaces
    /// names __printPreview as the event source, and the double null ends that list of names.
    /// </summary>
    [ComImport, Guid("671F3F5C-F69F-41C6-A69E-8B4851AE0FA0"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("LabelerOCX.__printPreview\0\0"), TypeLibType((short) 0x20)]
    public partial class printPreviewClass : _printPreview, printPreview, __printPreview_Event
    {
        /// <summary>
        /// Every member is extern with MethodCodeType.Runtime, so no managed body exists to edit.
        /// Each DispId must stay equal to the one on the same member in the interfaces.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030057)]
        public virtual extern void Control_Resize();
        /// <summary>
        /// Every argument is a BSTR passed by ref with In and Out, so the control may write back
        /// into the caller's variables; pass copies to keep the originals. Omitted arguments take
        /// their defaults: OpenLabFile(ref name) alone sends printer "", row "1", column "1",
        /// sPhoneBook "0", and all six filter names and values as "".
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030058)]
        public virtual extern short OpenLabFile([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strLabFileName, [In, Out, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] ref string strPrinterName, [MarshalAs(UnmanagedType.BStr), In, Out, Optional, DefaultParameterValue("1")] ref string sStartPrintRowZB, [Optional, In, DefaultParameterValue("1"), Out, MarshalAs(UnmanagedType.BStr)] ref string sStartPrintColZB, [In, Out, MarshalAs(UnmanagedType.BStr), DefaultParameterValue("0"), Optional] ref string sPhoneBook, [DefaultParameterValue(""), Out, MarshalAs(UnmanagedType.BStr), Optional, In] ref string strFilter1Name, [Out, In, MarshalAs(UnmanagedType.BStr), DefaultParameterValue(""), Optional] ref string strFilter1Value, [DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr), Out, Optional, In] ref string strFilter2Name, [Optional, In, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr), Out] ref string strFilter2Value, [Out, In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] ref string strFilter3Name, [DefaultParameterValue(""), Optional, Out, MarshalAs(UnmanagedType.BStr), In] ref string strFilter3Value);
        /// <summary>
        /// UnmanagedType.Struct marshals objRsStuff as a VARIANT by ref, so any COM-compatible
        /// value can go in, and the argument may be left out.
        /// </summary>
        [DispId(0x60030059), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool PrintPrevLL([In, Out, MarshalAs(UnmanagedType.Struct), Optional] ref object objRsStuff);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003005A)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetPrinterNames();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003005B)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetDefaultPrinterName();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003005C)]
        public virtual extern short IsPrintDone();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003005D)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string SetupLabelerDllLogPath([In, Out, MarshalAs(UnmanagedType.BStr)] ref string sPath);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003005E)]
        public virtual extern void SetupGlobals();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030083)]
        public virtual extern void LoadMyResStrings();
        [DispId(0x6003008B), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool DestroyGlobals();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x600300BD)]
        public virtual extern void SetControlHwnd();
        [DispId(0x600300BE), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern short ClearLabelParameters();
        /// <summary>
        /// col must be a VBA Collection COM object. Both arguments go by ref, so the call may
        /// replace the caller's references.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x600300BF)]
        public virtual extern bool Exists([In, Out, MarshalAs(UnmanagedType.Interface)] ref Collection col, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object Key);
        [DispId(0x600300C1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern short AddLabelParameter([MarshalAs(UnmanagedType.BStr), In, Out] ref string paramName, [Out, MarshalAs(UnmanagedType.BStr), In] ref string paramVal);
        /// <summary>
        /// Unlike OpenLabFile, this takes only the layout file name; no printer, start cell or
        /// filters are passed here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x600300C2)]
        public virtual extern short OpenLabFileWithParam([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strLabFileName);
        /// <summary>
        /// Takes the same arguments and defaults as OpenLabFile, but with bSetupGlobals inserted
        /// second and defaulting to true. Positional callers of OpenLabFile must shift every later
        /// argument to switch to this method.
        /// </summary>
        [DispId(0x600300C3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern short OpenLabFile2([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strLabFileName, [In, Out, Optional, DefaultParameterValue(true)] ref bool bSetupGlobals, [In, Out, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] ref string strPrinterName, [MarshalAs(UnmanagedType.BStr), Optional, DefaultParameterValue("1"), In, Out] ref string sStartPrintRowZB, [MarshalAs(UnmanagedType.BStr), DefaultParameterValue("1"), Out, In, Optional] ref string sStartPrintColZB, [Optional, MarshalAs(UnmanagedType.BStr), DefaultParameterValue("0"), In, Out] ref string sPhoneBook, [Optional, In, Out, MarshalAs(UnmanagedType.BStr), DefaultParameterValue("")] ref string strFilter1Name, [MarshalAs(UnmanagedType.BStr), Out, In, Optional, DefaultParameterValue("")] ref string strFilter1Value, [Optional, MarshalAs(UnmanagedType.BStr), In, DefaultParameterValue(""), Out] ref string strFilter2Name, [Out, MarshalAs(UnmanagedType.BStr), In, Optional, DefaultParameterValue("")] ref string strFilter2Value, [Optional, MarshalAs(UnmanagedType.BStr), DefaultParameterValue(""), Out, In] ref string strFilter3Name, [DefaultParameterValue(""), In, Out, Optional, MarshalAs(UnmanagedType.BStr)] ref string strFilter3Value);
    }
}
