/*
 * Wraps a block of CPDF instance methods as thin managed calls into native functions, each
 * exported as an x64 and an x86 entry point. Every method except RGB checks
 * Environment.Is64BitProcess on each call and forwards its arguments to the matching entry point.
 * All of these methods except ResizeBitmap also pass the m_Instance handle. Methods typed bool
 * turn the native integer result into true for any nonzero value and false for zero. Methods typed
 * int return the native value unchanged. Boolean inputs are mostly passed as 1 or 0 through
 * Convert.ToInt32, and no method keeps state of its own beyond m_Instance.
 */
using System;
using System.IO;



namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal partial class CPDF : IDisposable
    {

//---------------------------------------------------
//  Method    RenderPDFFile
//---------------------------------------------------


public bool RenderPDFFileA(string OutFile, int Resolution, TRasterFlags Flags, TPDFPixFormat PixFmt, TCompressionFilter Filter, TImageFormat Format)
{
        // Result starts false, but both branches below always assign it, so this initial value is
        // never what the method returns.
        bool Result = false;

        // Environment.Is64BitProcess is read on every call, not cached, and picks the x64 or x86
        // native pair. The output path, resolution and four render settings pass through
        // unchanged, and only a native return of exactly 0 maps to false.
        if (Environment.Is64BitProcess) Result = pdfRenderPDFFileAx64(m_Instance, OutFile, Resolution, Flags, PixFmt, Filter, Format)!= 0;
        else Result = pdfRenderPDFFileAx86(m_Instance, OutFile, Resolution, Flags, PixFmt, Filter, Format)!= 0;
    // A zero native result comes back as false with no exception or error detail, so callers must
    // check the return value themselves.
    return Result;
}

/// <summary>
/// Differs from RenderPDFFileA only in calling the W native pair. Despite the pdf prefix on its
/// managed name, it takes the same arguments and maps nonzero to true in the same way.
/// </summary>
public bool pdfRenderPDFFileW(string OutFile, int Resolution, TRasterFlags Flags, TPDFPixFormat PixFmt, TCompressionFilter Filter, TImageFormat Format)
{
        bool Result = false;

        // The same bitness test as the A variant selects between the two W entry points; no
        // argument is converted before the call.
        if (Environment.Is64BitProcess) Result = pdfRenderPDFFileWx64(m_Instance, OutFile, Resolution, Flags, PixFmt, Filter, Format)!= 0;
        else Result = pdfRenderPDFFileWx86(m_Instance, OutFile, Resolution, Flags, PixFmt, Filter, Format)!= 0;
    return Result;
}

//---------------------------------------------------
//  Method    ReOpenImportFile
//---------------------------------------------------

public bool ReOpenImportFile(int Handle)
{
        // Handle is forwarded as a plain int with no range check in managed code, so an invalid
        // handle is reported only through a false result.
        bool Result = false;

        // The native int result is reduced to a bool, and any nonzero value, including a negative
        // one, counts as success.
        if (Environment.Is64BitProcess) Result = pdfReOpenImportFilex64(m_Instance, Handle)!= 0;
        else Result = pdfReOpenImportFilex86(m_Instance, Handle)!= 0;
    return Result;
}

//---------------------------------------------------
//  Method    ReplaceFont
//---------------------------------------------------

public int ReplaceFontA(nint PDFFont, string Name, TFStyle Style, bool Embed)
{
    // Embed is converted to 1 or 0 with Convert.ToInt32 before crossing to native code. The native
    // int is returned as is, with no mapping to bool, so callers must interpret its value
    // themselves.
    if (Environment.Is64BitProcess) return pdfReplaceFontAx64(m_Instance, PDFFont, Name, Style, Convert.ToInt32(Embed));
    else return pdfReplaceFontAx86(m_Instance, PDFFont, Name, Style, Convert.ToInt32(Embed));
}

/// <summary>
/// W counterpart of ReplaceFontA: PDFFont, Name, Style and Embed get the same handling, and only
/// the native pair differs.
/// </summary>
public int ReplaceFontW(nint PDFFont, string Name, TFStyle Style, bool Embed)
{
    if (Environment.Is64BitProcess) return pdfReplaceFontWx64(m_Instance, PDFFont, Name, Style, Convert.ToInt32(Embed));
    else return pdfReplaceFontWx86(m_Instance, PDFFont, Name, Style, Convert.ToInt32(Embed));
}

/// <summary>
/// Takes a font file path instead of a name and style. Embed again becomes 1 or 0, and the native
/// int result is returned untouched.
/// </summary>
public int ReplaceFontExA(nint PDFFont, string FontFile, bool Embed)
{
    if (Environment.Is64BitProcess) return pdfReplaceFontExAx64(m_Instance, PDFFont, FontFile, Convert.ToInt32(Embed));
    else return pdfReplaceFontExAx86(m_Instance, PDFFont, FontFile, Convert.ToInt32(Embed));
}

/// <summary>
/// W counterpart of ReplaceFontExA, with the same argument order and the same unconverted int
/// result.
/// </summary>
public int ReplaceFontExW(nint PDFFont, string FontFile, bool Embed)
{
    if (Environment.Is64BitProcess) return pdfReplaceFontExWx64(m_Instance, PDFFont, FontFile, Convert.ToInt32(Embed));
    else return pdfReplaceFontExWx86(m_Instance, PDFFont, FontFile, Convert.ToInt32(Embed));
}

//---------------------------------------------------
//  Method    ReplaceICCProfile
//---------------------------------------------------

public int ReplaceICCProfileA(int ColorSpace, string ICCFile)
{
    // ColorSpace is a plain int here rather than the TPDFColorSpace enum used by SetColorSpace, so
    // no enum constraint applies. The native int result is returned directly.
    if (Environment.Is64BitProcess) return pdfReplaceICCProfileAx64(m_Instance, ColorSpace, ICCFile);
    else return pdfReplaceICCProfileAx86(m_Instance, ColorSpace, ICCFile);
}

/// <summary>
/// Same arguments as ReplaceICCProfileA, routed to the W native pair, with the result returned
/// unmapped.
/// </summary>
public int ReplaceICCProfileW(int ColorSpace, string ICCFile)
{
    if (Environment.Is64BitProcess) return pdfReplaceICCProfileWx64(m_Instance, ColorSpace, ICCFile);
    else return pdfReplaceICCProfileWx86(m_Instance, ColorSpace, ICCFile);
}

//---------------------------------------------------
//  Method    ReplacePageText
//---------------------------------------------------

public bool ReplacePageTextA(string NewText, ref TPDFStack Stack)
{
        // Result is always overwritten by one of the two branches that follow.
        bool Result = false;

        // Stack is passed by ref, so the native call works on the caller's own TPDFStack variable,
        // and any change it makes is visible to the caller after return.
        if (Environment.Is64BitProcess) Result = pdfReplacePageTextAx64(m_Instance, NewText, ref Stack)!= 0;
        else Result = pdfReplacePageTextAx86(m_Instance, NewText, ref Stack)!= 0;
    return Result;
}

/// <summary>
/// Matches ReplacePageTextA, including the by-ref Stack, but is routed to the Ex native pair.
/// </summary>
public bool ReplacePageTextExA(string NewText, ref TPDFStack Stack)
{
        bool Result = false;

        // The caller's TPDFStack is shared with the native call by reference, so it must be a
        // variable, not a temporary copy.
        if (Environment.Is64BitProcess) Result = pdfReplacePageTextExAx64(m_Instance, NewText, ref Stack)!= 0;
        else Result = pdfReplacePageTextExAx86(m_Instance, NewText, ref Stack)!= 0;
    return Result;
}

/// <summary>
/// W form of ReplacePageTextExA, with the same by-ref Stack and the same nonzero-to-true mapping.
/// </summary>
public bool ReplacePageTextExW(string NewText, ref TPDFStack Stack)
{
        bool Result = false;

        // The bitness test chooses between the two W Ex entry points, and NewText is forwarded
        // without any conversion.
        if (Environment.Is64BitProcess) Result = pdfReplacePageTextExWx64(m_Instance, NewText, ref Stack)!= 0;
        else Result = pdfReplacePageTextExWx86(m_Instance, NewText, ref Stack)!= 0;
    return Result;
}

//---------------------------------------------------
//  Method    ResetLineDashPattern
//---------------------------------------------------

public bool ResetLineDashPattern()
{
        // Takes no arguments beyond the instance handle. The result is true for any nonzero native
        // return.
        bool Result = false;

        if (Environment.Is64BitProcess) Result = pdfResetLineDashPatternx64(m_Instance)!= 0;
        else Result = pdfResetLineDashPatternx86(m_Instance)!= 0;
    return Result;
}

//---------------------------------------------------
//  Method    ResizeBitmap
//---------------------------------------------------

public bool ResizeBitmap(nint RasPtr, nint DC, int Width, int Height)
{
        // Result is always overwritten by the branch below.
        bool Result = false;

        // Unlike the other wrappers here, no m_Instance is passed. RasPtr and DC go through
        // exactly as given along with Width and Height, so the outcome depends only on these
        // arguments.
        if (Environment.Is64BitProcess) Result = rasResizeBitmapx64(RasPtr, DC, Width, Height)!= 0;
        else Result = rasResizeBitmapx86(RasPtr, DC, Width, Height)!= 0;
    return Result;
}

//---------------------------------------------------
//  Method    RestoreGraphicState
//---------------------------------------------------

public bool RestoreGraphicState()
{
        bool Result = false;

        // Only the instance handle crosses the boundary, and a zero return maps to false.
        if (Environment.Is64BitProcess) Result = pdfRestoreGraphicStatex64(m_Instance)!= 0;
        else Result = pdfRestoreGraphicStatex86(m_Instance)!= 0;
    return Result;
}

//---------------------------------------------------
//  Method    RotateCoords
//---------------------------------------------------

public bool RotateCoords(double alpha, double OriginX, double OriginY)
{
        bool Result = false;

        // alpha and the origin are forwarded as doubles with no unit conversion or normalisation
        // in managed code.
        if (Environment.Is64BitProcess) Result = pdfRotateCoordsx64(m_Instance, alpha, OriginX, OriginY)!= 0;
        else Result = pdfRotateCoordsx86(m_Instance, alpha, OriginX, OriginY)!= 0;
    return Result;
}

//---------------------------------------------------
//  Method    RGB
//---------------------------------------------------
public uint RGB(byte r, byte g, byte b)
{
    // Packs r into bits 0-7, g into bits 8-15 and b into bits 16-23, leaving the top byte 0. The
    // bytes are promoted to int before shifting, so nothing is lost. For example, RGB(255, 128, 0)
    // gives 0xFF | 0x8000 | 0 = 0x0080FF = 33023, and RGB(0, 0, 255) gives 0xFF0000.
    return (UInt32)(r | (g << 8) | (b << 16));
}

//---------------------------------------------------
//  Method    RoundRect
//---------------------------------------------------

public bool RoundRect(double PosX, double PosY, double Width, double Height, double Radius, TPathFillMode FillMode)
{
        bool Result = false;

        // RoundRect forwards one Radius for all corners, while RoundRectEx below takes separate
        // rWidth and rHeight. FillMode goes through as the enum value.
        if (Environment.Is64BitProcess) Result = pdfRoundRectx64(m_Instance, PosX, PosY, Width, Height, Radius, FillMode)!= 0;
        else Result = pdfRoundRectx86(m_Instance, PosX, PosY, Width, Height, Radius, FillMode) != 0;
    return Result;
}

//---------------------------------------------------
//  Method    RoundRectEx
//---------------------------------------------------

public bool RoundRectEx(double PosX, double PosY, double Width, double Height, double rWidth, double rHeight, TPathFillMode FillMode)
{
        bool Result = false;

        // rWidth and rHeight are passed separately, so the corner can differ horizontally and
        // vertically. All seven arguments are forwarded positionally.
        if (Environment.Is64BitProcess) Result = pdfRoundRectExx64(m_Instance, PosX, PosY, Width, Height, rWidth, rHeight, FillMode) != 0;
        else Result = pdfRoundRectExx86(m_Instance, PosX, PosY, Width, Height, rWidth, rHeight, FillMode) != 0;
    return Result;
}

//---------------------------------------------------
//  Method    SaveGraphicState
//---------------------------------------------------

public bool SaveGraphicState()
{
        bool Result = false;

        // No arguments besides the instance handle; nonzero means true.
        if (Environment.Is64BitProcess) Result = pdfSaveGraphicStatex64(m_Instance)!= 0;
        else Result = pdfSaveGraphicStatex86(m_Instance)!= 0;
    return Result;
}

//---------------------------------------------------
//  Method    ScaleCoords
//---------------------------------------------------

public bool ScaleCoords(double sx, double sy)
{
        bool Result = false;

        // sx and sy go through unchanged, and no check in managed code rejects a zero or negative
        // factor.
        if (Environment.Is64BitProcess) Result = pdfScaleCoordsx64(m_Instance, sx, sy)!= 0;
        else Result = pdfScaleCoordsx86(m_Instance, sx, sy)!= 0;
    return Result;
}

//----------------------------------------------------
//  Method     SelfTest
//----------------------------------------------------

public bool SelfTest()
{
    // Result is declared without an initializer, which compiles because both branches of the if
    // below assign it before the return.
    bool Result;

    // Like the other bool wrappers, any nonzero native result is reported as true.
    if (Environment.Is64BitProcess) Result = pdfSelfTestx64(m_Instance) != 0;
    else Result = pdfSelfTestx86(m_Instance) != 0;

    return Result;
}

//---------------------------------------------------
//  Method    Set3DAnnotProps
//---------------------------------------------------

public bool Set3DAnnotProps(int Annot, T3DActivationType ActType, T3DDeActivateType DeActType, T3DInstanceType InstType, T3DDeActInstance DeInstType, bool DisplToolbar, bool DisplModelTree)
{
        bool Result = false;

        // DisplToolbar and DisplModelTree are each converted to 1 or 0, while the four activation
        // and instance enums pass through as is.
        if (Environment.Is64BitProcess) Result = pdfSet3DAnnotPropsx64(m_Instance, Annot, ActType, DeActType, InstType, DeInstType, Convert.ToInt32(DisplToolbar), Convert.ToInt32(DisplModelTree)) != 0;
        else Result = pdfSet3DAnnotPropsx86(m_Instance, Annot, ActType, DeActType, InstType, DeInstType, Convert.ToInt32(DisplToolbar), Convert.ToInt32(DisplModelTree)) != 0;
    return Result;
}

//---------------------------------------------------
//  Method    Set3DAnnotScript
//---------------------------------------------------

public bool Set3DAnnotScriptA(int Annot, string Value)
{
        bool Result = false;

        // Value.Length is read before the native call, so a null Value throws
        // NullReferenceException in managed code. The length is the .NET char count, so "abc"
        // passes 3.
        if (Environment.Is64BitProcess) Result = pdfSet3DAnnotScriptAx64(m_Instance, Annot, Value, Value.Length)!= 0;
        else Result = pdfSet3DAnnotScriptAx86(m_Instance, Annot, Value, Value.Length) != 0;
    return Result;
}

//---------------------------------------------------
//  Method    SetAllocBy
//---------------------------------------------------

public int SetAllocBy(int Value)
{
    // SetAllocBy returns the native int unchanged instead of a bool, so its meaning is left to the
    // caller.
    if (Environment.Is64BitProcess) return pdfSetAllocByx64(m_Instance, Value);
    else return pdfSetAllocByx86(m_Instance, Value);
}

//---------------------------------------------------
//  Method    SetAnnotBorderStyle
//---------------------------------------------------

public bool SetAnnotBorderStyle(int Handle, TBorderStyle Style)
{
        bool Result = false;

        // Handle and the TBorderStyle enum are forwarded directly with the instance handle.
        if (Environment.Is64BitProcess) Result = pdfSetAnnotBorderStylex64(m_Instance, Handle, Style)!= 0;
        else Result = pdfSetAnnotBorderStylex86(m_Instance, Handle, Style)!= 0;
    return Result;
}

//---------------------------------------------------
//  Method    SetAnnotBorderWidth
//---------------------------------------------------

public bool SetAnnotBorderWidth(int Handle, double LineWidth)
{
        bool Result = false;

        // LineWidth is a double forwarded as given, with no managed-side range check.
        if (Environment.Is64BitProcess) Result = pdfSetAnnotBorderWidthx64(m_Instance, Handle, LineWidth)!= 0;
        else Result = pdfSetAnnotBorderWidthx86(m_Instance, Handle, LineWidth)!= 0;
    return Result;
}

//---------------------------------------------------
//  Method    SetAnnotColor
//---------------------------------------------------

public bool SetAnnotColor(int Handle, TAnnotColor ColorType, TPDFColorSpace CS, uint Color)
{
        bool Result = false;

        // ColorType, CS and Color go through unchanged. Color is a uint, the same type RGB
        // returns, so a packed RGB value can be passed directly.
        if (Environment.Is64BitProcess) Result = pdfSetAnnotColorx64(m_Instance, Handle, ColorType, CS, Color)!= 0;
        else Result = pdfSetAnnotColorx86(m_Instance, Handle, ColorType, CS, Color)!= 0;
    return Result;
}

//---------------------------------------------------
//  Method    SetAnnotFlags
//---------------------------------------------------

public bool SetAnnotFlags(TAnnotFlags Flags)
{
        bool Result = false;

        // SetAnnotFlags takes no handle, unlike SetAnnotFlagsEx below, which targets one handle
        // and takes plain int flags.
        if (Environment.Is64BitProcess) Result = pdfSetAnnotFlagsx64(m_Instance, Flags)!= 0;
        else Result = pdfSetAnnotFlagsx86(m_Instance, Flags)!= 0;
    return Result;
}

//---------------------------------------------------
//  Method    SetAnnotFlagsEx
//---------------------------------------------------

public bool SetAnnotFlagsEx(int Handle, int Flags)
{
        bool Result = false;

        // Flags is a plain int here rather than TAnnotFlags, so any bit combination is forwarded
        // without enum typing.
        if (Environment.Is64BitProcess) Result = pdfSetAnnotFlagsExx64(m_Instance, Handle, Flags)!= 0;
        else Result = pdfSetAnnotFlagsExx86(m_Instance, Handle, Flags)!= 0;
    return Result;
}

//---------------------------------------------------
//  Method    SetAnnotHighlightMode
//---------------------------------------------------

public bool SetAnnotHighlightMode(int Handle, THighlightMode Mode)
{
        bool Result = false;

        // Handle and the THighlightMode value are forwarded, and a zero result becomes false.
        if (Environment.Is64BitProcess) Result = pdfSetAnnotHighlightModex64(m_Instance, Handle, Mode)!= 0;
        else Result = pdfSetAnnotHighlightModex86(m_Instance, Handle, Mode)!= 0;
    return Result;
}

//---------------------------------------------------
//  Method    SetAnnotIcon
//---------------------------------------------------

public bool SetAnnotIcon(int Handle, TAnnotIcon Icon)
{
        bool Result = false;

        // The TAnnotIcon value is forwarded with Handle and the instance handle.
        if (Environment.Is64BitProcess) Result = pdfSetAnnotIconx64(m_Instance, Handle, Icon)!= 0;
        else Result = pdfSetAnnotIconx86(m_Instance, Handle, Icon)!= 0;
    return Result;
}

//---------------------------------------------------
//  Method    SetAnnotLineEndStyle
//---------------------------------------------------

public bool SetAnnotLineEndStyle(nint IPDF, int Handle, TLineEndStyle Start, TLineEndStyle End)
{
        bool Result = false;

        // Only m_Instance, Handle and the two TLineEndStyle values reach the native call, in that
        // order.
        if (Environment.Is64BitProcess) Result = pdfSetAnnotLineEndStylex64(m_Instance, Handle, Start, End)!= 0;
        else Result = pdfSetAnnotLineEndStylex86(m_Instance, Handle, Start, End)!= 0;
    return Result;
}

//---------------------------------------------------
//  Method    SetAnnotOpenState
//---------------------------------------------------

public bool SetAnnotOpenState(int Handle, bool Open)
{
        bool Result = false;

        // Open is passed as a bool directly rather than through Convert.ToInt32 as other bool
        // inputs in this class are, so its native representation follows the import's marshaling.
        if (Environment.Is64BitProcess) Result = pdfSetAnnotOpenStatex64(m_Instance, Handle, Open)!= 0;
        else Result = pdfSetAnnotOpenStatex86(m_Instance, Handle, Open)!= 0;
    return Result;
}

//---------------------------------------------------
//  Method    SetAnnotOrFieldDate
//---------------------------------------------------

private bool SetAnnotOrFieldDate(int Handle, bool IsField, TDateType Type, uint DateTime)
{
        bool Result = false;

        // Being private, this is reachable only from other CPDF members. IsField becomes 1 or 0,
        // and Type and the uint DateTime pass through unchanged.
        if (Environment.Is64BitProcess) Result = pdfSetAnnotOrFieldDatex64(m_Instance, Handle, Convert.ToInt32(IsField), Type, DateTime)!= 0;
        else Result = pdfSetAnnotOrFieldDatex86(m_Instance, Handle, Convert.ToInt32(IsField), Type, DateTime)!= 0;
    return Result;
}

//---------------------------------------------------
//  Method    SetAnnotStringA
//---------------------------------------------------

public bool SetAnnotStringA(int Handle, TAnnotString StringType, string Value)
{
        bool Result = false;

        // StringType selects which annotation string the Value is applied to, and both are
        // forwarded with Handle as given.
        if (Environment.Is64BitProcess) Result = pdfSetAnnotStringAx64(m_Instance, Handle, StringType, Value)!= 0;
        else Result = pdfSetAnnotStringAx86(m_Instance, Handle, StringType, Value)!= 0;
    return Result;
}

//---------------------------------------------------
//  Method    SetAnnotStringW
//---------------------------------------------------

public bool SetAnnotStringW(int Handle, TAnnotString StringType, string Value)
{
        bool Result = false;

        // W counterpart of SetAnnotStringA, with the same arguments and the same nonzero-to-true
        // result.
        if (Environment.Is64BitProcess) Result = pdfSetAnnotStringWx64(m_Instance, Handle, StringType, Value)!= 0;
        else Result = pdfSetAnnotStringWx86(m_Instance, Handle, StringType, Value)!= 0;
    return Result;
}

//---------------------------------------------------
//  Method    SetAnnotSubjectA
//---------------------------------------------------

public bool SetAnnotSubjectA(int Handle, string Value)
{
        bool Result = false;

        // Value goes through as given, and the boolean result reflects only whether the native
        // call returned nonzero.
        if (Environment.Is64BitProcess) Result = pdfSetAnnotSubjectAx64(m_Instance, Handle, Value)!= 0;
        else Result = pdfSetAnnotSubjectAx86(m_Instance, Handle, Value)!= 0;
    return Result;
}

//---------------------------------------------------
//  Method    SetAnnotSubjectW
//---------------------------------------------------

public bool SetAnnotSubjectW(int Handle, string Value)
{
        bool Result = false;

        // Same as SetAnnotSubjectA, but routed to the W native pair.
        if (Environment.Is64BitProcess) Result = pdfSetAnnotSubjectWx64(m_Instance, Handle, Value)!= 0;
        else Result = pdfSetAnnotSubjectWx86(m_Instance, Handle, Value)!= 0;
    return Result;
}

//---------------------------------------------------
//  Method    SetBBox
//---------------------------------------------------

public bool SetBBox(TPageBoundary Boundary, double LeftX, double LeftY, double RightX, double RightY)
{
        bool Result = false;

        // The four coordinates are forwarded in the order LeftX, LeftY, RightX, RightY, and
        // nothing here reorders or normalises them.
        if (Environment.Is64BitProcess) Result = pdfSetBBoxx64(m_Instance, Boundary, LeftX, LeftY, RightX, RightY)!= 0;
        else Result = pdfSetBBoxx86(m_Instance, Boundary, LeftX, LeftY, RightX, RightY)!=0;
    return Result;
}

//---------------------------------------------------
//  Method    SetBidiMode
//---------------------------------------------------

public bool SetBidiMode(TPDFBidiMode Mode)
{
        bool Result = false;

        // Mode is forwarded as the TPDFBidiMode enum value.
        if (Environment.Is64BitProcess) Result = pdfSetBidiModex64(m_Instance, Mode)!= 0;
        else Result = pdfSetBidiModex86(m_Instance, Mode)!=0;
    return Result;
}

//---------------------------------------------------
//  Method    SetBookmarkDest
//---------------------------------------------------

public bool SetBookmarkDest(int ABmk, TDestType DestType, double a, double b, double c, double d)
{
        bool Result = false;

        // The four doubles a, b, c and d are passed positionally with DestType, and no managed
        // code interprets or validates them.
        if (Environment.Is64BitProcess) Result = pdfSetBookmarkDestx64(m_Instance, ABmk, DestType, a, b, c, d)!=0;
        else Result = pdfSetBookmarkDestx86(m_Instance, ABmk, DestType, a, b, c, d)!=0;
    return Result;
}

//---------------------------------------------------
//  Method    SetBookmarkStyle
//---------------------------------------------------

public bool SetBookmarkStyle(int ABmk, TFStyle Style, uint RGBColor)
{
        bool Result = false;

        // RGBColor is a uint, so a value built with RGB can be passed straight in.
        if (Environment.Is64BitProcess) Result = pdfSetBookmarkStylex64(m_Instance, ABmk, Style, RGBColor) != 0;
        else Result = pdfSetBookmarkStylex86(m_Instance, ABmk, Style, RGBColor)!=0;
    return Result;
}

//---------------------------------------------------
//  Method    SetBorderStyle
//---------------------------------------------------

public bool SetBorderStyle(TBorderStyle Style)
{
        bool Result = false;

        // Only the TBorderStyle enum and the instance handle cross the boundary.
        if (Environment.Is64BitProcess) Result = pdfSetBorderStylex64(m_Instance, Style)!=0;
        else Result = pdfSetBorderStylex86(m_Instance, Style)!=0;
    return Result;
}

//---------------------------------------------------
//  Method    SetCharacterSpacing
//---------------------------------------------------

public bool SetCharacterSpacing(double Value)
{
        bool Result = false;

        // Value is forwarded as a double with no range check.
        if (Environment.Is64BitProcess) Result = pdfSetCharacterSpacingx64(m_Instance, Value)!=0;
        else Result = pdfSetCharacterSpacingx86(m_Instance, Value)!=0 ;
    return Result;
}

//---------------------------------------------------
//  Method    SetCheckBoxChar
//---------------------------------------------------

public bool SetCheckBoxChar(TCheckBoxChar CheckBoxChar)
{
        bool Result = false;

        // CheckBoxChar is forwarded as its enum value.
        if (Environment.Is64BitProcess) Result = pdfSetCheckBoxCharx64(m_Instance, CheckBoxChar)!= 0;
        else Result = pdfSetCheckBoxCharx86(m_Instance, CheckBoxChar)!= 0;
    return Result;
}

//---------------------------------------------------
//  Method    SetCheckBoxDefState
//---------------------------------------------------

public bool SetCheckBoxDefState(int Field, bool Checked)
{
        bool Result = false;

        // Checked becomes 1 or 0 via Convert.ToInt32 before the call.
        if (Environment.Is64BitProcess) Result = pdfSetCheckBoxDefStatex64(m_Instance, Field, Convert.ToInt32(Checked))!= 0;
        else Result = pdfSetCheckBoxDefStatex86(m_Instance, Field, Convert.ToInt32(Checked))!= 0;
    return Result;
}

//---------------------------------------------------
//  Method    SetCheckBoxState
//---------------------------------------------------

public bool SetCheckBoxState(int Field, bool Checked)
{
        bool Result = false;

        // Same conversion of Checked to 1 or 0 as in SetCheckBoxDefState, but routed to the
        // SetCheckBoxState native pair.
        if (Environment.Is64BitProcess) Result = pdfSetCheckBoxStatex64(m_Instance, Field, Convert.ToInt32(Checked))!=0;
        else Result = pdfSetCheckBoxStatex86(m_Instance, Field, Convert.ToInt32(Checked))!=0;
    return Result;
}

//---------------------------------------------------
//  Method    SetCIDFontA
//---------------------------------------------------

public int SetCIDFontA(int CMapHandle, string Name, TFStyle Style, double Size, bool Embed)
{
    // Size is a double and Embed becomes 1 or 0. The int the native call returns is handed back
    // unchanged.
    if (Environment.Is64BitProcess) return pdfSetCIDFontAx64(m_Instance, CMapHandle, Name, Style, Size, Convert.ToInt32(Embed));
    else return pdfSetCIDFontAx86(m_Instance, CMapHandle, Name, Style, Size, Convert.ToInt32(Embed));
}

//---------------------------------------------------
//  Method    SetCIDFontW
//---------------------------------------------------

public int SetCIDFontW(int CMapHandle, string Name, TFStyle Style, double Size, bool Embed)
{
    // W counterpart of SetCIDFontA, with identical argument handling and an unconverted int
    // result.
    if (Environment.Is64BitProcess) return pdfSetCIDFontWx64(m_Instance, CMapHandle, Name, Style, Size, Convert.ToInt32(Embed));
    else return pdfSetCIDFontWx86(m_Instance, CMapHandle, Name, Style, Size, Convert.ToInt32(Embed));
}

//---------------------------------------------------
//  Method    SetCMapDirA
//---------------------------------------------------

public int SetCMapDirA(string Path, TLoadCMapFlags Flags)
{
    // Path and the TLoadCMapFlags value are forwarded, and the native int is returned unchanged
    // rather than as a bool.
    if (Environment.Is64BitProcess) return pdfSetCMapDirAx64(m_Instance, Path, Flags);
    else return pdfSetCMapDirAx86(m_Instance, Path, Flags);
}

//---------------------------------------------------
//  Method    SetCMapDirW
//---------------------------------------------------

public int SetCMapDirW(string Path, TLoadCMapFlags Flags)
{
    // Same as SetCMapDirA, but routed to the W native pair.
    if (Environment.Is64BitProcess) return pdfSetCMapDirWx64(m_Instance, Path, Flags);
    else return pdfSetCMapDirWx86(m_Instance, Path, Flags);
}

//---------------------------------------------------
//  Method    SetColDefFile
//---------------------------------------------------

public bool SetColDefFile(int EmbFile)
{
        bool Result = false;

        // EmbFile is forwarded as a plain int with no managed-side check.
        if (Environment.Is64BitProcess) Result = pdfSetColDefFilex64(m_Instance, EmbFile)!= 0;
        else Result = pdfSetColDefFilex86(m_Instance, EmbFile)!=0;
    return Result;
}

//---------------------------------------------------
//  Method    SetColorMask
//---------------------------------------------------

public bool SetColorMask(int ImageHandle, int[] Mask)
{
    bool Result;
    // length defaults to 0 so that a null Mask still produces a defined count for the native call.
    int length = 0;

    // A null Mask leaves length at 0 and is passed through as null. Otherwise the element count is
    // sent, for example 6 for new int[6], not a byte size.
    if (Mask != null) length = Mask.Length;

    // The array and its element count are passed together, so the native side receives both the
    // values and how many there are.
    if (Environment.Is64BitProcess) Result = pdfSetColorMaskx64(m_Instance, ImageHandle, Mask, length) != 0;
    else Result = pdfSetColorMaskx86(m_Instance, ImageHandle, Mask, length) != 0;

    return Result;
}


//---------------------------------------------------
//  Method    SetColors
//---------------------------------------------------

public bool SetColors(uint Color)
{
        bool Result = false;

        // Color is a uint as produced by RGB and is forwarded unchanged.
        if (Environment.Is64BitProcess) Result = pdfSetColorsx64(m_Instance, Color)!= 0;
        else Result = pdfSetColorsx86(m_Instance, Color)!= 0;
    return Result;
}

//---------------------------------------------------
//  Method    SetColorSpace
//---------------------------------------------------

public bool SetColorSpace(TPDFColorSpace ColorSpace)
{
        bool Result = false;

        // ColorSpace is forwarded as the TPDFColorSpace enum.
        if (Environment.Is64BitProcess) Result = pdfSetColorSpacex64(m_Instance, ColorSpace)!= 0;
        else Result = pdfSetColorSpacex86(m_Instance, ColorSpace)!= 0;
    return Result;
}

//---------------------------------------------------
//  Method    SetColSortField
//---------------------------------------------------

public bool SetColSortField(int ColField, bool AscendingOrder)
{
        bool Result = false;

        // AscendingOrder is converted to 1 or 0 before the call.
        if (Environment.Is64BitProcess) Result = pdfSetColSortFieldx64(m_Instance, ColField, Convert.ToInt32(AscendingOrder))!= 0;
        else Result = pdfSetColSortFieldx86(m_Instance, ColField, Convert.ToInt32(AscendingOrder))!= 0;
    return Result;
}

//---------------------------------------------------
//  Method    SetCompressionFilter
//---------------------------------------------------

public bool SetCompressionFilter(TCompressionFilter Filter)
{
        bool Result = false;

        // Filter is forwarded as its TCompressionFilter value.
        if (Environment.Is64BitProcess) Result = pdfSetCompressionFilterx64(m_Instance, Filter)!= 0;
        else Result = pdfSetCompressionFilterx86(m_Instance, Filter)!= 0;
    return Result;
}

//---------------------------------------------------
//  Method    SetCompressionLevel
//---------------------------------------------------

public bool SetCompressionLevel(TCompressionLevel CompressLevel)
{
        bool Result = false;

        // CompressLevel goes through as its enum value, and a zero result maps to false.
        if (Environment.Is64BitProcess) Result = pdfSetCompressionLevelx64(m_Instance, CompressLevel)!= 0;
        else Result = pdfSetCompressionLevelx86(m_Instance, CompressLevel)!= 0;
    return Result;
}

//---------------------------------------------------
//  Method    SetContent
//---------------------------------------------------

public bool SetContent(string Buffer, int BufSize)
{
        bool Result = false;

        // BufSize is taken from the caller, not from Buffer.Length, so the caller is responsible
        // for a size that matches Buffer.
        if (Environment.Is64BitProcess) Result = pdfSetContentx64(m_Instance, Buffer, BufSize)!= 0;
        else Result = pdfSetContentx86(m_Instance, Buffer, BufSize)!= 0;
    return Result;
}

//---------------------------------------------------
//  Method    SetDateTimeFormat
//---------------------------------------------------

public bool SetDateTimeFormat(int TxtField, TPDFDateTime Fmt)
{
        bool Result = false;

        // TxtField and the TPDFDateTime format are forwarded unchanged.
        if (Environment.Is64BitProcess) Result = pdfSetDateTimeFormatx64(m_Instance, TxtField, Fmt)!= 0;
        else Result = pdfSetDateTimeFormatx86(m_Instance, TxtField, Fmt)!= 0;
    return Result;
}

//---------------------------------------------------
//  Method    SetDefBitsPerPixel
//---------------------------------------------------

public bool SetDefBitsPerPixel(int Value)
{
        bool Result = false;

        // Value is a plain int forwarded with no range check in managed code.
        if (Environment.Is64BitProcess) Result = pdfSetDefBitsPerPixelx64(m_Instance, Value)!= 0;
        else Result = pdfSetDefBitsPerPixelx86(m_Instance, Value)!= 0;
    return Result;
}

//---------------------------------------------------
//  Method    SetDocInfoA
//---------------------------------------------------

public bool SetDocInfoA(TDocumentInfo DInfo, string Value)
{
        bool Result = false;

        // DInfo selects the entry, and Value is forwarded as given.
        if (Environment.Is64BitProcess) Result = pdfSetDocInfoAx64(m_Instance, DInfo, Value)!= 0;
        else Result = pdfSetDocInfoAx86(m_Instance, DInfo, Value)!= 0;
    return Result;
}

//---------------------------------------------------
//  Method    SetDocInfoW
//---------------------------------------------------

public bool SetDocInfoW(TDocumentInfo DInfo, string Value)
{
        bool Result = false;

        // W counterpart of SetDocInfoA, with the same arguments and result mapping.
        if (Environment.Is64BitProcess) Result = pdfSetDocInfoWx64(m_Instance, DInfo, Value)!= 0;
        else Result = pdfSetDocInfoWx86(m_Instance, DInfo, Value)!= 0;
    return Result;
}

//---------------------------------------------------
//  Method    SetDocInfoExA
//---------------------------------------------------

public bool SetDocInfoExA(TDocumentInfo DInfo, string Key, string Value)
{
        bool Result = false;

        // The Ex form adds Key alongside DInfo and Value, and all three are forwarded
        // positionally.
        if (Environment.Is64BitProcess) Result = pdfSetDocInfoExAx64(m_Instance, DInfo, Key, Value)!= 0;
        else Result = pdfSetDocInfoExAx86(m_Instance, DInfo, Key, Value)!= 0;
    return Result;
}

//---------------------------------------------------
//  Method    SetDocInfoExW
//---------------------------------------------------

public bool SetDocInfoExW(TDocumentInfo DInfo, string Key, string Value)
{
        bool Result = false;

        // Same as SetDocInfoExA, but routed to the W native pair.
        if (Environment.Is64BitProcess) Result = pdfSetDocInfoExWx64(m_Instance, DInfo, Key, Value)!= 0;
        else Result = pdfSetDocInfoExWx86(m_Instance, DInfo, Key, Value)!= 0;
    return Result;
}

//---------------------------------------------------
//  Method    SetDrawDirection
//---------------------------------------------------

public bool SetDrawDirection(TDrawDirection Direction)
{
        bool Result = false;

        // Direction is forwarded as its TDrawDirection value.
        if (Environment.Is64BitProcess) Result = pdfSetDrawDirectionx64(m_Instance, Direction)!= 0;
        else Result = pdfSetDrawDirectionx86(m_Instance, Direction)!= 0;
    return Result;
}

//---------------------------------------------------
//  Method    SetEMFFrameDPI
//---------------------------------------------------

public bool SetEMFFrameDPI(int DPIX, int DPIY)
{
        bool Result = false;

        // DPIX and DPIY are passed separately, so the horizontal and vertical values can differ.
        if (Environment.Is64BitProcess) Result = pdfSetEMFFrameDPIx64(m_Instance, DPIX, DPIY)!= 0;
        else Result = pdfSetEMFFrameDPIx86(m_Instance, DPIX, DPIY)!=0;
    return Result;
}

//---------------------------------------------------
//  Method    SetEMFPatternDistance
//---------------------------------------------------

public bool SetEMFPatternDistance(double Value)
{
        bool Result = false;

        // Value is forwarded as a double.
        if (Environment.Is64BitProcess) Result = pdfSetEMFPatternDistancex64(m_Instance, Value)!= 0;
        else Result = pdfSetEMFPatternDistancex86(m_Instance, Value)!= 0;
    return Result;
}

//---------------------------------------------------
//  Method    SetErrorMode
//---------------------------------------------------

public bool SetErrorMode(TErrMode ErrMode)
{
        bool Result = false;

        // ErrMode is forwarded as its TErrMode value, and nonzero means true.
        if (Environment.Is64BitProcess) Result = pdfSetErrorModex64(m_Instance, ErrMode)!= 0;
        else Result = pdfSetErrorModex86(m_Instance, ErrMode)!= 0;
    return Result;
}

//---------------------------------------------------
//  Method    SetExtColorSpace
//---------------------------------------------------

public bool SetExtColorSpace(int Handle)
{
        bool Result = false;

        // Handle is a plain int forwarded with no managed-side validation.
        if (Environment.Is64BitProcess) Result = pdfSetExtColorSpacex64(m_Instance, Handle)!= 0;
        else Result = pdfSetExtColorSpacex86(m_Instance, Handle)!=0;
    return Result;
}

//---------------------------------------------------
//  Method    SetExtFillColorSpace
//---------------------------------------------------

public bool SetExtFillColorSpace(int Handle)
{
        bool Result = false;

        // The same single-handle pattern as SetExtColorSpace, but routed to the fill-specific
        // native pair.
        if (Environment.Is64BitProcess) Result = pdfSetExtFillColorSpacex64(m_Instance, Handle)!= 0;
        else Result = pdfSetExtFillColorSpacex86(m_Instance, Handle)!=0;
    return Result;
}

//---------------------------------------------------
//  Method    SetExtGState
//---------------------------------------------------

public bool SetExtGState(int Handle)
{
        bool Result = false;

        // Handle goes through unchanged, and the result is nonzero-to-true.
        if (Environment.Is64BitProcess) Result = pdfSetExtGStatex64(m_Instance, Handle)!= 0;
        else Result = pdfSetExtGStatex86(m_Instance, Handle)!=0;
    return Result;
}

//---------------------------------------------------
//  Method    SetExtStrokeColorSpace
//---------------------------------------------------

public bool SetExtStrokeColorSpace(int Handle)
{
        bool Result = false;

        // This is the stroke counterpart of SetExtFillColorSpace, with the same single int handle.
        if (Environment.Is64BitProcess) Result = pdfSetExtStrokeColorSpacex64(m_Instance, Handle)!= 0;
        else Result = pdfSetExtStrokeColorSpacex86(m_Instance, Handle)!=0;
    return Result;
}

//---------------------------------------------------
//  Method    SetFieldBBox
//---------------------------------------------------

public bool SetFieldBBox(int Field, ref TPDFRect BBox)
{
        bool Result = false;

        // BBox is passed by ref, so the native call sees the caller's TPDFRect in place, and any
        // write it makes lands in the caller's variable.
        if (Environment.Is64BitProcess) Result = pdfSetFieldBBoxx64(m_Instance, Field, ref BBox)!= 0;
        else Result = pdfSetFieldBBoxx86(m_Instance, Field, ref BBox)!= 0;
    return Result;
}

//---------------------------------------------------
//  Method    SetFieldBackColor
//---------------------------------------------------

public bool SetFieldBackColor(uint AColor)
{
        bool Result = false;

        // Takes only a uint color and no Field handle, unlike SetFieldColor, which targets one
        // field.
        if (Environment.Is64BitProcess) Result = pdfSetFieldBackColorx64(m_Instance, AColor)!= 0;
        else Result = pdfSetFieldBackColorx86(m_Instance, AColor)!= 0;
    return Result;
}

//---------------------------------------------------
//  Method    SetFieldBorderColor
//---------------------------------------------------

public bool SetFieldBorderColor(uint AColor)
{
        bool Result = false;

        // Same shape as SetFieldBackColor: one uint color and the instance handle.
        if (Environment.Is64BitProcess) Result = pdfSetFieldBorderColorx64(m_Instance, AColor)!= 0;
        else Result = pdfSetFieldBorderColorx86(m_Instance, AColor)!= 0;
    return Result;
}

//---------------------------------------------------
//  Method    SetFieldBorderWidth
//---------------------------------------------------

public bool SetFieldBorderWidth(int Field, double LineWidth)
{
        bool Result = false;

        // Field and LineWidth are forwarded unchanged.
        if (Environment.Is64BitProcess) Result = pdfSetFieldBorderWidthx64(m_Instance, Field, LineWidth)!= 0;
        else Result = pdfSetFieldBorderWidthx86(m_Instance, Field, LineWidth)!= 0;
    return Result;
}

//---------------------------------------------------
//  Method    SetFieldColor
//---------------------------------------------------

public bool SetFieldColor(int Field, TFieldColor ColorType, TPDFColorSpace CS, uint Color)
{
        bool Result = false;

        // ColorType, CS and Color go through as given, and Color fits a value from RGB.
        if (Environment.Is64BitProcess) Result = pdfSetFieldColorx64(m_Instance, Field, ColorType, CS, Color)!= 0;
        else Result = pdfSetFieldColorx86(m_Instance, Field, ColorType, CS, Color)!=0;
    return Result;
}

//---------------------------------------------------
//  Method    SetFieldBorderStyle
//---------------------------------------------------

public bool SetFieldBorderStyle(int Field, TBorderStyle Style)
{
        bool Result = false;

        // Field and the TBorderStyle value are forwarded.
        if (Environment.Is64BitProcess) Result = pdfSetFieldBorderStylex64(m_Instance, Field, Style)!= 0;
        else Result = pdfSetFieldBorderStylex86(m_Instance, Field, Style)!=0;
    return Result;
}

//---------------------------------------------------
//  Method    SetFieldExpValue
//---------------------------------------------------

public bool SetFieldExpValue(int Field, int ValIndex, string Value, string ExpValue, bool Selected)
{
        bool Result = false;

        // Selected becomes 1 or 0, while Value and ExpValue are forwarded as given with Field and
        // ValIndex.
        if (Environment.Is64BitProcess) Result = pdfSetFieldExpValuex64(m_Instance, Field, ValIndex, Value, ExpValue, Convert.ToInt32(Selected)) != 0;
        else Result = pdfSetFieldExpValuex86(m_Instance, Field, ValIndex, Value, ExpValue, Convert.ToInt32(Selected)) != 0;
    return Result;
}

//---------------------------------------------------
//  Method    SetFieldExpValueEx
//---------------------------------------------------

public bool SetFieldExpValueEx(int Field, int ValIndex, bool Selected, bool DefSelected)
{
        bool Result = false;

        // Selected and DefSelected are each converted to 1 or 0 before the call.
        if (Environment.Is64BitProcess) Result = pdfSetFieldExpValueExx64(m_Instance, Field, ValIndex, Convert.ToInt32(Selected), Convert.ToInt32(DefSelected))!= 0;
        else Result = pdfSetFieldExpValueExx86(m_Instance, Field, ValIndex, Convert.ToInt32(Selected), Convert.ToInt32(DefSelected))!= 0;
    return Result;
}

//---------------------------------------------------
//  Method    SetFieldFlags
//---------------------------------------------------

public bool SetFieldFlags(int Field, TFieldFlags Flags, bool Reset)
{
        bool Result = false;

        // Reset is converted to 1 or 0, and Flags goes through as its TFieldFlags value.
        if (Environment.Is64BitProcess) Result = pdfSetFieldFlagsx64(m_Instance, Field, Flags, Convert.ToInt32(Reset))!= 0;
        else Result = pdfSetFieldFlagsx86(m_Instance, Field, Flags, Convert.ToInt32(Reset))!= 0;
    return Result;
}

//---------------------------------------------------
//  Method    SetFieldFontSize
//---------------------------------------------------

public bool SetFieldFontSize(int Field, double FontSize)
{
        bool Result = false;

        // FontSize is forwarded as a double with no managed-side check.
        if (Environment.Is64BitProcess) Result = pdfSetFieldFontSizex64(m_Instance, Field, FontSize)!= 0;
        else Result = pdfSetFieldFontSizex86(m_Instance, Field, FontSize)!= 0;
    return Result;
}

//---------------------------------------------------
//  Method    SetFieldHighlightMode
//---------------------------------------------------

public bool SetFieldHighlightMode(int Field, THighlightMode Mode)
{
        bool Result = false;

        // Field and Mode are forwarded unchanged.
        if (Environment.Is64BitProcess) Result = pdfSetFieldHighlightModex64(m_Instance, Field, Mode)!= 0;
        else Result = pdfSetFieldHighlightModex86(m_Instance, Field, Mode)!=0;
    return Result;
}

//---------------------------------------------------
//  Method    SetFieldIndex
//---------------------------------------------------

public bool SetFieldIndex(int Field, int Index)
{
        bool Result = false;

        // Index is a plain int passed with no range check here.
        if (Environment.Is64BitProcess) Result = pdfSetFieldIndexx64(m_Instance, Field, Index)!= 0;
        else Result = pdfSetFieldIndexx86(m_Instance, Field, Index)!= 0;
    return Result;
}

//---------------------------------------------------
//  Method    SetFieldMapName
//---------------------------------------------------

public bool SetFieldMapName(int Field, string Name)
{
        bool Result = false;

        // Name is forwarded as given for the field handle.
        if (Environment.Is64BitProcess) Result = pdfSetFieldMapNamex64(m_Instance, Field, Name)!= 0;
        else Result = pdfSetFieldMapNamex86(m_Instance, Field, Name)!=0;
    return Result;
}

//---------------------------------------------------
//  Method    SetFieldName
//---------------------------------------------------

public bool SetFieldName(int Field, string NewName)
{
        bool Result = false;

        // NewName goes through unchanged, and a zero native result maps to false.
        if (Environment.Is64BitProcess) Result = pdfSetFieldNamex64(m_Instance, Field, NewName)!= 0;
        else Result = pdfSetFieldNamex86(m_Instance, Field, NewName)!=0;
    return Result;
}

//---------------------------------------------------
//  Method    SetFieldOrientation
//---------------------------------------------------

public bool SetFieldOrientation(int Field, int Value)
{
        bool Result = false;

        // Value is a plain int forwarded without validation.
        if (Environment.Is64BitProcess) Result = pdfSetFieldOrientationx64(m_Instance, Field, Value)!= 0;
        else Result = pdfSetFieldOrientationx86(m_Instance, Field, Value)!= 0;
    return Result;
}

//---------------------------------------------------
//  Method    SetFieldTextAlign
//---------------------------------------------------

public bool SetFieldTextAlign(int Field, TTextAlign Align)
{
        bool Result = false;

        // Align is forwarded as its TTextAlign value.
        if (Environment.Is64BitProcess) Result = pdfSetFieldTextAlignx64(m_Instance, Field, Align)!= 0;
        else Result = pdfSetFieldTextAlignx86(m_Instance, Field, Align)!=0;
    return Result;
}

//---------------------------------------------------
//  Method    SetFieldTextColor
//---------------------------------------------------

public bool SetFieldTextColor(uint Color)
{
        bool Result = false;

        // Takes no Field handle, only a uint color such as RGB produces.
        if (Environment.Is64BitProcess) Result = pdfSetFieldTextColorx64(m_Instance, Color)!= 0;
        else Result = pdfSetFieldTextColorx86(m_Instance, Color)!= 0;
    return Result;
}

//---------------------------------------------------
//  Method    SetFieldToolTipA
//---------------------------------------------------

public bool SetFieldToolTipA(int Field, string Value)
{
        bool Result = false;

        // Field and Value are forwarded to the A native pair.
        if (Environment.Is64BitProcess) Result = pdfSetFieldToolTipAx64(m_Instance, Field, Value)!=0;
        else Result = pdfSetFieldToolTipAx86(m_Instance, Field, Value)!=0;
    return Result;
}

//---------------------------------------------------
//  Method    SetFieldToolTipW
//---------------------------------------------------

public bool SetFieldToolTipW(int Field, string Value)
{
        bool Result = false;

        // W counterpart of SetFieldToolTipA, with the same argument order.
        if (Environment.Is64BitProcess) Result = pdfSetFieldToolTipWx64(m_Instance, Field, Value)!= 0;
        else Result = pdfSetFieldToolTipWx86(m_Instance, Field, Value)!= 0;
    return Result;
}

//---------------------------------------------------
//  Method    SetFillColor
//---------------------------------------------------

public bool SetFillColor(uint Color)
{
        bool Result = false;

        // Color is a packed uint forwarded unchanged, so RGB(255, 0, 0) sends 0x0000FF.
        if (Environment.Is64BitProcess) Result = pdfSetFillColorx64(m_Instance, Color)!= 0;
        else Result = pdfSetFillColorx86(m_Instance, Color)!= 0;
    return Result;
}

//---------------------------------------------------
//  Method    SetFillColorEx
//---------------------------------------------------

public bool SetFillColorEx(byte[] Color, int NumComponents)
{
        bool Result = false;

        // Color and NumComponents are passed separately, and the wrapper does not compare
        // NumComponents with Color.Length.
        if (Environment.Is64BitProcess) Result = pdfSetFillColorExx64(m_Instance, Color, NumComponents)!= 0;
        else Result = pdfSetFillColorExx86(m_Instance, Color, NumComponents)!= 0;
    return Result;
}

//---------------------------------------------------
//  Method    SetFillColorF
//---------------------------------------------------

public bool SetFillColorF(float[] Color, int NumComponents)
{
        bool Result = false;

        // Same pattern as SetFillColorEx, but with a float[] component array and its count
        // supplied by the caller.
        if (Environment.Is64BitProcess) Result = pdfSetFillColorFx64(m_Instance, Color, NumComponents)!= 0;
        else Result = pdfSetFillColorFx86(m_Instance, Color, NumComponents)!= 0;
    return Result;
}

//---------------------------------------------------
//  Method    SetFillColorSpace
//---------------------------------------------------

public bool SetFillColorSpace(TPDFColorSpace CS)
{
        bool Result = false;

        // CS is forwarded as its TPDFColorSpace value, and nonzero maps to true.
        if (Environment.Is64BitProcess) Result = pdfSetFillColorSpacex64(m_Instance, CS)!= 0;
        else Result = pdfSetFillColorSpacex86(m_Instance, CS)!= 0;
    return Result;
}


    }
}
