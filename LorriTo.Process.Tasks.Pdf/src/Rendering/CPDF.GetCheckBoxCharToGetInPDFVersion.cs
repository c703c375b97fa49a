/*
 * Reads state out of the native PDF engine instance held in m_Instance and turns the raw results
 * into managed values. For the bool-returning methods, the native int result is compared with
 * zero. Internal _I structs filled by the engine are handed to GetInt helpers, which copy them
 * into the public types. String pointers go through ToString overloads that take an
 * ANSI-or-Unicode flag, and byte buffers are copied with MemCopy or Marshal.Copy. Outputs are
 * passed by ref, and whether a caller's value survives a failed call differs from method to
 * method. A few methods take a raw object pointer instead of m_Instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    partial class CPDF
        : IDisposable
    {
        /// <summary>
        /// Every public method in this part of the class picks the native entry point by process
        /// bitness: the x64 import when Environment.Is64BitProcess is true, otherwise the x86
        /// import. Both imports take the same m_Instance handle, so the two branches must stay in
        /// step whenever a signature changes.
        /// </summary>
        public int GetCheckBoxChar()
        {
            // Environment.Is64BitProcess is checked again on each call. Its value is fixed for the
            // life of the process, so a given process always takes the same branch and never calls
            // the other import.
            if (Environment.Is64BitProcess)
            {
                return pdfGetCheckBoxCharx64(m_Instance);
            }

            return pdfGetCheckBoxCharx86(m_Instance);
        }

        /// <summary>
        /// Field is passed to the engine unchecked, and the native int comes back unchanged. Unlike
        /// the bool-returning wrappers, no comparison with zero is made, so any special value the
        /// engine returns reaches the caller as is.
        /// </summary>
        public int GetCheckBoxCharEx(int Field)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetCheckBoxCharExx64(m_Instance, Field);
            }

            return pdfGetCheckBoxCharExx86(m_Instance, Field);
        }

        /// <summary>
        /// As with GetCheckBoxCharEx, the engine's int for Field is returned without
        /// interpretation, and this wrapper keeps no state of its own.
        /// </summary>
        public int GetCheckBoxDefState(int Field)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetCheckBoxDefStatex64(m_Instance, Field);
            }

            return pdfGetCheckBoxDefStatex86(m_Instance, Field);
        }

        public bool GetCMap(int Index, ref TPDFCMap CMap)
        {
            // StructSize must be set before the call so the engine knows the layout size of the
            // managed struct. CMap is passed by ref, so the caller's struct carries the size field
            // on return.
            CMap.StructSize = Marshal.SizeOf<TPDFCMap>(CMap);

            if (Environment.Is64BitProcess)
            {
                // Any non-zero native result counts as success. This wrapper does not clear CMap
                // when the call returns zero. On failure, nothing in the struct beyond the
                // StructSize written above should be relied on.
                return pdfGetCMapx64(m_Instance, Index, ref CMap) != 0;
            }

            return pdfGetCMapx86(m_Instance, Index, ref CMap) != 0;
        }

        /// <summary>
        /// The count is returned exactly as the engine reports it. GetCMap takes an Index the
        /// caller chooses, and nothing here ties the two together or checks bounds.
        /// </summary>
        public int GetCMapCount()
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetCMapCountx64(m_Instance);
            }

            return pdfGetCMapCountx86(m_Instance);
        }

        /// <summary>
        /// The engine's color-space value is returned as a plain int, with no mapping to an enum in
        /// this wrapper.
        /// </summary>
        public int GetColorSpace()
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetColorSpacex64(m_Instance);
            }

            return pdfGetColorSpacex86(m_Instance);
        }

        public int GetColorSpaceCount()
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetColorSpaceCountx64(m_Instance);
            }

            return pdfGetColorSpaceCountx86(m_Instance);
        }

        public bool GetColorSpaceObj(int Handle, ref TPDFColorSpaceObj CS)
        {
            // The engine fills an internal struct first; on failure CS is left untouched and false
            // is returned. Only on success is the result converted into the public
            // TPDFColorSpaceObj.
            TPDFColorSpaceObj_I ColorSpace = new TPDFColorSpaceObj_I();
            if (Environment.Is64BitProcess)
            {
                if (pdfGetColorSpaceObjx64(m_Instance, Handle, ref ColorSpace) == 0)
                {
                    return false;
                }
            }
            else
            {
                if (pdfGetColorSpaceObjx86(m_Instance, Handle, ref ColorSpace) == 0)
                {
                    return false;
                }
            }

            // GetIntColorSpaceObj runs only after a non-zero native result and copies the internal
            // layout into the caller's CS. GetColorSpaceObjEx uses the same helper, so both
            // methods produce results of the same shape.
            GetIntColorSpaceObj(ColorSpace, ref CS);

            return true;
        }

        public bool GetColorSpaceObjEx(IntPtr IColorSpace, ref TPDFColorSpaceObj CS)
        {
            // This works the same as GetColorSpaceObj, but it is keyed by a color space pointer
            // and does not pass m_Instance.
            TPDFColorSpaceObj_I ColorSpace = new TPDFColorSpaceObj_I();
            if (Environment.Is64BitProcess)
            {
                if (pdfGetColorSpaceObjExx64(IColorSpace, ref ColorSpace) == 0)
                {
                    return false;
                }
            }
            else
            {
                if (pdfGetColorSpaceObjExx86(IColorSpace, ref ColorSpace) == 0)
                {
                    return false;
                }
            }

            GetIntColorSpaceObj(ColorSpace, ref CS);

            return true;
        }

        /// <summary>
        /// Both compression getters return the engine's raw int settings, with no range check or
        /// enum conversion here.
        /// </summary>
        public int GetCompressionFilter()
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetCompressionFilterx64(m_Instance);
            }

            return pdfGetCompressionFilterx86(m_Instance);
        }

        public int GetCompressionLevel()
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetCompressionLevelx64(m_Instance);
            }

            return pdfGetCompressionLevelx86(m_Instance);
        }

        public int GetContent(ref byte[] Buffer)
        {
            // Ptr starts at zero and receives the address of the engine's content buffer through
            // ref. Buffer is also passed by ref, so the array the caller holds afterwards is
            // whatever MemCopy leaves there.
            IntPtr Ptr = IntPtr.Zero;
            int Size;

            if (Environment.Is64BitProcess)
            {
                Size = pdfGetContentx64(m_Instance, ref Ptr);
            }
            else
            {
                Size = pdfGetContentx86(m_Instance, ref Ptr);
            }

            // Size is the length reported by the engine; MemCopy copies that many bytes from the
            // engine's buffer into Buffer.
            MemCopy(Ptr, ref Buffer, Size);

            // The engine's size is returned unchanged, so a zero or negative result reaches the
            // caller as is. MemCopy has already been called with that same value.
            return Size;
        }

        /// <summary>
        /// The default bits per pixel come back as the engine's int, unconverted.
        /// </summary>
        public int GetDefBitsPerPixel()
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetDefBitsPerPixelx64(m_Instance);
            }

            return pdfGetDefBitsPerPixelx86(m_Instance);
        }

        /// <summary>
        /// The descent is the native double return, passed on with no rounding or unit conversion.
        /// </summary>
        public double GetDescent()
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetDescentx64(m_Instance);
            }

            return pdfGetDescentx86(m_Instance);
        }

        public bool GetDeviceNAttributes(IntPtr IAttributes, ref TDeviceNAttributes Attributes)
        {
            // The engine fills this internal struct first. The public Attributes is written only
            // after a non-zero result, so a failed call leaves every field of the caller's struct
            // as it was.
            TDeviceNAttributes_I tAttrib = new TDeviceNAttributes_I();
            if (Environment.Is64BitProcess)
            {
                if (pdfGetDeviceNAttributesx64(IAttributes, ref tAttrib) == 0)
                {
                    return false;
                }
            }
            else
            {
                if (pdfGetDeviceNAttributesx86(IAttributes, ref tAttrib) == 0)
                {
                    return false;
                }
            }

            // The process color space and the mixing hints are copied as raw pointers; nothing
            // they point to is read or copied here.
            Attributes.IProcessColorSpace = tAttrib.IProcessColorSpace;
            Attributes.IMixingHints = tAttrib.IMixingHints;

            // ProcessColorants is null when the count is zero, never an empty array, so callers
            // must check for null before iterating.
            if (tAttrib.ProcessColorantsCount > 0)
            {
                Attributes.ProcessColorants = new string[tAttrib.ProcessColorantsCount];
                int I;
                // The loop runs up to the native count, so tAttrib.ProcessColorants must hold at
                // least ProcessColorantsCount pointers. With a count of 2, for example, entries 0
                // and 1 are read.
                for (I = 0; I < tAttrib.ProcessColorantsCount; I++)
                {
                    // read as ANSI characters into a String
                    var ASCIIBytes = Encoding.Default.GetBytes(Marshal.PtrToStringAnsi(tAttrib.ProcessColorants[I]));
                    // PtrToStringAnsi decodes the native bytes with the ANSI code page,
                    // Encoding.Default turns that text back into bytes, and those bytes are
                    // decoded as UTF-8. Where Encoding.Default is that same ANSI code page, the
                    // net effect is to read the original bytes as UTF-8. Plain ASCII such as
                    // "Cyan" comes out unchanged.
                    Attributes.ProcessColorants[I] = Encoding.UTF8.GetString(ASCIIBytes);
                }
            }
            else
            {
                Attributes.ProcessColorants = null;
            }

            // When SeparationsCount is zero or less, Attributes.Separations is left as the caller
            // passed it, whereas ProcessColorants is reset to null in the same situation.
            if (tAttrib.SeparationsCount > 0)
            {
                Attributes.Separations = new IntPtr[tAttrib.SeparationsCount];
                int I;
                for (I = 0; I < tAttrib.SeparationsCount; I++)
                {
                    // Only the pointer values are copied into the new managed array; the
                    // separation objects they refer to stay in engine memory.
                    Attributes.Separations[I] = tAttrib.Separations[I];
                }
            }
            return true;
        }

        public int GetDocInfo(TDocumentInfo DInfo, ref string Value)
        {
            IntPtr Ptr = IntPtr.Zero;
            int Size;

            if (Environment.Is64BitProcess)
            {
                Size = pdfGetDocInfox64(m_Instance, DInfo, ref Ptr);
            }
            else
            {
                Size = pdfGetDocInfox86(m_Instance, DInfo, ref Ptr);
            }

            // Document info values are always decoded as Unicode here, whatever the entry holds.
            Value = ToString(Ptr, Size, true);

            // Value is assigned from ToString whatever the sign of Size. GetDocInfoEx differs: it
            // leaves Value alone when the size is zero or less. The size itself is returned
            // unchanged.
            return Size;
        }

        /// <summary>
        /// Returns the engine's entry count. GetDocInfoEx takes an Index the caller picks, and
        /// nothing here checks it against this count.
        /// </summary>
        public int GetDocInfoCount()
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetDocInfoCountx64(m_Instance);
            }

            return pdfGetDocInfoCountx86(m_Instance);
        }

        public int GetDocInfoEx(int Index, ref TDocumentInfo DInfo, ref string Key, ref string Value)
        {
            // type and both pointers start at zero and are filled by the engine through ref. DInfo
            // is passed by ref as well, so the native call may overwrite the caller's
            // document-info value.
            int type = 0;

            int size;
            IntPtr keyPtr = IntPtr.Zero;
            IntPtr valuePtr = IntPtr.Zero;
            if (Environment.Is64BitProcess)
            {
                size = pdfGetDocInfoExx64(m_Instance, Index, ref DInfo, ref keyPtr, ref valuePtr, ref type);
            }
            else
            {
                size = pdfGetDocInfoExx86(m_Instance, Index, ref DInfo, ref keyPtr, ref valuePtr, ref type);
            }

            // When size is zero or less, Key and Value keep the caller's values unchanged, unlike
            // GetInDocInfoEx, which resets them to null.
            if (size > 0)
            {
                Key = ToString(keyPtr, false);
                // The Key is always read as ANSI, while the Value encoding follows the type flag
                // the engine returns: non-zero means Unicode.
                Value = ToString(valuePtr, size, type != 0);
            }

            return size;
        }

        /// <summary>
        /// Flags is passed through unchanged, and any non-zero native result is reported as true.
        /// </summary>
        public bool GetDocUsesTransparency(int Flags)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetDocUsesTransparencyx64(m_Instance, Flags) != 0;
            }

            return pdfGetDocUsesTransparencyx86(m_Instance, Flags) != 0;
        }

        /// <summary>
        /// The draw direction is the engine's int, returned without interpretation.
        /// </summary>
        public int GetDrawDirection()
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetDrawDirectionx64(m_Instance);
            }

            return pdfGetDrawDirectionx86(m_Instance);
        }

        public string GetDynaPDFVersion()
        {
            if (Environment.Is64BitProcess)
            {
                // The version pointer is read as ANSI and the call does not need an instance.
                return ToString(pdfGetDynaPDFVersionx64(), false);
            }

            return ToString(pdfGetDynaPDFVersionx86(), false);
        }

        public bool GetEmbeddedFile(int Handle, ref TPDFFileSpec FileSpec, bool Decompress)
        {
            // The engine writes into this internal struct. The caller's FileSpec is touched only
            // once the call returns non-zero, so on failure FileSpec keeps its previous contents.
            TPDFFileSpec_I tFileSpec = new TPDFFileSpec_I();

            if (Environment.Is64BitProcess)
            {
                // The managed bool is converted to 0 or 1 because the native call expects an int
                // flag.
                if (pdfGetEmbeddedFilex64(m_Instance, Handle, ref tFileSpec, Convert.ToInt32(Decompress)) == 0)
                {
                    return false;
                }
            }
            else
            {
                if (pdfGetEmbeddedFilex86(m_Instance, Handle, ref tFileSpec, Convert.ToInt32(Decompress)) == 0)
                {
                    return false;
                }
            }

            // Buffer, BufSize, ColItem and FileSize are copied as they are. Compressed and IsURL
            // arrive as ints and become bools by comparing with zero.
            FileSpec.Buffer = tFileSpec.Buffer;
            FileSpec.BufSize = tFileSpec.BufSize;
            FileSpec.ColItem = tFileSpec.ColItem;
            FileSpec.Compressed = tFileSpec.Compressed != 0;
            FileSpec.FileSize = tFileSpec.FileSize;
            FileSpec.IsURL = tFileSpec.IsURL != 0;

            if (IntPtr.Zero.Equals(tFileSpec.CheckSum) == false)
            {
                // The checksum is copied as exactly 16 bytes whenever the pointer is non-zero; a
                // zero pointer leaves FileSpec.CheckSum null rather than an empty array.
                MemCopy(tFileSpec.CheckSum, ref FileSpec.CheckSum, 16);
            }
            else
            {
                FileSpec.CheckSum = null;
            }

            // CreateDate, FileName, MIMEType and ModDate are always read as ANSI, with no length
            // passed. Desc and Name decode as Unicode only when their own flag is non-zero.
            FileSpec.CreateDate = ToString(tFileSpec.CreateDate, false);
            FileSpec.Desc = ToString(tFileSpec.Desc, tFileSpec.DescUnicode != 0);
            FileSpec.FileName = ToString(tFileSpec.FileName, false);
            FileSpec.MIMEType = ToString(tFileSpec.MIMEType, false);
            FileSpec.ModDate = ToString(tFileSpec.ModDate, false);
            FileSpec.Name = ToString(tFileSpec.Name, tFileSpec.NameUnicode != 0);
            // UF is read from its own pointer, and its Unicode flag comes from UFUnicode.
            FileSpec.UF = ToString(tFileSpec.UF, tFileSpec.UFUnicode != 0);

            return true;
        }

        /// <summary>
        /// The embedded-file count is the engine's int. GetEmbeddedFile takes a Handle that is not
        /// checked against it here.
        /// </summary>
        public int GetEmbeddedFileCount()
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetEmbeddedFileCountx64(m_Instance);
            }

            return pdfGetEmbeddedFileCountx86(m_Instance);
        }

        /// <summary>
        /// The pattern distance is the engine's double, returned without conversion.
        /// </summary>
        public double GetEMFPatternDistance()
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetEMFPatternDistancex64(m_Instance);
            }

            return pdfGetEMFPatternDistancex86(m_Instance);
        }

        public bool GetErrLogMessage(int Index, ref TPDFError Err)
        {
            TPDFError_I ErrPtr = new TPDFError_I();
            // The error record's StructSize is filled in from the marshalled size of TPDFError_I
            // before the engine writes into it.
            ErrPtr.StructSize = Marshal.SizeOf<TPDFError_I>(ErrPtr);
            if (Environment.Is64BitProcess)
            {
                if (pdfGetErrLogMessagex64(m_Instance, Index, ref ErrPtr) == 0)
                {
                    return false;
                }
            }
            else
            {
                if (pdfGetErrLogMessagex86(m_Instance, Index, ref ErrPtr) == 0)
                {
                    return false;
                }
            }

            // GetIntError converts the internal record into the caller's Err only after a non-zero
            // result. A zero result leaves Err untouched, so the return value is the only way to
            // tell whether Err is fresh.
            GetIntError(ErrPtr, ref Err);

            return true;
        }

        /// <summary>
        /// Returns the number of logged messages the engine reports. GetErrLogMessage's Index is
        /// not checked against it here.
        /// </summary>
        public int GetErrLogMessageCount()
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetErrLogMessageCountx64(m_Instance);
            }

            return pdfGetErrLogMessageCountx86(m_Instance);
        }

        public string GetErrorMessage()
        {
            IntPtr msgPtr;

            if (Environment.Is64BitProcess)
            {
                msgPtr = pdfGetErrorMessagex64(m_Instance);
            }
            else
            {
                msgPtr = pdfGetErrorMessagex86(m_Instance);
            }

            // The error message is read as an ANSI string from the engine's pointer.
            return ToString(msgPtr, false);
        }

        /// <summary>
        /// The error mode is returned as the engine's raw int.
        /// </summary>
        public int GetErrorMode()
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetErrorModex64(m_Instance);
            }

            return pdfGetErrorModex86(m_Instance);
        }

        public bool GetField(int Handle, ref TPDFField Field)
        {
            // No StructSize is written into this internal struct before the call, unlike in
            // GetFieldEx and GetFieldChoiceValue. The engine fills the struct, and GetIntField
            // copies it into Field after a non-zero result.
            TPDFField_I tField = new TPDFField_I();

            if (Environment.Is64BitProcess)
            {
                if (pdfGetFieldx64(m_Instance, Handle, ref tField) == 0)
                {
                    return false;
                }
            }
            else
            {
                if (pdfGetFieldx86(m_Instance, Handle, ref tField) == 0)
                {
                    return false;
                }
            }

            GetIntField(tField, ref Field);

            return true;
        }

        /// <summary>
        /// None of the back, border and text color getters take a field handle. They return
        /// unsigned ints as the engine reports them, while per-field colors come from
        /// GetFieldColor.
        /// </summary>
        public uint GetFieldBackColor()
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetFieldBackColorx64(m_Instance);
            }

            return pdfGetFieldBackColorx86(m_Instance);
        }

        public uint GetFieldBorderColor()
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetFieldBorderColorx64(m_Instance);
            }

            return pdfGetFieldBorderColorx86(m_Instance);
        }

        /// <summary>
        /// The border style comes back as an int and the border width (below) as a double. Both are
        /// for the given Field handle and neither is validated.
        /// </summary>
        public int GetFieldBorderStyle(int Field)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetFieldBorderStylex64(m_Instance, Field);
            }

            return pdfGetFieldBorderStylex86(m_Instance, Field);
        }

        public double GetFieldBorderWidth(int Field)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetFieldBorderWidthx64(m_Instance, Field);
            }

            return pdfGetFieldBorderWidthx86(m_Instance, Field);
        }

        public bool GetFieldChoiceValue(int AField, int ValIndex, ref TPDFChoiceValue Value)
        {
            TPDFChoiceValue_I ChoiceValue = new TPDFChoiceValue_I();
            // The choice value's StructSize is set from the marshalled size before the call; the
            // engine fills the rest.
            ChoiceValue.StructSize = Marshal.SizeOf(ChoiceValue);

            if (Environment.Is64BitProcess)
            {
                if (pdfGetFieldChoiceValuex64(m_Instance, AField, ValIndex, ref ChoiceValue) == 0)
                {
                    return false;
                }
            }
            else
            {
                if (pdfGetFieldChoiceValuex86(m_Instance, AField, ValIndex, ref ChoiceValue) == 0)
                {
                    return false;
                }
            }

            // Each string comes as a pair of ANSI and wide pointers with a length; ToString
            // chooses between them.
            Value.ExpValue = ToString(ChoiceValue.ExpValueA, ChoiceValue.ExpValueW, ChoiceValue.ExpValueLen);
            Value.Value = ToString(ChoiceValue.ValueA, ChoiceValue.ValueW, ChoiceValue.ValueLen);
            // Selected is true for any non-zero native flag. ExpValue and Value are updated only
            // after a successful call, so on failure Value keeps the caller's earlier strings.
            Value.Selected = ChoiceValue.Selected != 0;

            return true;
        }

        /// <summary>
        /// ColorSpace and Color are passed by ref straight to the engine, with no intermediate
        /// struct, so the native call writes them directly. ColorType is passed through as is, and
        /// a non-zero result becomes true.
        /// </summary>
        public bool GetFieldColor(int Field, TFieldColor ColorType, ref TPDFColorSpace ColorSpace, ref uint Color)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetFieldColorx64(m_Instance, Field, ColorType, ref ColorSpace, ref Color) != 0;
            }

            return pdfGetFieldColorx86(m_Instance, Field, ColorType, ref ColorSpace, ref Color) != 0;
        }

        /// <summary>
        /// The field count is the engine's int. The Field arguments elsewhere in this class are
        /// values the caller supplies and are never checked against it.
        /// </summary>
        public int GetFieldCount()
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetFieldCountx64(m_Instance);
            }

            return pdfGetFieldCountx86(m_Instance);
        }

        public bool GetFieldEx(int Handle, ref TPDFFieldEx Field)
        {
            TPDFFieldEx_I FieldDef = new TPDFFieldEx_I();
            // FieldDef.StructSize must hold the marshalled size of TPDFFieldEx_I before the engine
            // fills it.
            FieldDef.StructSize = Marshal.SizeOf(FieldDef);
            if (Environment.Is64BitProcess)
            {
                if (pdfGetFieldExx64(m_Instance, Handle, ref FieldDef) == 0)
                {
                    return false;
                }
            }
            else
            {
                if (pdfGetFieldExx86(m_Instance, Handle, ref FieldDef) == 0)
                {
                    return false;
                }
            }

            // GetIntFieldEx maps the internal record into Field. GetFieldEx2 uses the same helper,
            // so both methods fill Field the same way whichever key they take.
            GetIntFieldEx(FieldDef, ref Field);

            return true;
        }

        public bool GetFieldEx2(IntPtr IField, ref TPDFFieldEx Field)
        {
            TPDFFieldEx_I FieldDef = new TPDFFieldEx_I();
            // This method takes a raw field pointer instead of an instance and handle, but still
            // sets StructSize first, just as GetFieldEx does.
            FieldDef.StructSize = Marshal.SizeOf(FieldDef);
            if (Environment.Is64BitProcess)
            {
                if (pdfGetFieldEx2x64(IField, ref FieldDef) == 0)
                {
                    return false;
                }
            }
            else
            {
                if (pdfGetFieldEx2x86(IField, ref FieldDef) == 0)
                {
                    return false;
                }
            }

            GetIntFieldEx(FieldDef, ref Field);

            return true;
        }

        /// <summary>
        /// Returns the number of export values for Field. GetFieldExpValueEx and
        /// GetFieldChoiceValue take a ValIndex that is not checked against this count.
        /// </summary>
        public int GetFieldExpValCount(int Field)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetFieldExpValCountx64(m_Instance, Field);
            }

            return pdfGetFieldExpValCountx86(m_Instance, Field);
        }

        public int GetFieldExpValue(int Field, ref string Value)
        {
            IntPtr Ptr = IntPtr.Zero;
            int Size;

            if (Environment.Is64BitProcess)
            {
                Size = pdfGetFieldExpValuex64(m_Instance, Field, ref Ptr);
            }
            else
            {
                Size = pdfGetFieldExpValuex86(m_Instance, Field, ref Ptr);
            }

            // The export value is always read as ANSI, with its length given by the engine.
            Value = ToString(Ptr, Size, false);

            // Value is assigned even when Size is zero or negative, and Size is then returned
            // unchanged.
            return Size;
        }

        public bool GetFieldExpValueEx(int Field, int ValIndex, ref string Value, ref string ExpValue, ref bool Selected)
        {
            // sel and both pointers start at zero and are filled through ref. Value and ExpValue
            // both use the ANSI ToString overload without a length. GetFieldChoiceValue, by
            // contrast, chooses between ANSI and wide pointers.
            int sel = 0;
            IntPtr ExpPtr = IntPtr.Zero;
            IntPtr ValPtr = IntPtr.Zero;
            if (Environment.Is64BitProcess)
            {
                // On failure all three outputs are reset to null or false, so callers never see
                // values left over from a previous index.
                if (pdfGetFieldExpValueExx64(m_Instance, Field, ValIndex, ref ValPtr, ref ExpPtr, ref sel) != 0)
                {
                    Value = ToString(ValPtr, false);
                    ExpValue = ToString(ExpPtr, false);
                    Selected = sel != 0;
                    return true;
                }

                Value = null;
                ExpValue = null;
                Selected = false;
            }
            else
            {
                if (pdfGetFieldExpValueExx86(m_Instance, Field, ValIndex, ref ValPtr, ref ExpPtr, ref sel) != 0)
                {
                    Value = ToString(ValPtr, false);
                    ExpValue = ToString(ExpPtr, false);
                    Selected = sel != 0;
                    return true;
                }

                Value = null;
                ExpValue = null;
                Selected = false;
            }

            return false;
        }

        /// <summary>
        /// The field flags are returned as a plain int, with no decoding into named flags.
        /// </summary>
        public int GetFieldFlags(int Field)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetFieldFlagsx64(m_Instance, Field);
            }

            return pdfGetFieldFlagsx86(m_Instance, Field);
        }

        /// <summary>
        /// The group type is the engine's int for Field, returned without interpretation.
        /// </summary>
        public int GetFieldGroupType(int Field)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetFieldGroupTypex64(m_Instance, Field);
            }

            return pdfGetFieldGroupTypex86(m_Instance, Field);
        }

        public int GetFieldHighlightMode(int Field)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetFieldHighlightModex64(m_Instance, Field);
            }

            return pdfGetFieldHighlightModex86(m_Instance, Field);
        }

        /// <summary>
        /// The engine's index for the Field handle is returned as is.
        /// </summary>
        public int GetFieldIndex(int Field)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetFieldIndexx64(m_Instance, Field);
            }

            return pdfGetFieldIndexx86(m_Instance, Field);
        }


        public int GetFieldMapName(int Field, ref string Value)
        {
            IntPtr Ptr = IntPtr.Zero;
            // Type starts at zero and is set by the engine through ref alongside Ptr. Size is the
            // returned length and is passed on to ToString.
            int Type = 0;
            int Size;

            if (Environment.Is64BitProcess)
            {
                Size = pdfGetFieldMapNamex64(m_Instance, Field, ref Ptr, ref Type);
            }
            else
            {
                Size = pdfGetFieldMapNamex86(m_Instance, Field, ref Ptr, ref Type);
            }

            // The map name's encoding comes from Type: a non-zero value means Unicode.
            Value = ToString(Ptr, Size, Type != 0);

            return Size;
        }

        public string GetFieldName(int Field)
        {
            IntPtr Ptr = IntPtr.Zero;
            int Type, Size;

            if (Environment.Is64BitProcess)
            {
                Type = pdfGetFieldNamex64(m_Instance, Field, ref Ptr);
                Size = pdfStrLenAx64(Ptr);
            }
            else
            {
                Type = pdfGetFieldNamex86(m_Instance, Field, ref Ptr);
                Size = pdfStrLenAx86(Ptr);
            }

            // pdfGetFieldName returns a length rather than a status, and pdfStrLenA measures the
            // same buffer as an ANSI string. When the two lengths differ, the name is treated as
            // Unicode. For example, a returned length of 5 with an ANSI length of 1 means the
            // first UTF-16 unit held a zero high byte, so the text is read as wide characters.
            return ToString(Ptr, Type, Size != Type);
        }

        /// <summary>
        /// Orientation and, below, text alignment come back as raw ints for the Field handle.
        /// </summary>
        public int GetFieldOrientation(int Field)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetFieldOrientationx64(m_Instance, Field);
            }

            return pdfGetFieldOrientationx86(m_Instance, Field);
        }

        public int GetFieldTextAlign(int Field)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetFieldTextAlignx64(m_Instance, Field);
            }

            return pdfGetFieldTextAlignx86(m_Instance, Field);
        }

        public uint GetFieldTextColor()
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetFieldTextColorx64(m_Instance);
            }

            return pdfGetFieldTextColorx86(m_Instance);
        }

        public int GetFieldToolTip(int Field, ref string Value)
        {
            IntPtr Ptr = IntPtr.Zero;
            int Type = 0;
            int Size;

            if (Environment.Is64BitProcess)
            {
                Size = pdfGetFieldToolTipx64(m_Instance, Field, ref Ptr, ref Type);
            }
            else
            {
                Size = pdfGetFieldToolTipx86(m_Instance, Field, ref Ptr, ref Type);
            }

            // The tool tip is decoded as Unicode when Type is non-zero, otherwise as ANSI, using
            // the returned Size.
            Value = ToString(Ptr, Size, Type != 0);

            // Size is returned unchanged, and Value is assigned whatever its sign.
            return Size;
        }

        /// <summary>
        /// The field type is the engine's int code, not mapped to an enum here.
        /// </summary>
        public int GetFieldType(int Field)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetFieldTypex64(m_Instance, Field);
            }

            return pdfGetFieldTypex86(m_Instance, Field);
        }

        /// <summary>
        /// The fill color is an unsigned int taken as is; no color-space information comes with it.
        /// </summary>
        public uint GetFillColor()
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetFillColorx64(m_Instance);
            }

            return pdfGetFillColorx86(m_Instance);
        }

        public bool GetFont(IntPtr IFont, ref TPDFFontObj F)
        {
            TPDFFontObj_I Font = new TPDFFontObj_I();

            // GetFont is keyed by a raw font pointer and calls the fnt-prefixed imports, which
            // take no m_Instance. GetFontEx below gets the same kind of result through a handle on
            // the instance.
            if (Environment.Is64BitProcess)
            {
                if (fntGetFontx64(IFont, ref Font) == 0)
                {
                    return false;
                }
            }
            else
            {
                if (fntGetFontx86(IFont, ref Font) == 0)
                {
                    return false;
                }
            }

            // GetIntFont copies the internal record into F only after a non-zero result, leaving F
            // as it was on failure. GetFontEx uses the same helper, so both methods fill F alike.
            GetIntFont(Font, ref F);

            return true;
        }

        /// <summary>
        /// The font count is the engine's int. GetFontEx's Handle is not checked against it here.
        /// </summary>
        public int GetFontCount()
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetFontCountx64(m_Instance);
            }

            return pdfGetFontCountx86(m_Instance);
        }

        public bool GetFontEx(int Handle, ref TPDFFontObj F)
        {
            TPDFFontObj_I Font = new TPDFFontObj_I();

            if (Environment.Is64BitProcess)
            {
                if (pdfGetFontExx64(m_Instance, Handle, ref Font) == 0)
                {
                    return false;
                }
            }
            else
            {
                if (pdfGetFontExx86(m_Instance, Handle, ref Font) == 0)
                {
                    return false;
                }
            }

            GetIntFont(Font, ref F);

            return true;
        }

        /// <summary>
        /// The font origin is returned as the engine's raw int.
        /// </summary>
        public int GetFontOrigin()
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetFontOriginx64(m_Instance);
            }

            return pdfGetFontOriginx86(m_Instance);
        }

        public void GetFontSearchOrder(TFontBaseType[] Order)
        {
            if (Environment.Is64BitProcess)
            {
                // The engine writes the search order into the caller's array, so the array must
                // already be large enough.
                pdfGetFontSearchOrderx64(m_Instance, Order);
                return;
            }

            pdfGetFontSearchOrderx86(m_Instance, Order);
        }

        /// <summary>
        /// The font selection mode and, below, the font weight are the engine's ints, returned
        /// unchanged.
        /// </summary>
        public int GetFontSelMode()
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetFontSelModex64(m_Instance);
            }

            return pdfGetFontSelModex86(m_Instance);
        }

        public int GetFontWeight()
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetFontWeightx64(m_Instance);
            }

            return pdfGetFontWeightx86(m_Instance);
        }

        /// <summary>
        /// The A and W variants take the same managed string. They differ only in which native
        /// import receives it, and that import decides how AText is marshalled. Align is passed
        /// through.
        /// </summary>
        public double GetFTextHeightA(TTextAlign Align, string AText)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetFTextHeightAx64(m_Instance, Align, AText);
            }

            return pdfGetFTextHeightAx86(m_Instance, Align, AText);
        }

        public double GetFTextHeightW(TTextAlign Align, string AText)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetFTextHeightWx64(m_Instance, Align, AText);
            }

            return pdfGetFTextHeightWx86(m_Instance, Align, AText);
        }

        /// <summary>
        /// The Ex variants also pass Width to the engine, and the height comes back as the native
        /// double unchanged.
        /// </summary>
        public double GetFTextHeightExA(double Width, TTextAlign Align, string AText)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetFTextHeightExAx64(m_Instance, Width, Align, AText);
            }

            return pdfGetFTextHeightExAx86(m_Instance, Width, Align, AText);
        }

        public double GetFTextHeightExW(double Width, TTextAlign Align, string AText)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetFTextHeightExWx64(m_Instance, Width, Align, AText);
            }

            return pdfGetFTextHeightExWx86(m_Instance, Width, Align, AText);
        }

        /// <summary>
        /// The graphics-state flags come back as an unsigned int, with no decoding.
        /// </summary>
        public uint GetGStateFlags()
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetGStateFlagsx64(m_Instance);
            }

            return pdfGetGStateFlagsx86(m_Instance);
        }

        /// <summary>
        /// The icon color is the engine's unsigned int, returned as is.
        /// </summary>
        public uint GetIconColor()
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetIconColorx64(m_Instance);
            }

            return pdfGetIconColorx86(m_Instance);
        }

        /// <summary>
        /// The returned pointer refers to memory owned by the engine; BufSize receives its length
        /// and nothing is copied here.
        /// </summary>
        public IntPtr GetImageBuffer(ref int BufSize)
        {
            // BufSize is written through ref by the engine, and the returned pointer is not
            // checked for zero here.
            if (Environment.Is64BitProcess)
            {
                return pdfGetImageBufferx64(m_Instance, ref BufSize);
            }

            return pdfGetImageBufferx86(m_Instance, ref BufSize);
        }

        /// <summary>
        /// FileName is handed to the engine as is; no existence or path check happens in managed
        /// code.
        /// </summary>
        public int GetImageCount(String FileName)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetImageCountx64(m_Instance, FileName);
            }

            return pdfGetImageCountx86(m_Instance, FileName);
        }

        public int GetImageCountEx(byte[] Buffer)
        {
            if (Environment.Is64BitProcess)
            {
                // Buffer must not be null, because its length is read before the native call.
                return pdfGetImageCountExx64(m_Instance, Buffer, Buffer.Length);
            }

            return pdfGetImageCountExx86(m_Instance, Buffer, Buffer.Length);
        }

        /// <summary>
        /// Height here, and width below, are the engine's ints for the image Handle, with no
        /// validation.
        /// </summary>
        public int GetImageHeight(int Handle)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetImageHeightx64(m_Instance, Handle);
            }

            return pdfGetImageHeightx86(m_Instance, Handle);
        }

        /// <summary>
        /// Image is filled directly by the engine without an intermediate struct.
        /// </summary>
        public bool GetImageObj(int Handle, TParseFlags Flags, ref TPDFImage Image)
        {
            if (Environment.Is64BitProcess)
            {
                // Any non-zero native result becomes true. On a zero result this wrapper does
                // nothing to Image, so its contents after a failure are whatever the native call
                // left.
                return pdfGetImageObjx64(m_Instance, Handle, Flags, ref Image) != 0;
            }

            return pdfGetImageObjx86(m_Instance, Handle, Flags, ref Image) != 0;
        }

        /// <summary>
        /// The image object count is the engine's int. GetImageObj's Handle is not checked against
        /// it.
        /// </summary>
        public int GetImageObjCount()
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetImageObjCountx64(m_Instance);
            }

            return pdfGetImageObjCountx86(m_Instance);
        }

        /// <summary>
        /// This variant passes both m_Instance and the caller's image pointer to the engine.
        /// GetColorSpaceObjEx and GetFieldEx2 pass the pointer alone. Flags and Image are handled
        /// as in GetImageObj.
        /// </summary>
        public bool GetImageObjEx(IntPtr ImagePtr, TParseFlags Flags, ref TPDFImage Image)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetImageObjExx64(m_Instance, ImagePtr, Flags, ref Image) != 0;
            }

            return pdfGetImageObjExx86(m_Instance, ImagePtr, Flags, ref Image) != 0;
        }

        public int GetImageWidth(int Handle)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetImageWidthx64(m_Instance, Handle);
            }

            return pdfGetImageWidthx86(m_Instance, Handle);
        }

        /// <summary>
        /// The import flags come back as an unsigned int, with no decoding.
        /// </summary>
        public uint GetImportFlags()
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetImportFlagsx64(m_Instance);
            }

            return pdfGetImportFlagsx86(m_Instance);
        }

        /// <summary>
        /// PageNum and Boundary go to the engine unchanged, and BBox is written through ref with no
        /// intermediate struct. A non-zero result becomes true.
        /// </summary>
        public bool GetInBBox(int PageNum, TPageBoundary Boundary, ref TPDFRect BBox)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetInBBoxx64(m_Instance, PageNum, Boundary, ref BBox) != 0;
            }

            return pdfGetInBBoxx86(m_Instance, PageNum, Boundary, ref BBox) != 0;
        }

        public int GetInDocInfo(TDocumentInfo DInfo, ref string Value)
        {
            IntPtr Ptr = IntPtr.Zero;
            int Size;

            if (Environment.Is64BitProcess)
            {
                Size = pdfGetInDocInfox64(m_Instance, DInfo, ref Ptr);
            }
            else
            {
                Size = pdfGetInDocInfox86(m_Instance, DInfo, ref Ptr);
            }

            // Values from the imported document's info are always decoded as Unicode.
            Value = ToString(Ptr, Size, true);

            return Size;
        }

        /// <summary>
        /// Returns the engine's entry count. GetInDocInfoEx takes an Index that is not checked
        /// against it here.
        /// </summary>
        public int GetInDocInfoCount()
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetInDocInfoCountx64(m_Instance);
            }

            return pdfGetInDocInfoCountx86(m_Instance);
        }

        public int GetInDocInfoEx(int Index, ref TDocumentInfo DInfo, ref string Key, ref string Value)
        {
            // type starts at zero and receives the flag that chooses Unicode or ANSI for Value
            // below.
            int size = 0;
            int type = 0;
            IntPtr keyPtr = IntPtr.Zero;
            IntPtr valuePtr = IntPtr.Zero;
            if (Environment.Is64BitProcess)
            {
                size = pdfGetInDocInfoExx64(m_Instance, Index, ref DInfo, ref keyPtr, ref valuePtr, ref type);
            }
            else
            {
                size = pdfGetInDocInfoExx86(m_Instance, Index, ref DInfo, ref keyPtr, ref valuePtr, ref type);
            }

            // When size is zero or less, both Key and Value are reset to null so stale strings
            // from an earlier call are not reused.
            if (size > 0)
            {
                Key = ToString(keyPtr, false);
                Value = ToString(valuePtr, size, type != 0);
            }
            else
            {
                Key = null;
                Value = null;
            }

            return size;
        }

        /// <summary>
        /// The encryption flags come back as the engine's int without interpretation. Unlike in the
        /// GetInIs methods, a negative value is not folded into false.
        /// </summary>
        public int GetInEncryptionFlags()
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetInEncryptionFlagsx64(m_Instance);
            }

            return pdfGetInEncryptionFlagsx86(m_Instance);
        }

        /// <summary>
        /// The field count is returned exactly as the engine reports it.
        /// </summary>
        public int GetInFieldCount()
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetInFieldCountx64(m_Instance);
            }

            return pdfGetInFieldCountx86(m_Instance);
        }

        public bool GetInIsCollection()
        {

            int Value;

            if (Environment.Is64BitProcess)
            {
                Value = pdfGetInIsCollectionx64(m_Instance);
            }
            else
            {
                Value = pdfGetInIsCollectionx86(m_Instance);
            }

            // A negative native result is mapped to false, the same as zero, so callers cannot
            // tell an engine error from a plain no.
            if (Value < 0)
            {
                return false;
            }

            return Value != 0;
        }

        public bool GetInIsEncrypted()
        {

            int Value;

            if (Environment.Is64BitProcess)
            {
                Value = pdfGetInIsEncryptedx64(m_Instance);
            }
            else
            {
                Value = pdfGetInIsEncryptedx86(m_Instance);
            }

            // A negative return is folded into false here, just as in GetInIsCollection.
            if (Value < 0)
            {
                return false;
            }

            return Value != 0;
        }

        public bool GetInIsSigned()
        {

            int Value;

            if (Environment.Is64BitProcess)
            {
                Value = pdfGetInIsSignedx64(m_Instance);
            }
            else
            {
                Value = pdfGetInIsSignedx86(m_Instance);
            }

            // A negative return is treated as not signed.
            if (Value < 0)
            {
                return false;
            }

            return Value != 0;
        }

        public bool GetInIsTrapped()
        {

            int Value;

            if (Environment.Is64BitProcess)
            {
                Value = pdfGetInIsTrappedx64(m_Instance);
            }
            else
            {
                Value = pdfGetInIsTrappedx86(m_Instance);
            }

            // A negative return is reported as false.
            if (Value < 0)
            {
                return false;
            }

            return Value != 0;
        }

        public bool GetInIsXFAForm()
        {

            int Value;

            if (Environment.Is64BitProcess)
            {
                Value = pdfGetInIsXFAFormx64(m_Instance);
            }
            else
            {
                Value = pdfGetInIsXFAFormx86(m_Instance);
            }

            // A negative return is reported as false.
            if (Value < 0)
            {
                return false;
            }

            return Value != 0;
        }

        public bool GetInMetadata(int PageNum, ref byte[] Buffer)
        {
            // new IntPtr() equals IntPtr.Zero, so Ptr starts as a null pointer and Size at zero
            // before the engine fills both through ref.
            IntPtr Ptr = new IntPtr();
            int Size = 0;
            // Buffer is cleared first, so it stays null on failure and also on success with Size
            // zero.
            Buffer = null;

            if (Environment.Is64BitProcess)
            {
                if (pdfGetInMetadatax64(m_Instance, PageNum, ref Ptr, ref Size) != 0)
                {
                    if (Size > 0)
                    {
                        Buffer = new byte[Size];
                        // The metadata is copied out of engine-owned memory into a managed array,
                        // so the result does not depend on the engine's pointer afterwards.
                        Marshal.Copy(Ptr, Buffer, 0, Size);
                    }
                    // true is returned even when Size is zero. A true result with a null Buffer
                    // therefore means the call succeeded with no metadata.
                    return true;
                }

                // A zero native result returns false, with Buffer already set to null above.
                return false;
            }
            else
            {
                if (pdfGetInMetadatax86(m_Instance, PageNum, ref Ptr, ref Size) != 0)
                {
                    if (Size > 0)
                    {
                        Buffer = new byte[Size];
                        Marshal.Copy(Ptr, Buffer, 0, Size);
                    }
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// PageNum is passed through unchecked, and the orientation comes back as the engine's int.
        /// </summary>
        public int GetInOrientation(int PageNum)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetInOrientationx64(m_Instance, PageNum);
            }

            return pdfGetInOrientationx86(m_Instance, PageNum);
        }

        /// <summary>
        /// The page count is returned as the engine reports it. The PageNum arguments of GetInBBox,
        /// GetInMetadata and GetInOrientation are not checked against it here.
        /// </summary>
        public int GetInPageCount()
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetInPageCountx64(m_Instance);
            }

            return pdfGetInPageCountx86(m_Instance);
        }

        /// <summary>
        /// The version is returned as the engine's int, with no mapping to a version string.
        /// </summary>
        public int GetInPDFVersion()
        {
            if (Environment.Is64BitProcess)
            {
                return pdfGetInPDFVersionx64(m_Instance);
            }

            return pdfGetInPDFVersionx86(m_Instance);
        }

    }
}
