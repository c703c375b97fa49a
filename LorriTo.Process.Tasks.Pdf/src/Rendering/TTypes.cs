using System;

namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    // Engine types that CPDF's signatures name. Enum values are the engine's numbers, passed through
    // unchanged; no wrapper names a member.
    internal enum T3DActivationType { }
    internal enum T3DDeActInstance { }
    internal enum TPDFBaseTag { }
    internal enum TPDFBidiMode { }
    internal enum TPDFColorSpace { }
    internal enum TPDFDateTime { }
    internal enum TPDFInitCMFlags { }
    internal enum TPDFPageScale { }
    internal enum TPDFPixFormat { }
    internal enum TPageBoundary { }
    internal enum TPageLabelFormat { }
    internal enum TParseFlags { }
    internal enum TPwdType { }
    internal enum TRasterFlags { }
    internal enum TRestrictions { }
    internal enum TSpoolConvFlags { }
    internal enum TTextAlign { }
    internal enum TTilingType { }

    // Records the engine fills or reads; StructSize holds the marshalled size.
    internal struct TPDFCMap { public int StructSize; }
    /// <summary>
    /// Unlike TPDFCMap, these are classes, so they are passed by reference and can be null.
    /// </summary>
    internal class TPDFColorProfiles { public int StructSize; }
    internal class TPDFRawImage { public int StructSize; }
    internal struct TPDFExtGState { }
    internal struct TPDFStack { }
    internal struct TPDFParseInterface { }
    internal struct TPDFRasterImage { }
    /// <summary>
    /// Field order sets the sequential layout, so reordering the fields changes what is marshalled.
    /// </summary>
    internal struct TRectL { public int Left, Top, Right, Bottom; }

    internal struct TPDFChoiceValue { public string ExpValue, Value; public bool Selected; }
    /// <summary>
    /// Each _I form holds strings as pointer fields with separate length or Unicode fields, and
    /// bools as ints. Their field order is their layout.
    /// </summary>
    internal struct TPDFChoiceValue_I { public int StructSize; public IntPtr ExpValueA, ExpValueW; public int ExpValueLen; public IntPtr ValueA, ValueW; public int ValueLen; public int Selected; }

    internal struct TPDFColorSpaceObj { public TExtColorSpace Type; public IntPtr Alternate; }
    /// <summary>
    /// Has the same fields, in the same order, as TPDFColorSpaceObj.
    /// </summary>
    internal struct TPDFColorSpaceObj_I { public TExtColorSpace Type; public IntPtr Alternate; }

    internal struct TDeviceNAttributes_I { public IntPtr IProcessColorSpace, IMixingHints; public IntPtr[] ProcessColorants, Separations; public int ProcessColorantsCount, SeparationsCount; }

    internal struct TPDFError { public int ErrCode, ErrType; public string Message; }
    /// <summary>
    /// The message arrives as a pointer here, not as a string.
    /// </summary>
    internal struct TPDFError_I { public int StructSize, ErrCode, ErrType; public IntPtr Message; }

    internal struct TPDFField { public TFieldType FieldType; public string Name, Value; }
    internal struct TPDFField_I { public TFieldType FieldType; public IntPtr Name, Value; public int NameUnicode, ValueUnicode; }
    internal struct TPDFFieldEx { public TFieldType FieldType; public string Name, Value; }
    internal struct TPDFFieldEx_I { public int StructSize; public TFieldType FieldType; public IntPtr Name, Value; public int NameUnicode, ValueUnicode; }

    internal struct TPDFFileSpec { public IntPtr Buffer, ColItem; public int BufSize, FileSize; public bool Compressed, IsURL; public byte[] CheckSum; public string CreateDate, Desc, FileName, MIMEType, ModDate, Name, UF; }
    internal struct TPDFFileSpec_I { public IntPtr Buffer, ColItem, CheckSum, CreateDate, Desc, FileName, MIMEType, ModDate, Name, UF; public int BufSize, FileSize, Compressed, IsURL, DescUnicode, NameUnicode, UFUnicode; }

    internal struct TPDFFontObj { public TFontType FontType; public string FontName; }
    internal struct TPDFFontObj_I { public TFontType FontType; public IntPtr FontName; }

    internal struct TPDFSigParms { public string ContactInfo, Location, OpenPwd, OwnerPwd, Reason, Signer; public bool Encrypt; public THashType HashType; public TKeyLen KeyLen; public TRestrictions Restrict; public int PKCS7ObjLen; public byte[] Range1, Range2; }
    internal struct TPDFSigParms_I { public int StructSize, Encrypt, PKCS7ObjLen, Range1Len, Range2Len; public string ContactInfoW, LocationW, OpenPwd, OwnerPwd, ReasonW, SignerW; public THashType HashType; public TKeyLen KeyLen; public TRestrictions Restrict; public IntPtr Range1, Range2; }

    internal struct TPDFBarcode_I { public int StructSize, Resolution; public IntPtr CaptionW, Symbology; public float ECC, Height, nCodeWordCol, nCodeWordRow, Version, Width, XSymHeight, XSymWidth; }
}
