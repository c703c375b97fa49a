/*
 * Wraps a native PDF library behind instance methods that forward to 32-bit or 64-bit entry
 * points. Each wrapper tests Environment.Is64BitProcess on every call, chooses the matching x64 or
 * x86 import, and usually passes the m_Instance handle first. Most results come back either as an
 * Int32 handle or as a nonzero integer that is turned into a bool. Handles returned by one method
 * feed later calls: a 3D annotation handle and an IntPtr view flow into the 3D background,
 * projection and go-to-view methods. A few wrappers build interop structs or unmanaged buffers
 * around the call: CloseAndSignFileExt, CreateBarcodeField and CopyIntPtrArray.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;

namespace LorriTo.Process.Tasks.Pdf.Rendering
{
	#region CPDF

	internal partial class CPDF : IDisposable {
		/// <summary>
		/// Private wrapper that forwards all eleven drawing and annotation arguments unchanged to
		/// the A-suffixed native import. It returns the native Int32 as is, with no conversion to
		/// bool.
		/// </summary>
		private int CircleAnnotA(double PosX,double PosY,double Width,double Height,double LineWidth,uint FillColor,uint StrokeColor,TPDFColorSpace CS,string Author,string Subject,string Comment) { if(Environment.Is64BitProcess) { return pdfCircleAnnotAx64(m_Instance,PosX,PosY,Width,Height,LineWidth,FillColor,StrokeColor,CS,Author,Subject,Comment); } else { return pdfCircleAnnotAx86(m_Instance,PosX,PosY,Width,Height,LineWidth,FillColor,StrokeColor,CS,Author,Subject,Comment); } }
		/// <summary>
		/// Same shape as CircleAnnotA but bound to the W-suffixed native import; both are private,
		/// so nothing outside this class calls them directly.
		/// </summary>
		private int CircleAnnotW(double PosX,double PosY,double Width,double Height,double LineWidth,uint FillColor,uint StrokeColor,TPDFColorSpace CS,string Author,string Subject,string Comment) { if(Environment.Is64BitProcess) { return pdfCircleAnnotWx64(m_Instance,PosX,PosY,Width,Height,LineWidth,FillColor,StrokeColor,CS,Author,Subject,Comment); } else { return pdfCircleAnnotWx86(m_Instance,PosX,PosY,Width,Height,LineWidth,FillColor,StrokeColor,CS,Author,Subject,Comment); } }

		/// <summary>
		/// Typical bool wrapper: the native int result is compared with zero, so any nonzero value
		/// becomes true and zero becomes false.
		/// </summary>
		public bool ClearAutoTemplates() { if(Environment.Is64BitProcess) { return pdfClearAutoTemplatesx64(m_Instance)!=0; } else { return pdfClearAutoTemplatesx86(m_Instance)!=0; } }
		public void ClearErrorLog() { if(Environment.Is64BitProcess) { pdfClearErrorLogx64(m_Instance); } else { pdfClearErrorLogx86(m_Instance); } }
		public bool ClearHostFonts() { if(Environment.Is64BitProcess) { return pdfClearHostFontsx64(m_Instance)!=0; } else { return pdfClearHostFontsx86(m_Instance)!=0; } }
		/// <summary>
		/// ClipMode and FillMode enum values are passed straight through to the native call without
		/// validation.
		/// </summary>
		public bool ClipPath(TClippingMode ClipMode,TPathFillMode FillMode) { if(Environment.Is64BitProcess) { return pdfClipPathx64(m_Instance,ClipMode,FillMode)!=0; } else { return pdfClipPathx86(m_Instance,ClipMode,FillMode)!=0; } }
		public bool CloseAndSignFile(string CertFile,string Password,string Reason,string Location) { if(Environment.Is64BitProcess) { return pdfCloseAndSignFilex64(m_Instance,CertFile,Password,Reason,Location)!=0; } else { return pdfCloseAndSignFilex86(m_Instance,CertFile,Password,Reason,Location)!=0; } }
		/// <summary>
		/// Extends CloseAndSignFile with open and owner passwords, key length and restriction
		/// flags, all forwarded in the order the native import declares them.
		/// </summary>
		public bool CloseAndSignFileEx(string OpenPwd,string OwnerPwd,TKeyLen KeyLen,TRestrictions Restrict,string CertFile,string Password,string Reason,string Location) { if(Environment.Is64BitProcess) { return pdfCloseAndSignFileExx64(m_Instance,OpenPwd,OwnerPwd,KeyLen,Restrict,CertFile,Password,Reason,Location)!=0; } else { return pdfCloseAndSignFileExx86(m_Instance,OpenPwd,OwnerPwd,KeyLen,Restrict,CertFile,Password,Reason,Location)!=0; } }
		/// <summary>
		/// Copies the caller's managed TPDFSigParms into the interop struct TPDFSigParms_I before
		/// the call. StructSize is set to the struct's marshaled size, and Encrypt becomes 1 or 0
		/// through Convert.ToInt32. The string fields are copied into the W-suffixed slots. Only
		/// input fields are filled in here; Range1, Range2 and their lengths are read back after
		/// the call.
		/// </summary>
		public bool CloseAndSignFileExt(ref TPDFSigParms SigParms) { TPDFSigParms_I I;I=new TPDFSigParms_I();I.StructSize=Marshal.SizeOf<TPDFSigParms_I>(I);I.ContactInfoW=SigParms.ContactInfo;I.Encrypt=Convert.ToInt32(SigParms.Encrypt);I.HashType=SigParms.HashType;I.KeyLen=SigParms.KeyLen;I.LocationW=SigParms.Location;I.OpenPwd=SigParms.OpenPwd;I.OwnerPwd=SigParms.OwnerPwd;I.PKCS7ObjLen=SigParms.PKCS7ObjLen;I.ReasonW=SigParms.Reason;I.SignerW=SigParms.Signer;I.Restrict=SigParms.Restrict;
			// A zero native result returns false at once, so SigParms.Range1 and Range2 keep
			// whatever values they held before. Only a nonzero result goes on to the copy-back
			// steps.
			if(Environment.Is64BitProcess) { if(pdfCloseAndSignFileExtx64(m_Instance,ref I)==0) { return false; } } else { if(pdfCloseAndSignFileExtx86(m_Instance,ref I)==0) { return false; } }
			// Range1 is copied byte by byte from the unmanaged pointer I.Range1 into a new managed
			// array of I.Range1Len bytes. For example, a Range1Len of 4096 gives a 4096-byte array
			// filled from that pointer.
			SigParms.Range1=new byte[I.Range1Len];Marshal.Copy(I.Range1,SigParms.Range1,0,I.Range1Len);
			// Range2 is optional. A positive length gets the same copy as Range1, while a zero or
			// negative length sets SigParms.Range2 to null, so callers must check for null before
			// using it.
			if(I.Range2Len>0) { SigParms.Range2=new byte[I.Range2Len];Marshal.Copy(I.Range2,SigParms.Range2,0,I.Range2Len); } else { SigParms.Range2=null; }
			return true;
		}
		/// <summary>
		/// CloseFile takes no passwords. CloseFileEx on the next line forwards OpenPwd, OwnerPwd,
		/// KeyLen and Restrict as well.
		/// </summary>
		public bool CloseFile() { if(Environment.Is64BitProcess) { return pdfCloseFilex64(m_Instance)!=0; } else { return pdfCloseFilex86(m_Instance)!=0; } }
		public bool CloseFileEx(string OpenPwd,string OwnerPwd,TKeyLen KeyLen,TRestrictions Restrict) { if(Environment.Is64BitProcess) { return pdfCloseFileExx64(m_Instance,OpenPwd,OwnerPwd,KeyLen,Restrict)!=0; } else { return pdfCloseFileExx86(m_Instance,OpenPwd,OwnerPwd,KeyLen,Restrict)!=0; } }
		public bool CloseImage() { if(Environment.Is64BitProcess) { return pdfCloseImagex64(m_Instance)!=0; } else { return pdfCloseImagex86(m_Instance)!=0; } }
		public bool CloseImportFile() { if(Environment.Is64BitProcess) { return pdfCloseImportFilex64(m_Instance)!=0; } else { return pdfCloseImportFilex86(m_Instance)!=0; } }
		/// <summary>
		/// Unlike CloseImportFile, which acts on the instance alone, this overload names a specific
		/// import through its Int32 Handle.
		/// </summary>
		public bool CloseImportFileEx(int Handle) { if(Environment.Is64BitProcess) { return pdfCloseImportFileExx64(m_Instance,Handle)!=0; } else { return pdfCloseImportFileExx86(m_Instance,Handle)!=0; } }
		public bool ClosePath(TPathFillMode FillMode) { if(Environment.Is64BitProcess) { return pdfClosePathx64(m_Instance,FillMode)!=0; } else { return pdfClosePathx86(m_Instance,FillMode)!=0; } }
		public bool CloseTag() { if(Environment.Is64BitProcess) { return pdfCloseTagx64(m_Instance)!=0; } else { return pdfCloseTagx86(m_Instance)!=0; } }
		/// <summary>
		/// Packs four CMYK bytes into one UInt32, with cyan in the top byte and black in the lowest
		/// byte. For example, c=0x10, m=0x20, y=0x30, k=0x40 gives 0x10203040. Each byte is cast to
		/// UInt32 before the shift so that a cyan value of 0x80 or more yields a large unsigned
		/// value rather than a negative int. This method does no native call and reads no instance
		/// state.
		/// </summary>
		public UInt32 CMYK(byte c,byte m,byte y,byte k) { return (UInt32)c<<24|(UInt32)m<<16|(UInt32)y<<8|k; }
		/// <summary>
		/// BBox is passed by ref, so the native call can write the computed rectangle back into the
		/// caller's TPDFRect.
		/// </summary>
		public bool ComputeBBox(ref TPDFRect BBox,TCompBBoxFlags Flags) { if(Environment.Is64BitProcess) { return pdfComputeBBoxx64(m_Instance,ref BBox,Flags)!=0; } else { return pdfComputeBBoxx86(m_Instance,ref BBox,Flags)!=0; } }
		/// <summary>
		/// ConvColor does not pass m_Instance, unlike most wrappers here. Color points to NumComps
		/// components in SourceCS; IColorSpace and DestCS are forwarded unchanged, and the
		/// converted color is returned as a UInt32.
		/// </summary>
		public UInt32 ConvColor(IntPtr Color,Int32 NumComps,TExtColorSpace SourceCS,IntPtr IColorSpace,TExtColorSpace DestCS) { if(Environment.Is64BitProcess) { return pdfConvColorx64(Color,NumComps,SourceCS,IColorSpace,DestCS); } else { return pdfConvColorx86(Color,NumComps,SourceCS,IColorSpace,DestCS); } }
		/// <summary>
		/// This overload passes null for the additional-values array; the overload with an Add
		/// parameter passes a one-element array instead.
		/// </summary>
		public bool ConvertColors(TColorConvFlags Flags) { if(Environment.Is64BitProcess) { return pdfConvertColorsx64(m_Instance,Flags,null)!=0; } else { return pdfConvertColorsx86(m_Instance,Flags,null)!=0; } }
		/// <summary>
		/// Returns the native Int32 directly instead of converting it to bool.
		/// </summary>
		public Int32 ConvertEMFSpool(string SpoolFile,double LeftMargin,double TopMargin,TSpoolConvFlags Flags) { if(Environment.Is64BitProcess) { return pdfConvertEMFSpoolx64(m_Instance,SpoolFile,LeftMargin,TopMargin,Flags); } else { return pdfConvertEMFSpoolx86(m_Instance,SpoolFile,LeftMargin,TopMargin,Flags); } }
		/// <summary>
		/// Wraps the single float Add in a new one-element array so that it can go through the same
		/// array parameter that the other overload leaves null.
		/// </summary>
		public bool ConvertColors(TColorConvFlags Flags,float Add) { float[] Additional=new float[1];Additional[0]=Add; if(Environment.Is64BitProcess) { return pdfConvertColorsx64(m_Instance,Flags,Additional)!=0; } else { return pdfConvertColorsx86(m_Instance,Flags,Additional)!=0; } }
		/// <summary>
		/// The native call returns a pointer, which is handed to this class's ToString helper with
		/// true as the second argument to produce the managed result string.
		/// </summary>
		public string ConvToUnicode(string AString,TCodepage CP) { IntPtr p;if(Environment.Is64BitProcess) { p=pdfConvToUnicodex64(m_Instance,AString,CP); } else { p=pdfConvToUnicodex86(m_Instance,AString,CP); } return ToString(p,true); }
		/// <summary>
		/// Copies Count pointer-sized values from unmanaged memory at Source into a new IntPtr
		/// array. The byte count is Count times IntPtr.Size, so Count=3 copies 24 bytes in a 64-bit
		/// process and 12 bytes in a 32-bit one. A Count of zero gives an empty array, and a
		/// negative Count makes the array allocation throw.
		/// </summary>
		public IntPtr[] CopyIntPtrArray(IntPtr Source,int Count) { IntPtr[] D=new IntPtr[Count]; if(Environment.Is64BitProcess) { pdfCopyMemIntPtrx64(Source,D,(Count*IntPtr.Size)); } else { pdfCopyMemIntPtrx86(Source,D,(Count*IntPtr.Size)); } return D; }
		/// <summary>
		/// Returns an Int32 3D annotation handle; that handle is the Base3DAnnot argument taken by
		/// Create3DView and Create3DGotoViewAction.
		/// </summary>
		public Int32 Create3DAnnot(double PosX,double PosY,double Width,double Height,string Author,string Name,string U3DFile,string Image) { if(Environment.Is64BitProcess) { return pdfCreate3DAnnotx64(m_Instance,PosX,PosY,Width,Height,Author,Name,U3DFile,Image); } else { return pdfCreate3DAnnotx86(m_Instance,PosX,PosY,Width,Height,Author,Name,U3DFile,Image); } }
		/// <summary>
		/// IView has the same IntPtr type that Create3DView returns, and BackColor is a packed
		/// UInt32 color such as one built by CMYK.
		/// </summary>
		public bool Create3DBackground(IntPtr IView,UInt32 BackColor) { if(Environment.Is64BitProcess) { return pdfCreate3DBackgroundx64(m_Instance,IView,BackColor)!=0; } else { return pdfCreate3DBackgroundx86(m_Instance,IView,BackColor)!=0; } }
		public Int32 Create3DGotoViewAction(Int32 Base3DAnnot,IntPtr IView,T3DNamedAction Named) { if(Environment.Is64BitProcess) { return pdfCreate3DGotoViewActionx64(m_Instance,Base3DAnnot,IView,Named); } else { return pdfCreate3DGotoViewActionx86(m_Instance,Base3DAnnot,IView,Named); } }
		public bool Create3DProjection(IntPtr IView,T3DProjType ProjType,T3DScaleType ScaleType,double Diameter,double FOV) { if(Environment.Is64BitProcess) { return pdfCreate3DProjectionx64(m_Instance,IView,ProjType,ScaleType,Diameter,FOV)!=0; } else { return pdfCreate3DProjectionx86(m_Instance,IView,ProjType,ScaleType,Diameter,FOV)!=0; } }
		/// <summary>
		/// SetAsDefault is converted to 1 or 0. Matrix is passed as a raw double array with no
		/// length check here. The returned IntPtr is the view value taken by Create3DBackground,
		/// Create3DProjection and Create3DGotoViewAction.
		/// </summary>
		public IntPtr Create3DView(int Base3DAnnot,string Name,bool SetAsDefault,double[] Matrix,double CamDistance,T3DRenderingMode RM,T3DLightingSheme LS) { if(Environment.Is64BitProcess) { return pdfCreate3DViewx64(m_Instance,Base3DAnnot,Name,Convert.ToInt32(SetAsDefault),Matrix,CamDistance,RM,LS); } else { return pdfCreate3DViewx86(m_Instance,Base3DAnnot,Name,Convert.ToInt32(SetAsDefault),Matrix,CamDistance,RM,LS); } }
		public Int32 CreateAnnotAP(Int32 Annot) { if(Environment.Is64BitProcess) { return pdfCreateAnnotAPx64(m_Instance,Annot); } else { return pdfCreateAnnotAPx86(m_Instance,Annot); } }
		public Int32 CreateArticleThreadA(string ThreadName) { if(Environment.Is64BitProcess) { return pdfCreateArticleThreadAx64(m_Instance,ThreadName); } else { return pdfCreateArticleThreadAx86(m_Instance,ThreadName); } }
		public Int32 CreateArticleThreadW(string ThreadName) { if(Environment.Is64BitProcess) { return pdfCreateArticleThreadWx64(m_Instance,ThreadName); } else { return pdfCreateArticleThreadWx86(m_Instance,ThreadName); } }
		/// <summary>
		/// Both Extend flags are converted to 1 or 0. The start and end points, SCenter and the two
		/// packed colors are forwarded unchanged.
		/// </summary>
		public Int32 CreateAxialShading(double sX,double sY,double eX,double eY,double SCenter,UInt32 SColor,UInt32 EColor,bool Extend1,bool Extend2) { if(Environment.Is64BitProcess) { return pdfCreateAxialShadingx64(m_Instance,sX,sY,eX,eY,SCenter,SColor,EColor,Convert.ToInt32(Extend1),Convert.ToInt32(Extend2)); } else { return pdfCreateAxialShadingx86(m_Instance,sX,sY,eX,eY,SCenter,SColor,EColor,Convert.ToInt32(Extend1),Convert.ToInt32(Extend2)); } }
		/// <summary>
		/// Fills the TPDFBarcode_I interop struct from the managed TPDFBarcode. Caption is copied
		/// into unmanaged memory as UTF-16 and Symbology as ANSI, while the numeric fields are
		/// copied directly. Both unmanaged buffers are freed right after the native call returns
		/// and before Result is returned, so the pointers in S are only valid during that call.
		/// </summary>
		public Int32 CreateBarcodeField(string Name,Int32 Parent,double PosX,double PosY,double Width,double Height,ref TPDFBarcode Barcode) { Int32 Result;TPDFBarcode_I S;S=new TPDFBarcode_I();S.StructSize=Marshal.SizeOf<TPDFBarcode_I>(S);S.CaptionW=Marshal.StringToHGlobalUni(Barcode.Caption);S.ECC=Barcode.ECC;S.Height=Barcode.Height;S.nCodeWordCol=Barcode.nCodeWordCol;S.nCodeWordRow=Barcode.nCodeWordRow;S.Resolution=Barcode.Resolution;S.Symbology=Marshal.StringToHGlobalAnsi(Barcode.Symbology);S.Version=Barcode.Version;S.Width=Barcode.Width;S.XSymHeight=Barcode.XSymHeight;S.XSymWidth=Barcode.XSymWidth; if(Environment.Is64BitProcess) { Result=pdfCreateBarcodeFieldx64(m_Instance,Name,Parent,PosX,PosY,Width,Height,ref S); } else { Result=pdfCreateBarcodeFieldx86(m_Instance,Name,Parent,PosX,PosY,Width,Height,ref S); } Marshal.FreeHGlobal(S.CaptionW);Marshal.FreeHGlobal(S.Symbology); return Result; }
		public Int32 CreateButtonA(string Name,string Caption,Int32 Parent,double PosX,double PosY,double Width,double Height) { if(Environment.Is64BitProcess) { return pdfCreateButtonAx64(m_Instance,Name,Caption,Parent,PosX,PosY,Width,Height); } else { return pdfCreateButtonAx86(m_Instance,Name,Caption,Parent,PosX,PosY,Width,Height); } }
		public Int32 CreateButtonW(string Name,string Caption,Int32 Parent,double PosX,double PosY,double Width,double Height) { if(Environment.Is64BitProcess) { return pdfCreateButtonWx64(m_Instance,Name,Caption,Parent,PosX,PosY,Width,Height); } else { return pdfCreateButtonWx86(m_Instance,Name,Caption,Parent,PosX,PosY,Width,Height); } }
		/// <summary>
		/// Checked is converted to 1 or 0. Parent and the position and size values are forwarded as
		/// given.
		/// </summary>
		public Int32 CreateCheckBox(string Name,string ExpValue,bool Checked,Int32 Parent,double PosX,double PosY,double Width,double Height) { if(Environment.Is64BitProcess) { return pdfCreateCheckBoxx64(m_Instance,Name,ExpValue,Convert.ToInt32(Checked),Parent,PosX,PosY,Width,Height); } else { return pdfCreateCheckBoxx86(m_Instance,Name,ExpValue,Convert.ToInt32(Checked),Parent,PosX,PosY,Width,Height); } }
		/// <summary>
		/// The four float arrays go to the native call as they are; their lengths are neither
		/// checked nor passed here.
		/// </summary>
		public Int32 CreateCIEColorSpace(TExtColorSpace Base,float[] WhitePoint,float[] BlackPoint,float[] Gamma,float[] Matrix) { if(Environment.Is64BitProcess) { return pdfCreateCIEColorSpacex64(m_Instance,Base,WhitePoint,BlackPoint,Gamma,Matrix); } else { return pdfCreateCIEColorSpacex86(m_Instance,Base,WhitePoint,BlackPoint,Gamma,Matrix); } }
		public bool CreateCollection(TColView View) { if(Environment.Is64BitProcess) { return pdfCreateCollectionx64(m_Instance,View)!=0; } else { return pdfCreateCollectionx86(m_Instance,View)!=0; } }
		/// <summary>
		/// Visible and Editable are converted to 1 or 0. Column, Name and Key are forwarded
		/// unchanged, and the native Int32 is returned.
		/// </summary>
		public Int32 CreateCollectionFieldA(TColColumnType ColType,Int32 Column,string Name,string Key,bool Visible,bool Editable) { if(Environment.Is64BitProcess) { return pdfCreateCollectionFieldAx64(m_Instance,ColType,Column,Name,Key,Convert.ToInt32(Visible),Convert.ToInt32(Editable)); } else { return pdfCreateCollectionFieldAx86(m_Instance,ColType,Column,Name,Key,Convert.ToInt32(Visible),Convert.ToInt32(Editable)); } }
		public Int32 CreateCollectionFieldW(TColColumnType ColType,Int32 Column,string Name,string Key,bool Visible,bool Editable) { if(Environment.Is64BitProcess) { return pdfCreateCollectionFieldWx64(m_Instance,ColType,Column,Name,Key,Convert.ToInt32(Visible),Convert.ToInt32(Editable)); } else { return pdfCreateCollectionFieldWx86(m_Instance,ColType,Column,Name,Key,Convert.ToInt32(Visible),Convert.ToInt32(Editable)); } }
		/// <summary>
		/// Date is a long, forwarded alongside the embedded-file handle, the Key and an optional
		/// Prefix string.
		/// </summary>
		public bool CreateColItemDate(Int32 EmbFile,string Key,long Date,string Prefix) { if(Environment.Is64BitProcess) { return pdfCreateColItemDatex64(m_Instance,EmbFile,Key,Date,Prefix)!=0; } else { return pdfCreateColItemDatex86(m_Instance,EmbFile,Key,Date,Prefix)!=0; } }
		public bool CreateColItemNumber(Int32 EmbFile,string Key,double Value,string Prefix) { if(Environment.Is64BitProcess) { return pdfCreateColItemNumberx64(m_Instance,EmbFile,Key,Value,Prefix)!=0; } else { return pdfCreateColItemNumberx86(m_Instance,EmbFile,Key,Value,Prefix)!=0; } }
		public bool CreateColItemStringA(Int32 EmbFile,string Key,string Value,string Prefix) { if(Environment.Is64BitProcess) { return pdfCreateColItemStringAx64(m_Instance,EmbFile,Key,Value,Prefix)!=0; } else { return pdfCreateColItemStringAx86(m_Instance,EmbFile,Key,Value,Prefix)!=0; } }
		public bool CreateColItemStringW(Int32 EmbFile,string Key,string Value,string Prefix) { if(Environment.Is64BitProcess) { return pdfCreateColItemStringWx64(m_Instance,EmbFile,Key,Value,Prefix)!=0; } else { return pdfCreateColItemStringWx86(m_Instance,EmbFile,Key,Value,Prefix)!=0; } }
		public Int32 CreateComboBox(string Name,bool Sort,Int32 Parent,double PosX,double PosY,double Width,double Height) { if(Environment.Is64BitProcess) { return pdfCreateComboBoxx64(m_Instance,Name,Convert.ToInt32(Sort),Parent,PosX,PosY,Width,Height); } else { return pdfCreateComboBoxx86(m_Instance,Name,Convert.ToInt32(Sort),Parent,PosX,PosY,Width,Height); } }
		/// <summary>
		/// NumColorants is passed exactly as given and is not derived from Colorants.Length. That
		/// differs from CreateOCMD and CreateICCBasedColorSpaceEx, which compute their counts from
		/// the array.
		/// </summary>
		public Int32 CreateDeviceNColorSpace(string[] Colorants,Int32 NumColorants,string PostScriptFunc,TExtColorSpace Alternate,Int32 Handle) { if(Environment.Is64BitProcess) { return pdfCreateDeviceNColorSpacex64(m_Instance,Colorants,NumColorants,PostScriptFunc,Alternate,Handle); } else { return pdfCreateDeviceNColorSpacex86(m_Instance,Colorants,NumColorants,PostScriptFunc,Alternate,Handle); } }
		/// <summary>
		/// GS is passed by ref into the native call, and the Int32 result is returned unchanged.
		/// </summary>
		public Int32 CreateExtGState(ref TPDFExtGState GS) { if(Environment.Is64BitProcess) { return pdfCreateExtGStatex64(m_Instance,ref GS); } else { return pdfCreateExtGStatex86(m_Instance,ref GS); } }
		/// <summary>
		/// The four values a, b, c and d are forwarded unchanged next to DestType and PageNum; this
		/// wrapper does not interpret them.
		/// </summary>
		public Int32 CreateGoToAction(TDestType DestType,Int32 PageNum,double a,double b,double c,double d) { if(Environment.Is64BitProcess) { return pdfCreateGoToActionx64(m_Instance,DestType,PageNum,a,b,c,d); } else { return pdfCreateGoToActionx86(m_Instance,DestType,PageNum,a,b,c,d); } }
		public Int32 CreateGoToActionEx(Int32 NamedDest) { if(Environment.Is64BitProcess) { return pdfCreateGoToActionExx64(m_Instance,NamedDest); } else { return pdfCreateGoToActionExx86(m_Instance,NamedDest); } }
		/// <summary>
		/// NewWindow is converted to 1 or 0. Source, SrcPage, Target, DestName and DestPage are
		/// forwarded in the order of the native import.
		/// </summary>
		public Int32 CreateGoToEActionA(TEmbFileLocation Location,string Source,Int32 SrcPage,string Target,string DestName,Int32 DestPage,bool NewWindow) { if(Environment.Is64BitProcess) { return pdfCreateGoToEActionAx64(m_Instance,Location,Source,SrcPage,Target,DestName,DestPage,Convert.ToInt32(NewWindow)); } else { return pdfCreateGoToEActionAx86(m_Instance,Location,Source,SrcPage,Target,DestName,DestPage,Convert.ToInt32(NewWindow)); } }
		/// <summary>
		/// Public wrapper with this exact name that forwards to the W-suffixed GoToE native import,
		/// with the same arguments as CreateGoToEActionA.
		/// </summary>
		public Int32 pdfCreateGoToEActionW(TEmbFileLocation Location,string Source,Int32 SrcPage,string Target,string DestName,Int32 DestPage,bool NewWindow) { if(Environment.Is64BitProcess) { return pdfCreateGoToEActionWx64(m_Instance,Location,Source,SrcPage,Target,DestName,DestPage,Convert.ToInt32(NewWindow)); } else { return pdfCreateGoToEActionWx86(m_Instance,Location,Source,SrcPage,Target,DestName,DestPage,Convert.ToInt32(NewWindow)); } }
		public Int32 CreateGoToRAction(string FileName,Int32 PageNum) { if(Environment.Is64BitProcess) { return pdfCreateGoToRActionx64(m_Instance,FileName,PageNum); } else { return pdfCreateGoToRActionx86(m_Instance,FileName,PageNum); } }
		public Int32 CreateGoToRActionW(string FileName,Int32 PageNum) { if(Environment.Is64BitProcess) { return pdfCreateGoToRActionWx64(m_Instance,FileName,PageNum); } else { return pdfCreateGoToRActionWx86(m_Instance,FileName,PageNum); } }
		public Int32 CreateGoToRActionExA(string FileName,string DestName,bool NewWindow) { if(Environment.Is64BitProcess) { return pdfCreateGoToRActionExAx64(m_Instance,FileName,DestName,Convert.ToInt32(NewWindow)); } else { return pdfCreateGoToRActionExAx86(m_Instance,FileName,DestName,Convert.ToInt32(NewWindow)); } }
		public Int32 CreateGoToRActionExW(string FileName,string DestName,bool NewWindow) { if(Environment.Is64BitProcess) { return pdfCreateGoToRActionExWx64(m_Instance,FileName,DestName,Convert.ToInt32(NewWindow)); } else { return pdfCreateGoToRActionExWx86(m_Instance,FileName,DestName,Convert.ToInt32(NewWindow)); } }
		public Int32 CreateGoToRActionExUA(string FileName,string DestName,bool NewWindow) { if(Environment.Is64BitProcess) { return pdfCreateGoToRActionExUAx64(m_Instance,FileName,DestName,Convert.ToInt32(NewWindow)); } else { return pdfCreateGoToRActionExUAx86(m_Instance,FileName,DestName,Convert.ToInt32(NewWindow)); } }
		public Int32 CreateGoToRActionExUW(string FileName,string DestName,bool NewWindow) { if(Environment.Is64BitProcess) { return pdfCreateGoToRActionExUWx64(m_Instance,FileName,DestName,Convert.ToInt32(NewWindow)); } else { return pdfCreateGoToRActionExUWx86(m_Instance,FileName,DestName,Convert.ToInt32(NewWindow)); } }
		/// <summary>
		/// Name and Parent are forwarded unchanged, and the native Int32 result is returned as is.
		/// </summary>
		public Int32 CreateGroupField(string Name,Int32 Parent) { if(Environment.Is64BitProcess) { return pdfCreateGroupFieldx64(m_Instance,Name,Parent); } else { return pdfCreateGroupFieldx86(m_Instance,Name,Parent); } }
		public Int32 CreateHideAction(Int32 Field,bool Hide) { if(Environment.Is64BitProcess) { return pdfCreateHideActionx64(m_Instance,Field,Convert.ToInt32(Hide)); } else { return pdfCreateHideActionx86(m_Instance,Field,Convert.ToInt32(Hide)); } }
		public Int32 CreateICCBasedColorSpaceA(string ICCProfile) { if(Environment.Is64BitProcess) { return pdfCreateICCBasedColorSpaceAx64(m_Instance,ICCProfile); } else { return pdfCreateICCBasedColorSpaceAx86(m_Instance,ICCProfile); } }
		public Int32 CreateICCBasedColorSpaceW(string ICCProfile) { if(Environment.Is64BitProcess) { return pdfCreateICCBasedColorSpaceWx64(m_Instance,ICCProfile); } else { return pdfCreateICCBasedColorSpaceWx86(m_Instance,ICCProfile); } }
		/// <summary>
		/// The byte count comes from Buffer.Length. A null Buffer therefore throws
		/// NullReferenceException before any native call is made.
		/// </summary>
		public Int32 CreateICCBasedColorSpaceEx(byte[] Buffer) { if(Environment.Is64BitProcess) { return pdfCreateICCBasedColorSpaceExx64(m_Instance,Buffer,Buffer.Length); } else { return pdfCreateICCBasedColorSpaceExx86(m_Instance,Buffer,Buffer.Length); } }
		public bool CreateImageA(string FileName,TImageFormat Format) { if(Environment.Is64BitProcess) { return pdfCreateImageAx64(m_Instance,FileName,Format)!=0; } else { return pdfCreateImageAx86(m_Instance,FileName,Format)!=0; } }
		public bool CreateImageW(string FileName,TImageFormat Format) { if(Environment.Is64BitProcess) { return pdfCreateImageWx64(m_Instance,FileName,Format)!=0; } else { return pdfCreateImageWx86(m_Instance,FileName,Format)!=0; } }
		public Int32 CreateImpDataActionA(string DataFile) { if(Environment.Is64BitProcess) { return pdfCreateImpDataActionAx64(m_Instance,DataFile); } else { return pdfCreateImpDataActionAx86(m_Instance,DataFile); } }
		public Int32 CreateImpDataActionW(string DataFile) { if(Environment.Is64BitProcess) { return pdfCreateImpDataActionWx64(m_Instance,DataFile); } else { return pdfCreateImpDataActionWx86(m_Instance,DataFile); } }
		/// <summary>
		/// ColorTable and NumColors are passed separately, so the caller has to keep the table
		/// length consistent with NumColors and the Base color space.
		/// </summary>
		public Int32 CreateIndexedColorSpace(TExtColorSpace Base,Int32 Handle,byte[] ColorTable,Int32 NumColors) { if(Environment.Is64BitProcess) { return pdfCreateIndexedColorSpacex64(m_Instance,Base,Handle,ColorTable,NumColors); } else { return pdfCreateIndexedColorSpacex86(m_Instance,Base,Handle,ColorTable,NumColors); } }
		public Int32 CreateJSActionA(string Script) { if(Environment.Is64BitProcess) { return pdfCreateJSActionAx64(m_Instance,Script); } else { return pdfCreateJSActionAx86(m_Instance,Script); } }
		public Int32 CreateJSActionW(string Script) { if(Environment.Is64BitProcess) { return pdfCreateJSActionWx64(m_Instance,Script); } else { return pdfCreateJSActionWx86(m_Instance,Script); } }
		/// <summary>
		/// NewWindow becomes 1 or 0. The operation, file name, default directory and parameter
		/// string are passed through as they are.
		/// </summary>
		public Int32 CreateLaunchAction(TFileOP OP,string FileName,string DefDir,string Param,bool NewWindow) { if(Environment.Is64BitProcess) { return pdfCreateLaunchActionx64(m_Instance,OP,FileName,DefDir,Param,Convert.ToInt32(NewWindow)); } else { return pdfCreateLaunchActionx86(m_Instance,OP,FileName,DefDir,Param,Convert.ToInt32(NewWindow)); } }
		public Int32 CreateLaunchActionExA(string FileName,bool NewWindow) { if(Environment.Is64BitProcess) { return pdfCreateLaunchActionExAx64(m_Instance,FileName,Convert.ToInt32(NewWindow)); } else { return pdfCreateLaunchActionExAx86(m_Instance,FileName,Convert.ToInt32(NewWindow)); } }
		public Int32 CreateLaunchActionExW(string FileName,bool NewWindow) { if(Environment.Is64BitProcess) { return pdfCreateLaunchActionExWx64(m_Instance,FileName,Convert.ToInt32(NewWindow)); } else { return pdfCreateLaunchActionExWx86(m_Instance,FileName,Convert.ToInt32(NewWindow)); } }
		public Int32 CreateListBox(string Name,bool Sort,Int32 Parent,double PosX,double PosY,double Width,double Height) { if(Environment.Is64BitProcess) { return pdfCreateListBoxx64(m_Instance,Name,Convert.ToInt32(Sort),Parent,PosX,PosY,Width,Height); } else { return pdfCreateListBoxx86(m_Instance,Name,Convert.ToInt32(Sort),Parent,PosX,PosY,Width,Height); } }
		public Int32 CreateNamedAction(TNamedAction Action) { if(Environment.Is64BitProcess) { return pdfCreateNamedActionx64(m_Instance,Action); } else { return pdfCreateNamedActionx86(m_Instance,Action); } }
		/// <summary>
		/// Name, DestPage, DestType and the four coordinates a to d are forwarded unchanged to the
		/// A-suffixed import.
		/// </summary>
		public Int32 CreateNamedDestA(string Name,Int32 DestPage,TDestType DestType,double a,double b,double c,double d) { if(Environment.Is64BitProcess) { return pdfCreateNamedDestAx64(m_Instance,Name,DestPage,DestType,a,b,c,d); } else { return pdfCreateNamedDestAx86(m_Instance,Name,DestPage,DestType,a,b,c,d); } }
		public Int32 CreateNamedDestW(string Name,Int32 DestPage,TDestType DestType,double a,double b,double c,double d) { if(Environment.Is64BitProcess) { return pdfCreateNamedDestWx64(m_Instance,Name,DestPage,DestType,a,b,c,d); } else { return pdfCreateNamedDestWx86(m_Instance,Name,DestPage,DestType,a,b,c,d); } }
		public bool CreateNewPDF(string OutPDF) { if(Environment.Is64BitProcess) { return pdfCreateNewPDFx64(m_Instance,OutPDF)!=0; } else { return pdfCreateNewPDFx86(m_Instance,OutPDF)!=0; } }
		/// <summary>
		/// DisplayInUI and Visible are each converted to 1 or 0, and the Int32 result is returned
		/// as is.
		/// </summary>
		public Int32 CreateOCGA(string Name,bool DisplayInUI,bool Visible,TOCGIntent Intent) { if(Environment.Is64BitProcess) { return pdfCreateOCGAx64(m_Instance,Name,Convert.ToInt32(DisplayInUI),Convert.ToInt32(Visible),Intent); } else { return pdfCreateOCGAx86(m_Instance,Name,Convert.ToInt32(DisplayInUI),Convert.ToInt32(Visible),Intent); } }
		public Int32 CreateOCGW(string Name,bool DisplayInUI,bool Visible,TOCGIntent Intent) { if(Environment.Is64BitProcess) { return pdfCreateOCGWx64(m_Instance,Name,Convert.ToInt32(DisplayInUI),Convert.ToInt32(Visible),Intent); } else { return pdfCreateOCGWx86(m_Instance,Name,Convert.ToInt32(DisplayInUI),Convert.ToInt32(Visible),Intent); } }
		/// <summary>
		/// The group count is taken from OCGs.Length, so it always matches the array, and a null
		/// OCGs throws before the native call. The entries have the same Int32 type as the values
		/// CreateOCGA and CreateOCGW return.
		/// </summary>
		public Int32 CreateOCMD(TOCVisibility Visibility,Int32[] OCGs) { if(Environment.Is64BitProcess) { return pdfCreateOCMDx64(m_Instance,Visibility,OCGs,OCGs.Length); } else { return pdfCreateOCMDx86(m_Instance,Visibility,OCGs,OCGs.Length); } }
	}

	#endregion CPDF
}
