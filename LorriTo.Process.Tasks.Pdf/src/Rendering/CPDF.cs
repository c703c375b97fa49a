/*
 * Wraps one native PDF engine instance held in m_Instance and forwards each call to a native
 * function, picking the x64-suffixed or x86-suffixed variant from Environment.Is64BitProcess on
 * every call. The parameterless constructor creates and owns a new instance, while the IntPtr
 * constructor adopts one it does not own; DoDispose, reached from Dispose or the finalizer,
 * deletes only an owned instance and then zeroes the handle. Most wrappers pass m_Instance first
 * and return either the native int unchanged or true when it is nonzero. The ras and fnt wrappers
 * instead act on a pointer the caller supplies and never touch m_Instance.
 */
using System;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;

namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal partial class CPDF : IDisposable
    {
        // CONSTRUCTORS
        public CPDF()
        {
            // Environment.Is64BitProcess reflects the bitness of the running process, not of the
            // operating system, so a 32-bit process on 64-bit Windows still takes the x86 branch.
            if (Environment.Is64BitProcess)
            {
                m_Instance = pdfNewPDFx64();
            }
            else
            {
                m_Instance = pdfNewPDFx86();
            }
            
            // Marks the instance as owned by this object, which is the condition DoDispose checks
            // before it deletes the native instance.
            m_ExtInstance = false;
        }
		
		/// <summary>
		/// Adopts an instance created elsewhere. Because m_ExtInstance is set to true, DoDispose
		/// never deletes this handle, so whoever created it stays responsible for releasing it and
		/// must keep it alive while this wrapper is in use.
		/// </summary>
		public CPDF(IntPtr ExtInstance)
		{
            m_Instance = ExtInstance;
            m_ExtInstance = true;
		}		

		/// <summary>
		/// Finalizer path for a wrapper that was never disposed; it runs the same DoDispose logic,
		/// so an owned instance is still deleted when the garbage collector reclaims the object.
		/// </summary>
		~CPDF()
		{	
			DoDispose();
		}
		
		/// <summary>
		/// Dispose the pdf destructor.
		/// </summary>
		public void Dispose()
		{
			// Releases the native instance right away instead of waiting for the finalizer.
			DoDispose();
			// Called after DoDispose so the finalizer is skipped; a second Dispose call is
			// harmless anyway because DoDispose finds m_Instance already zeroed.
			GC.SuppressFinalize(this);
		}

        /// <summary>
        /// Shared cleanup for Dispose and the finalizer. It deletes the native instance only when
        /// the handle is non-zero and owned. For an owned handle the first call deletes it and sets
        /// it to zero, and any later call does nothing; for an adopted handle every call does
        /// nothing.
        /// </summary>
        private void DoDispose()
        {
            // Serializes cleanup on this object, so two threads calling Dispose at once cannot
            // both reach the delete call for the same handle.
            lock (this)
            {
                IntPtr c = IntPtr.Zero;
                // Skips deletion when the handle is already IntPtr.Zero, because it was released
                // earlier, or when it was adopted through the IntPtr constructor.
                if (!c.Equals(m_Instance) && !m_ExtInstance)
                {
                    if (Environment.Is64BitProcess)
                    {
                        pdfDeletePDFx64(m_Instance);
                    }
                    else
                    {
                        pdfDeletePDFx86(m_Instance);
                    }
                    // Zeroing the handle makes later DoDispose calls no-ops, and any wrapper
                    // called after disposal passes IntPtr.Zero to the native function.
                    m_Instance = IntPtr.Zero;
                }
            }
        }

        // PUBLICS
		public int TRANSP_3D_ANNOT = 1073741824;

        /// <summary>
        /// Works on the raster object named by RasPtr rather than on m_Instance, so it can be
        /// called for any raster pointer the caller holds. It returns nothing, so the caller gets
        /// no success indication.
        /// </summary>
        public void Abort(IntPtr RasPtr)
        {
            if (Environment.Is64BitProcess)
            {
                rasAbortx64(RasPtr);
            }
            else
            {
                rasAbortx86(RasPtr);
            }
        }

        /// <summary>
        /// Like the other bool wrappers, it turns the native int result into a bool by testing for
        /// nonzero: 0 gives false, and any other value, such as 1 or -1, gives true.
        /// </summary>
        public bool AddActionToObj(TObjType ObjType, TObjEvent Event, int ActHandle, int ObjHandle)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfAddActionToObjx64(m_Instance, ObjType, Event, ActHandle, ObjHandle) != 0;
            }
            else
            {
                return pdfAddActionToObjx86(m_Instance, ObjType, Event, ActHandle, ObjHandle) != 0;
            }
        }

        /// <summary>
        /// Returns the native int result unchanged, with no conversion, as all the int-returning
        /// wrappers here do.
        /// </summary>
        public int AddArticle(double PosX, double PosY, double Width, double Height)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfAddArticlex64(m_Instance, PosX, PosY, Width, Height);
            }
            else
            {
                return pdfAddArticlex86(m_Instance, PosX, PosY, Width, Height);
            }
        }

        /// <summary>
        /// Convert.ToInt32 turns the bool Open into 1 for true and 0 for false, because the native
        /// function takes an int flag. The A and W variants take the same arguments and differ only
        /// in which native function receives the Title string.
        /// </summary>
        public int AddBookmarkA(String Title, int Parent, int DestPage, bool Open)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfAddBookmarkAx64(m_Instance, Title, Parent, DestPage, Convert.ToInt32(Open));
            }
            else
            {
                return pdfAddBookmarkAx86(m_Instance, Title, Parent, DestPage, Convert.ToInt32(Open));
            }
        }

        /// <summary>
        /// Same as AddBookmarkA, but the call goes to the W-suffixed native function.
        /// </summary>
        public int AddBookmarkW(String Title, int Parent, int DestPage, bool Open)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfAddBookmarkWx64(m_Instance, Title, Parent, DestPage, Convert.ToInt32(Open));
            }
            else
            {
                return pdfAddBookmarkWx86(m_Instance, Title, Parent, DestPage, Convert.ToInt32(Open));
            }
        }

        /// <summary>
        /// Same shape as AddBookmarkA, except that the third argument is NamedDest, an int, instead
        /// of a destination page number.
        /// </summary>
        public int AddBookmarkExA(String Title, int Parent, int NamedDest, bool Open)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfAddBookmarkExAx64(m_Instance, Title, Parent, NamedDest, Convert.ToInt32(Open));
            }
            else
            {
                return pdfAddBookmarkExAx86(m_Instance, Title, Parent, NamedDest, Convert.ToInt32(Open));
            }
        }

        /// <summary>
        /// W-suffixed counterpart of AddBookmarkExA; the arguments are forwarded unchanged except
        /// that Open becomes 1 or 0.
        /// </summary>
        public int AddBookmarkExW(String Title, int Parent, int NamedDest, bool Open)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfAddBookmarkExWx64(m_Instance, Title, Parent, NamedDest, Convert.ToInt32(Open));
            }
            else
            {
                return pdfAddBookmarkExWx86(m_Instance, Title, Parent, NamedDest, Convert.ToInt32(Open));
            }
        }

        /// <summary>
        /// Private helper. Unicode picks both the native function (the AW or AA variant) and the
        /// explicit flag passed with it. For example, in a 64-bit process Unicode true calls
        /// pdfAddBookmarkEx2AWx64 with flag 1, and Unicode false calls pdfAddBookmarkEx2AAx64 with
        /// flag 0. The flag therefore always matches the variant called.
        /// </summary>
        private int pdfAddBookmarkEx2A(String Title, int Parent, String NamedDest, bool Unicode, bool Open)
        {
            if (Environment.Is64BitProcess)
            {
                if (Unicode)
                {
                    return pdfAddBookmarkEx2AWx64(m_Instance, Title, Parent, NamedDest, 1, Convert.ToInt32(Open));
                }
                else
                {
                    return pdfAddBookmarkEx2AAx64(m_Instance, Title, Parent, NamedDest, 0, Convert.ToInt32(Open));
                }
            }
            else
            {
                if (Unicode)
                {
                    return pdfAddBookmarkEx2AWx86(m_Instance, Title, Parent, NamedDest, 1, Convert.ToInt32(Open));
                }
                else
                {
                    return pdfAddBookmarkEx2AAx86(m_Instance, Title, Parent, NamedDest, 0, Convert.ToInt32(Open));
                }
            }
        }

        /// <summary>
        /// Mirrors pdfAddBookmarkEx2A, but the four possible targets are the W-title functions (WW
        /// and WA). Unicode again chooses both the function and the 1 or 0 flag.
        /// </summary>
        private int pdfAddBookmarkEx2W(String Title, int Parent, String NamedDest, bool Unicode, bool Open)
        {
            if (Environment.Is64BitProcess)
            {
                if (Unicode)
                {
                    return pdfAddBookmarkEx2WWx64(m_Instance, Title, Parent, NamedDest, 1, Convert.ToInt32(Open));
                }
                else
                {
                    return pdfAddBookmarkEx2WAx64(m_Instance, Title, Parent, NamedDest, 0, Convert.ToInt32(Open));
                }
            }
            else
            {
                if (Unicode)
                {
                    return pdfAddBookmarkEx2WWx86(m_Instance, Title, Parent, NamedDest, 1, Convert.ToInt32(Open));
                }
                else
                {
                    return pdfAddBookmarkEx2WAx86(m_Instance, Title, Parent, NamedDest, 0, Convert.ToInt32(Open));
                }
            }
        }

        /// <summary>
        /// Supplies the button image as a file path. AddButtonImageEx takes a bitmap handle
        /// instead, for an image already in memory.
        /// </summary>
        public bool AddButtonImage(int BtnHandle, TButtonState State, String Caption, String ImgFile)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfAddButtonImagex64(m_Instance, BtnHandle, State, Caption, ImgFile) != 0;
            }
            else
            {
                return pdfAddButtonImagex86(m_Instance, BtnHandle, State, Caption, ImgFile) != 0;
            }
        }

        /// <summary>
        /// Forwards the hBitmap handle as is; this method neither creates nor frees the bitmap.
        /// </summary>
        public bool AddButtonImageEx(int BtnHandle, TButtonState State, String Caption, IntPtr hBitmap)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfAddButtonImageExx64(m_Instance, BtnHandle, State, Caption, hBitmap) != 0;
            }
            else
            {
                return pdfAddButtonImageExx86(m_Instance, BtnHandle, State, Caption, hBitmap) != 0;
            }
        }

        /// <summary>
        /// Passes AText to the A-suffixed native function; AddContinueTextW sends the same string
        /// to the W-suffixed one.
        /// </summary>
        public bool AddContinueTextA(String AText)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfAddContinueTextAx64(m_Instance, AText) != 0;
            }
            else
            {
                return pdfAddContinueTextAx86(m_Instance, AText) != 0;
            }
        }

        public bool AddContinueTextW(String AText)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfAddContinueTextWx64(m_Instance, AText) != 0;
            }
            else
            {
                return pdfAddContinueTextWx86(m_Instance, AText) != 0;
            }
        }

        /// <summary>
        /// NumColorants is forwarded separately from the Colorants array and is never compared with
        /// its length here, so the caller must keep the two consistent.
        /// </summary>
        public bool AddDeviceNProcessColorants(int DeviceNCS, String[] Colorants, int NumColorants, TExtColorSpace ProcessCS, int Handle)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfAddDeviceNProcessColorantsx64(m_Instance, DeviceNCS, Colorants, NumColorants, ProcessCS, Handle) != 0;
            }
            else
            {
                return pdfAddDeviceNProcessColorantsx86(m_Instance, DeviceNCS, Colorants, NumColorants, ProcessCS, Handle) != 0;
            }
        }

        /// <summary>
        /// Colorants and SeparationCS are parallel arrays counted by the one NumColorants value, so
        /// both arrays need at least that many entries.
        /// </summary>
        public bool AddDeviceNSeparations(int DeviceNCS, String[] Colorants, int[] SeparationCS, int NumColorants)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfAddDeviceNSeparationsx64(m_Instance, DeviceNCS, Colorants, SeparationCS, NumColorants) != 0;
            }
            else
            {
                return pdfAddDeviceNSeparationsx86(m_Instance, DeviceNCS, Colorants, SeparationCS, NumColorants) != 0;
            }
        }

        /// <summary>
        /// Include is converted to 1 or 0 before the call, the same way the bool flags are
        /// converted elsewhere.
        /// </summary>
        public bool AddFieldToFormAction(int Action, int Field, bool Include)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfAddFieldToFormActionx64(m_Instance, Action, Field, Convert.ToInt32(Include)) != 0;
            }
            else
            {
                return pdfAddFieldToFormActionx86(m_Instance, Action, Field, Convert.ToInt32(Include)) != 0;
            }
        }

        /// <summary>
        /// Both arguments are ints produced by earlier native calls; they are forwarded unchanged.
        /// </summary>
        public bool AddFieldToHideAction(int HideAct, int Field)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfAddFieldToHideActionx64(m_Instance, HideAct, Field) != 0;
            }
            else
            {
                return pdfAddFieldToHideActionx86(m_Instance, HideAct, Field) != 0;
            }
        }

        public bool AddFileCommentA(String AText)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfAddFileCommentAx64(m_Instance, AText) != 0;
            }
            else
            {
                return pdfAddFileCommentAx86(m_Instance, AText) != 0;
            }
        }

        public bool AddFileCommentW(String AText)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfAddFileCommentWx64(m_Instance, AText) != 0;
            }
            else
            {
                return pdfAddFileCommentWx86(m_Instance, AText) != 0;
            }
        }

        /// <summary>
        /// Recursive becomes 1 or 0, and the int result from the native function is returned
        /// unchanged.
        /// </summary>
        public int AddFontSearchPathA(String APath, bool Recursive)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfAddFontSearchPathAx64(m_Instance, APath, Convert.ToInt32(Recursive));
            }
            else
            {
                return pdfAddFontSearchPathAx86(m_Instance, APath, Convert.ToInt32(Recursive));
            }
        }

        public int AddFontSearchPathW(String APath, bool Recursive)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfAddFontSearchPathWx64(m_Instance, APath, Convert.ToInt32(Recursive));
            }
            else
            {
                return pdfAddFontSearchPathWx86(m_Instance, APath, Convert.ToInt32(Recursive));
            }
        }

        /// <summary>
        /// Filter and Flags are enum values forwarded as is; Image is passed by reference to the
        /// native function.
        /// </summary>
        public bool AddImage(TCompressionFilter Filter, TImageConversionFlags Flags, TPDFImage Image)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfAddImagex64(m_Instance, Filter, Flags, ref Image) != 0;
            }
            else
            {
                return pdfAddImagex86(m_Instance, Filter, Flags, ref Image) != 0;
            }
        }

        /// <summary>
        /// Returns the native int result unchanged; the A and W variants differ only in which
        /// native function receives the Name and Script strings.
        /// </summary>
        public int AddJavaScriptA(String Name, String Script)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfAddJavaScriptAx64(m_Instance, Name, Script);
            }
            else
            {
                return pdfAddJavaScriptAx86(m_Instance, Name, Script);
            }
        }

        public int AddJavaScriptW(String Name, String Script)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfAddJavaScriptWx64(m_Instance, Name, Script);
            }
            else
            {
                return pdfAddJavaScriptWx86(m_Instance, Name, Script);
            }
        }

        /// <summary>
        /// Parent is an IntPtr rather than an int, so this call takes a pointer value for the
        /// parent and an int for Layer.
        /// </summary>
        public int AddLayerToDisplTreeA(IntPtr Parent, int Layer, String Title)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfAddLayerToDisplTreeAx64(m_Instance, Parent, Layer, Title);
            }
            else
            {
                return pdfAddLayerToDisplTreeAx86(m_Instance, Parent, Layer, Title);
            }
        }

        public int AddLayerToDisplTreeW(IntPtr Parent, int Layer, String Title)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfAddLayerToDisplTreeWx64(m_Instance, Parent, Layer, Title);
            }
            else
            {
                return pdfAddLayerToDisplTreeWx86(m_Instance, Parent, Layer, Title);
            }
        }

        /// <summary>
        /// This overload takes a managed byte array and forwards it along with BufSize, Stride,
        /// BitsPerPixel, Width and Height. No size is taken from Buffer.Length here, so BufSize
        /// must describe the array.
        /// </summary>
        public bool AddMaskImage(int BaseImage, byte[] Buffer, int BufSize, int Stride, int BitsPerPixel, int Width, int Height)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfAddMaskImagex64(m_Instance, BaseImage, Buffer, BufSize, Stride, BitsPerPixel, Width, Height) != 0;
            }
            else
            {
                return pdfAddMaskImagex86(m_Instance, BaseImage, Buffer, BufSize, Stride, BitsPerPixel, Width, Height) != 0;
            }
        }

        /// <summary>
        /// Pointer overload: it takes unmanaged memory that the caller owns, and BufSize is
        /// forwarded exactly as given.
        /// </summary>
        public bool AddMaskImage(int BaseImage, IntPtr Buffer, int BufSize, int Stride, int BitsPerPixel, int Width, int Height)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfAddMaskImagex64(m_Instance, BaseImage, Buffer, BufSize, Stride, BitsPerPixel, Width, Height)!=0;
            }
            else
            {
                return pdfAddMaskImagex86(m_Instance, BaseImage, Buffer, BufSize, Stride, BitsPerPixel, Width, Height)!=0;
            }
        }
       
        /// <summary>
        /// Attaches an object to a layer. OCG and Handle are ints from earlier calls, and ObjType
        /// tells the native side what kind of object Handle refers to.
        /// </summary>
        public bool AddObjectToLayer(int OCG, TOCObject ObjType, int Handle)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfAddObjectToLayerx64(m_Instance, OCG, ObjType, Handle) != 0;
            }
            else
            {
                return pdfAddObjectToLayerx86(m_Instance, OCG, ObjType, Handle) != 0;
            }
        }

        /// <summary>
        /// Takes the ICC profile from a file path. AddOutputIntentEx takes the profile bytes from
        /// memory instead.
        /// </summary>
        public int AddOutputIntentA(String ICCFile)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfAddOutputIntentAx64(m_Instance, ICCFile);
            }
            else
            {
                return pdfAddOutputIntentAx86(m_Instance, ICCFile);
            }
        }

        public int AddOutputIntentW(String ICCFile)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfAddOutputIntentWx64(m_Instance, ICCFile);
            }
            else
            {
                return pdfAddOutputIntentWx86(m_Instance, ICCFile);
            }
        }

        /// <summary>
        /// The size sent to the native function is Buffer.Length, so the whole array is passed; a
        /// null Buffer throws NullReferenceException before any native call is made.
        /// </summary>
        public int AddOutputIntentEx(byte[] Buffer)
        {

            if (Environment.Is64BitProcess)
            {
                return pdfAddOutputIntentExx64(m_Instance, Buffer, Buffer.Length);
            }
            else
            {
                return pdfAddOutputIntentExx86(m_Instance, Buffer, Buffer.Length);
            }
        }

        /// <summary>
        /// Format, Prefix and AddNum are forwarded unchanged, and the int result comes back as is.
        /// </summary>
        public int AddPageLabelA(int StartRange, TPageLabelFormat Format, String Prefix, int AddNum)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfAddPageLabelAx64(m_Instance, StartRange, Format, Prefix, AddNum);
            }
            else
            {
                return pdfAddPageLabelAx86(m_Instance, StartRange, Format, Prefix, AddNum);
            }
        }

        public int AddPageLabelW(int StartRange, TPageLabelFormat Format, String Prefix, int AddNum)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfAddPageLabelWx64(m_Instance, StartRange, Format, Prefix, AddNum);
            }
            else
            {
                return pdfAddPageLabelWx86(m_Instance, StartRange, Format, Prefix, AddNum);
            }
        }

        /// <summary>
        /// Takes both the document instance and a raster pointer, so it links the two objects.
        /// </summary>
        public bool AddRasImage(IntPtr RasPtr, TCompressionFilter Filter)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfAddRasImagex64(m_Instance, RasPtr, Filter) != 0;
            }
            else
            {
                return pdfAddRasImagex86(m_Instance, RasPtr, Filter) != 0;
            }
        }

        /// <summary>
        /// File-path form; AddRenderingIntentEx is the in-memory form.
        /// </summary>
        public int AddRenderingIntentA(String ICCFile)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfAddRenderingIntentAx64(m_Instance, ICCFile);
            }
            else
            {
                return pdfAddRenderingIntentAx86(m_Instance, ICCFile);
            }
        }

        public int AddRenderingIntentW(String ICCFile)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfAddRenderingIntentWx64(m_Instance, ICCFile);
            }
            else
            {
                return pdfAddRenderingIntentWx86(m_Instance, ICCFile);
            }
        }

        /// <summary>
        /// As in AddOutputIntentEx, the size comes from Buffer.Length, so a null buffer throws
        /// before the native call.
        /// </summary>
        public int AddRenderingIntentEx(byte[] Buffer)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfAddRenderingIntentExx64(m_Instance, Buffer, Buffer.Length);
            }
            else
            {
                return pdfAddRenderingIntentExx86(m_Instance, Buffer, Buffer.Length);
            }
        }


        /// <summary>
        /// Selected is converted to 1 or 0; ExpValue and Value are sent as two separate strings.
        /// </summary>
        public bool AddValToChoiceFieldA(int Field, String ExpValue, String Value, bool Selected)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfAddValToChoiceFieldAx64(m_Instance, Field, ExpValue, Value, Convert.ToInt32(Selected)) != 0;
            }
            else
            {
                return pdfAddValToChoiceFieldAx86(m_Instance, Field, ExpValue, Value, Convert.ToInt32(Selected)) != 0;
            }
        }

        public bool AddValToChoiceFieldW(int Field, String ExpValue, String Value, bool Selected)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfAddValToChoiceFieldWx64(m_Instance, Field, ExpValue, Value, Convert.ToInt32(Selected)) != 0;
            }
            else
            {
                return pdfAddValToChoiceFieldWx86(m_Instance, Field, ExpValue, Value, Convert.ToInt32(Selected)) != 0;
            }
        }

        /// <summary>
        /// Takes no arguments besides the instance; the bool result is the native nonzero test.
        /// </summary>
        public bool Append()
        {
            if (Environment.Is64BitProcess)
            {
                return pdfAppendx64(m_Instance) != 0;
            }
            else
            {
                return pdfAppendx86(m_Instance) != 0;
            }
        }

        /// <summary>
        /// Color is forwarded as a raw UInt32 together with ColorMode, with no conversion here.
        /// </summary>
        public bool ApplyPattern(int PattHandle, TColorMode ColorMode, UInt32 Color)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfApplyPatternx64(m_Instance, PattHandle, ColorMode, Color) != 0;
            }
            else
            {
                return pdfApplyPatternx86(m_Instance, PattHandle, ColorMode, Color) != 0;
            }
        }

        /// <summary>
        /// Only the shading handle is forwarded, and the native result is tested for nonzero.
        /// </summary>
        public bool ApplyShading(int ShadHandle)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfApplyShadingx64(m_Instance, ShadHandle) != 0;
            }
            else
            {
                return pdfApplyShadingx86(m_Instance, ShadHandle) != 0;
            }
        }

        /// <summary>
        /// Private wrapper. DestObject and Relationship are enums passed as is, and DestHandle and
        /// EmbFile are int handles.
        /// </summary>
        private bool AssociateEmbFile(TAFDestObject DestObject, int DestHandle, TAFRelationship Relationship, int EmbFile) {
            if (Environment.Is64BitProcess)
            {
                return pdfAssociateEmbFilex64(m_Instance, DestObject, DestHandle, Relationship, EmbFile) != 0;
            }
            else
            {
                return pdfAssociateEmbFilex86(m_Instance, DestObject, DestHandle, Relationship, EmbFile) != 0;
            }
        }

        /// <summary>
        /// Compress becomes 1 or 0, and the Int32 result is returned unchanged.
        /// </summary>
        public Int32 AttachFileA(String FilePath, String Description, Boolean Compress) {
            if (Environment.Is64BitProcess)
            {
                return pdfAttachFileAx64(m_Instance, FilePath, Description, Convert.ToInt32(Compress));
            }
            else
            {
                return pdfAttachFileAx86(m_Instance, FilePath, Description, Convert.ToInt32(Compress));
            }
        }

        public Int32 AttachFileW(String FilePath, String Description, Boolean Compress) {
            if (Environment.Is64BitProcess)
            {
                return pdfAttachFileWx64(m_Instance, FilePath, Description, Convert.ToInt32(Compress));
            }
            else
            {
                return pdfAttachFileWx86(m_Instance, FilePath, Description, Convert.ToInt32(Compress));
            }
        }

        /// <summary>
        /// Unlike AddOutputIntentEx, this wrapper takes an explicit BufSize instead of using
        /// Buffer.Length, so the caller controls how many bytes are described.
        /// </summary>
        public Int32 AttachFileExA(byte[] Buffer, Int32 BufSize, String FileName, String Description, Boolean Compress) {
            if (Environment.Is64BitProcess)
            {
                return pdfAttachFileExAx64(m_Instance, Buffer, BufSize, FileName, Description, Convert.ToInt32(Compress));
            }
            else
            {
                return pdfAttachFileExAx86(m_Instance, Buffer, BufSize, FileName, Description, Convert.ToInt32(Compress));
            }
        }

        /// <summary>
        /// W-suffixed counterpart of AttachFileExA with the same handling of BufSize and Compress.
        /// </summary>
        public Int32 AttachFileExW(byte[] Buffer, Int32 BufSize, String FileName, String Description, Boolean Compress) {
            if (Environment.Is64BitProcess)
            {
                return pdfAttachFileExWx64(m_Instance, Buffer, BufSize, FileName, Description, Convert.ToInt32(Compress));
            }
            else
            {
                return pdfAttachFileExWx86(m_Instance, Buffer, BufSize, FileName, Description, Convert.ToInt32(Compress));
            }
        }

        /// <summary>
        /// A raster-level call that never uses m_Instance. Rows, Buffer, Width, Height and
        /// ScanlineLen describe memory the caller supplies and must keep valid for as long as the
        /// native side uses it.
        /// </summary>
        public bool AttachImageBuffer(IntPtr RasPtr, IntPtr Rows, IntPtr Buffer, int Width, int Height, int ScanlineLen)
        {
            if (Environment.Is64BitProcess)
            {
                return rasAttachImageBufferx64(RasPtr, Rows, Buffer, Width, Height, ScanlineLen) != 0;
            }
            else
            {
                return rasAttachImageBufferx86(RasPtr, Rows, Buffer, Width, Height, ScanlineLen) != 0;
            }
        }

        /// <summary>
        /// Forwards the template handle and the placement rectangle as given.
        /// </summary>
        public bool AutoTemplate(int Templ, Double PosX, Double PosY, Double Width, Double Height) {
            if (Environment.Is64BitProcess)
            {
                return pdfAutoTemplatex64(m_Instance, Templ, PosX, PosY, Width, Height) != 0;
            }
            else
            {
                return pdfAutoTemplatex86(m_Instance, Templ, PosX, PosY, Width, Height) != 0;
            }
        }

		/// <summary>
		/// Takes no arguments besides the instance; success is the native nonzero test.
		/// </summary>
		public bool BeginClipPath() {
            if (Environment.Is64BitProcess)
            {
                return pdfBeginClipPathx64(m_Instance) != 0;
            }
            else
            {
                return pdfBeginClipPathx86(m_Instance) != 0;
            }
        }

        /// <summary>
        /// Forwards the start position for continued text; text appended later through
        /// AddContinueTextA or AddContinueTextW continues from it.
        /// </summary>
        public bool BeginContinueText(Double PosX, Double PosY) {
            if (Environment.Is64BitProcess)
            {
                return pdfBeginContinueTextx64(m_Instance, PosX, PosY) != 0;
            }
            else
            {
                return pdfBeginContinueTextx86(m_Instance, PosX, PosY) != 0;
            }
        }

        /// <summary>
        /// The OCG argument is forwarded unchanged.
        /// </summary>
        public bool BeginLayer(int OCG)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfBeginLayerx64(m_Instance, OCG) != 0;
            }
            else
            {
                return pdfBeginLayerx86(m_Instance, OCG) != 0;
            }
        }

        /// <summary>
        /// UseAutoTemplates is already an int, so no bool conversion is done here.
        /// </summary>
        public bool BeginPageTemplate(String Name, int UseAutoTemplates)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfBeginPageTemplatex64(m_Instance, Name, UseAutoTemplates) != 0;
            }
            else
            {
                return pdfBeginPageTemplatex86(m_Instance, Name, UseAutoTemplates) != 0;
            }
        }

        /// <summary>
        /// Returns the native int result, which ApplyPattern accepts as PattHandle.
        /// </summary>
        public int BeginPattern(TPatternType PatternType, TTilingType TilingType, Double Width, Double Height)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfBeginPatternx64(m_Instance, PatternType, TilingType, Width, Height);
            }
            else
            {
                return pdfBeginPatternx86(m_Instance, PatternType, TilingType, Width, Height);
            }
        }

        /// <summary>
        /// Returns the native int result unchanged.
        /// </summary>
        public int BeginTemplate(Double Width, Double Height)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfBeginTemplatex64(m_Instance, Width, Height);
            }
            else
            {
                return pdfBeginTemplatex86(m_Instance, Width, Height);
            }
        }

        /// <summary>
        /// BBox and Matrix are passed by reference, so the caller's structs go directly to the
        /// native function.
        /// </summary>
        public int BeginTemplateEx(ref TPDFRect BBox, ref TCTM Matrix)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfBeginTemplateExx64(m_Instance, ref BBox, ref Matrix);
            }
            else
            {
                return pdfBeginTemplateExx86(m_Instance, ref BBox, ref Matrix);
            }
        }

        /// <summary>
        /// Isolated and Knockout are each converted to 1 or 0; the other arguments are forwarded
        /// unchanged.
        /// </summary>
        public int BeginTransparencyGroup(Double x1, Double y1, Double x2, Double y2, bool Isolated, bool Knockout, TExtColorSpace CS, int CSHandle)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfBeginTransparencyGroupx64(m_Instance, x1, y1, x2, y2, Convert.ToInt32(Isolated), Convert.ToInt32(Knockout), CS, CSHandle);
            }
            else
            {
                return pdfBeginTransparencyGroupx86(m_Instance, x1, y1, x2, y2, Convert.ToInt32(Isolated), Convert.ToInt32(Knockout), CS, CSHandle);
            }
        }
        
        /// <summary>
        /// The three Bezier wrappers forward their coordinate pairs and differ only in which
        /// control points they take: 1_2_3 takes all three points, 1_3 takes points 1 and 3, and
        /// 2_3 takes points 2 and 3.
        /// </summary>
        public bool Bezier_1_2_3(Double x1, Double y1, Double x2, Double y2, Double x3, Double y3)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfBezier_1_2_3x64(m_Instance, x1, y1, x2, y2, x3, y3) != 0;
            }
            else
            {
                return pdfBezier_1_2_3x86(m_Instance, x1, y1, x2, y2, x3, y3) != 0;
            }
        }

        public bool Bezier_1_3(Double x1, Double y1, Double x3, Double y3)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfBezier_1_3x64(m_Instance, x1, y1, x3, y3) != 0;
            }
            else
            {
                return pdfBezier_1_3x86(m_Instance, x1, y1, x3, y3) != 0;
            }
        }

        public bool Bezier_2_3(Double x2, Double y2, Double x3, Double y3)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfBezier_2_3x64(m_Instance, x2, y2, x3, y3) != 0;
            }
            else
            {
                return pdfBezier_2_3x86(m_Instance, x2, y2, x3, y3) != 0;
            }
        }

        /// <summary>
        /// Prepares Name as the output buffer before the fnt call, which acts on IFont instead of
        /// m_Instance. Capacity is raised to at least 128 (a capacity of 16 becomes 128, while 256
        /// stays 256), and Length is reset to 0 so that earlier contents are dropped. A null Name
        /// throws NullReferenceException at the Capacity check.
        /// </summary>
        public bool BuildFamilyNameAndStyle(IntPtr IFont, System.Text.StringBuilder Name, ref TFStyle Style)
        {
            if (Environment.Is64BitProcess)
            {
                if (Name.Capacity < 128)
                    Name.Capacity = 128;
                Name.Length = 0;
                return fntBuildFamilyNameAndStylex64(IFont, Name, ref Style) != 0;
            }
            else
            {
                if (Name.Capacity < 128)
                    Name.Capacity = 128;
                Name.Length = 0;
                return fntBuildFamilyNameAndStylex86(IFont, Name, ref Style) != 0;
            }
        }

        /// <summary>
        /// Returns nothing; the computed size comes back only through the ref Width and Height
        /// arguments.
        /// </summary>
        public void CalcPagePixelSize(IntPtr PagePtr, TPDFPageScale DefScale, float Scale, int FrameWidth, int FrameHeight, TRasterFlags Flags, ref int Width, ref int Height)
        {
            if (Environment.Is64BitProcess)
            {
                rasCalcPagePixelSizex64(PagePtr, DefScale, Scale, FrameWidth, FrameHeight, Flags, ref Width, ref Height);
            }
            else
            {
                rasCalcPagePixelSizex86(PagePtr, DefScale, Scale, FrameWidth, FrameHeight, Flags, ref Width, ref Height);
            }
        }

        /// <summary>
        /// Returns the native double result directly, with no conversion.
        /// </summary>
        public Double CalcWidthHeight(double OrgWidth, double OrgHeight, double ScaledWidth, double ScaledHeight)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfCalcWidthHeightx64(m_Instance, OrgWidth, OrgHeight, ScaledWidth, ScaledHeight);
            }
            else
            {
                return pdfCalcWidthHeightx86(m_Instance, OrgWidth, OrgHeight, ScaledWidth, ScaledHeight);
            }
        }

        /// <summary>
        /// Forwards the annotation handle and the new rectangle as given.
        /// </summary>
        public bool ChangeAnnotPos(int Handle, Double PosX, Double PosY, Double Width, Double Height)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfChangeAnnotPosx64(m_Instance, Handle, PosX, PosY, Width, Height) != 0;
            }
            else
            {
                return pdfChangeAnnotPosx86(m_Instance, Handle, PosX, PosY, Width, Height) != 0;
            }
        }

        /// <summary>
        /// The A and W variants differ only in which native function receives the Name string.
        /// </summary>
        public bool ChangeAnnotNameA(int Handle, String Name)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfChangeAnnotNameAx64(m_Instance, Handle, Name) != 0;
            }
            else
            {
                return pdfChangeAnnotNameAx86(m_Instance, Handle, Name) != 0;
            }
        }

        public bool ChangeAnnotNameW(int Handle, String Name)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfChangeAnnotNameWx64(m_Instance, Handle, Name) != 0;
            }
            else
            {
                return pdfChangeAnnotNameWx86(m_Instance, Handle, Name) != 0;
            }
        }

        /// <summary>
        /// Open becomes 1 or 0; ABmk, Parent and DestPage are forwarded unchanged.
        /// </summary>
        public bool ChangeBookmarkA(int ABmk, String Title, int Parent, int DestPage, bool Open)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfChangeBookmarkAx64(m_Instance, ABmk, Title, Parent, DestPage, Convert.ToInt32(Open)) != 0;
            }
            else
            {
                return pdfChangeBookmarkAx86(m_Instance, ABmk, Title, Parent, DestPage, Convert.ToInt32(Open)) != 0;
            }
        }

        public bool ChangeBookmarkW(int ABmk, String Title, int Parent, int DestPage, bool Open)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfChangeBookmarkWx64(m_Instance, ABmk, Title, Parent, DestPage, Convert.ToInt32(Open)) != 0;
            }
            else
            {
                return pdfChangeBookmarkWx86(m_Instance, ABmk, Title, Parent, DestPage, Convert.ToInt32(Open)) != 0;
            }
        }

        /// <summary>
        /// Only the font handle is forwarded.
        /// </summary>
        public bool ChangeFont(int Handle)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfChangeFontx64(m_Instance, Handle) != 0;
            }
            else
            {
                return pdfChangeFontx86(m_Instance, Handle) != 0;
            }
        }

        /// <summary>
        /// Size is forwarded as a double without any range check here.
        /// </summary>
        public bool ChangeFontSize(Double Size)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfChangeFontSizex64(m_Instance, Size) != 0;
            }
            else
            {
                return pdfChangeFontSizex86(m_Instance, Size) != 0;
            }
        }

        public bool ChangeFontStyle(TFStyle Style)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfChangeFontStylex64(m_Instance, Style) != 0;
            }
            else
            {
                return pdfChangeFontStylex86(m_Instance, Style) != 0;
            }
        }

        /// <summary>
        /// Takes the same TFStyle argument as ChangeFontStyle but calls the Ex native function.
        /// </summary>
        public bool ChangeFontStyleEx(TFStyle Style)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfChangeFontStyleExx64(m_Instance, Style) != 0;
            }
            else
            {
                return pdfChangeFontStyleExx86(m_Instance, Style) != 0;
            }
        }

        /// <summary>
        /// Changes the script through a handle; ChangeJavaScriptActionA does the same for an action
        /// handle.
        /// </summary>
        public bool ChangeJavaScriptA(int Handle, String NewScript)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfChangeJavaScriptAx64(m_Instance, Handle, NewScript) != 0;
            }
            else
            {
                return pdfChangeJavaScriptAx86(m_Instance, Handle, NewScript) != 0;
            }
        }

        public bool ChangeJavaScriptW(int Handle, String NewScript)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfChangeJavaScriptWx64(m_Instance, Handle, NewScript) != 0;
            }
            else
            {
                return pdfChangeJavaScriptWx86(m_Instance, Handle, NewScript) != 0;
            }
        }

        public bool ChangeJavaScriptActionA(int Handle, String NewScript)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfChangeJavaScriptActionAx64(m_Instance, Handle, NewScript) != 0;
            }
            else
            {
                return pdfChangeJavaScriptActionAx86(m_Instance, Handle, NewScript) != 0;
            }
        }

        public bool ChangeJavaScriptActionW(int Handle, String NewScript)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfChangeJavaScriptActionWx64(m_Instance, Handle, NewScript) != 0;
            }
            else
            {
                return pdfChangeJavaScriptActionWx86(m_Instance, Handle, NewScript) != 0;
            }
        }

        /// <summary>
        /// Renames through the handle; the A and W variants differ only in which native function
        /// receives the Name string.
        /// </summary>
        public bool ChangeJavaScriptNameA(int Handle, String Name)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfChangeJavaScriptNameAx64(m_Instance, Handle, Name) != 0;
            }
            else
            {
                return pdfChangeJavaScriptNameAx86(m_Instance, Handle, Name) != 0;
            }
        }

        public bool ChangeJavaScriptNameW(int Handle, String Name)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfChangeJavaScriptNameWx64(m_Instance, Handle, Name) != 0;
            }
            else
            {
                return pdfChangeJavaScriptNameWx86(m_Instance, Handle, Name) != 0;
            }
        }

        /// <summary>
        /// Forwards URL unchanged with the handle.
        /// </summary>
        public bool ChangeLinkAnnot(int Handle, String URL)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfChangeLinkAnnotx64(m_Instance, Handle, URL) != 0;
            }
            else
            {
                return pdfChangeLinkAnnotx86(m_Instance, Handle, URL) != 0;
            }
        }

        /// <summary>
        /// NewColor is a raw uint; Alternate and AltHandle are forwarded together.
        /// </summary>
        public bool ChangeSeparationColor(int CSHandle, uint NewColor, TExtColorSpace Alternate, int AltHandle)
        {
            if (Environment.Is64BitProcess)
            {
                return pdfChangeSeparationColorx64(m_Instance, CSHandle, NewColor, Alternate, AltHandle) != 0;
            }
            else
            {
                return pdfChangeSeparationColorx86(m_Instance, CSHandle, NewColor, Alternate, AltHandle) != 0;
            }
        }

        /// <summary>
        /// Returns the native int result unchanged.
        /// </summary>
        public int CheckAndRepairFonts()
        {
            if (Environment.Is64BitProcess)
            {
                return pdfCheckAndRepairFontsx64(m_Instance);
            }
            else
            {    
                return pdfCheckAndRepairFontsx86(m_Instance);
            }
        }

        /// <summary>
        /// Returns true when the native result is nonzero.
        /// </summary>
        public bool CheckCollection()
        {      
            if (Environment.Is64BitProcess)
            {
                return pdfCheckCollectionx64(m_Instance) != 0;
            }
            else
            {    
                return pdfCheckCollectionx86(m_Instance) != 0;
            }
        }

        /// <summary>
        /// Both delegates are stored in fields before the call, so they stay reachable as long as
        /// this object is, even if the native side calls them after the caller's own references are
        /// gone. Each call overwrites the delegates stored by the previous call.
        /// </summary>
        public int CheckConformance(TConformanceType Type, TCheckOptions Options, IntPtr UserData, TOnFontNotFoundProc OnFontNotFound, TOnReplaceICCProfile OnReplaceICCProfile)
        {
            if (Environment.Is64BitProcess)
            {
                m_FontNotFoundProc = OnFontNotFound;
                m_OnReplaceICCProfile = OnReplaceICCProfile;
                return pdfCheckConformancex64(m_Instance, Type, Options, UserData, m_FontNotFoundProc, m_OnReplaceICCProfile);
            }
            else
            {
                m_FontNotFoundProc = OnFontNotFound;
                m_OnReplaceICCProfile = OnReplaceICCProfile;
                return pdfCheckConformancex86(m_Instance, Type, Options, UserData, m_FontNotFoundProc, m_OnReplaceICCProfile);
            }
        }

        /// <summary>
        /// Returns the native int result unchanged.
        /// </summary>
        public int CheckFieldNames()
        {
            if (Environment.Is64BitProcess)
            {
                return pdfCheckFieldNamesx64(m_Instance);
            }
            else
            {    
                return pdfCheckFieldNamesx86(m_Instance);
            }
        }
    }
}
