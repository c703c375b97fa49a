using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

namespace LorriTo.Process.Tasks.Pdf.Rendering
{
	internal partial class CPDF : IDisposable
	{
		/// <summary>
		/// Import/place a page of the currently opened import file.
		/// </summary>
		/// <param name="PageNum">the page number to import</param>
		/// <param name="ScaleX">horizontal scale</param>
		/// <param name="ScaleY">vertical scale</param>
		/// <returns>the PageNumber in the destination document or a negative number in case of an error</returns>
		public int ImportPageEx(int PageNum, double ScaleX, double ScaleY)
		{
			// Every wrapper in this class picks the native entry point by the bitness of the
			// running process. The x64 and x86 imports must therefore take the same arguments in
			// the same order. If a parameter is added to only one of them, the other process type
			// would pass mismatched arguments.
			if (Environment.Is64BitProcess)
			{
				// The returned page number or negative error code is passed back untouched.
				return pdfImportPageExx64(m_Instance, PageNum, ScaleX, ScaleY);
			}
			return pdfImportPageExx86(m_Instance, PageNum, ScaleX, ScaleY);
		}

		/// <summary>
		/// Import the currently opened import file.
		/// </summary>
		/// <param name="DestPage">the destination page</param>
		/// <param name="ScaleX">horizontal scale</param>
		/// <param name="ScaleY">vertical scale</param>
		/// <returns>the PageNumber in the destination document or a negative number in case of an error</returns>
		public int ImportPDFFile(int DestPage, double ScaleX, double ScaleY)
		{
			if (Environment.Is64BitProcess)
			{
				// As with ImportPageEx, negative results signal errors and are not converted.
				return pdfImportPDFFilex64(m_Instance, DestPage, ScaleX, ScaleY);
			}
			return pdfImportPDFFilex86(m_Instance, DestPage, ScaleX, ScaleY);
		}

		/// <summary>
		/// Initializes color management.
		/// </summary>
		/// <param name="Profiles">the device profiles or null; its StructSize is set before the call</param>
		/// <param name="DestSpace">specifies the destination Color Space</param>
		/// <param name="Flags">determines color management behavior</param>
		/// <returns>TRUE if successful or FALSE if an error occurred</returns>
		public bool InitColorManagement(TPDFColorProfiles Profiles, TPDFColorSpace DestSpace, TPDFInitCMFlags Flags)
		{
			// The null check keeps a null Profiles from throwing here, since writing StructSize
			// would otherwise dereference it.
			if (Profiles != null)
			{
				// StructSize is filled with Marshal.SizeOf, which is the unmanaged layout size
				// rather than the managed object size. This is done just before the call, so the
				// value always matches the current field layout. A null Profiles skips this and is
				// handed to the native call as is.
				Profiles.StructSize = Marshal.SizeOf<TPDFColorProfiles>(Profiles);
			}
			if (Environment.Is64BitProcess)
			{
				return pdfInitColorManagementx64(m_Instance, Profiles, DestSpace, Flags) != 0;
			}
			return pdfInitColorManagementx86(m_Instance, Profiles, DestSpace, Flags) != 0;
		}

		/// <summary>
		/// Initializes the extended graphics state.
		/// </summary>
		/// <param name="GS">the extended graphics state to be initialized</param>
		/// <returns>TRUE or FALSE if the argument is invalid</returns>
		public bool InitExtGState(ref TPDFExtGState GS)
		{
			if (Environment.Is64BitProcess)
			{
				// No instance handle is passed, so this only fills the caller's structure and does
				// not depend on an open document. The result is nonzero on success and is turned
				// into a bool.
				return pdfInitExtGStatex64(ref GS) != 0;
			}
			return pdfInitExtGStatex86(ref GS) != 0;
		}

		/// <summary>
		/// Initializes the stack.
		/// </summary>
		/// <param name="Stack">the stack structure</param>
		/// <returns>TRUE on success</returns>
		public bool InitStack(ref TPDFStack Stack)
		{
			if (Environment.Is64BitProcess)
			{
				// Stack is passed by ref so the native side can fill in the caller's structure.
				// The caller's variable holds the result after the call.
				return pdfInitStackx64(m_Instance, ref Stack) != 0;
			}
			return pdfInitStackx86(m_Instance, ref Stack) != 0;
		}

		/// <summary>
		/// Insert a BMP image from a buffer holding the file image.
		/// </summary>
		/// <param name="PosX">horizontal placement of lower left corner of the image</param>
		/// <param name="PosY">vertical placement of lower left corner of the image</param>
		/// <param name="ScaleWidth">horizontal size, or 0 for original size</param>
		/// <param name="ScaleHeight">vertical size, or 0 for original size</param>
		/// <param name="Buffer">buffer holding the full content of the BMP file</param>
		public int InsertBMPFromBuffer(double PosX, double PosY, double ScaleWidth, double ScaleHeight,
			byte[] Buffer)
		{
			if (Environment.Is64BitProcess)
			{
				// Index 0 is passed, so only the first image held in the buffer is inserted, which
				// is what separates this from InsertImageFromBuffer. Buffer.Length is read here,
				// so a null Buffer throws a NullReferenceException before the native library is
				// reached.
				return pdfInsertImageFromBufferx64(m_Instance, PosX, PosY, ScaleWidth, ScaleHeight, Buffer, Buffer.Length, 0);
			}
			return pdfInsertImageFromBufferx86(m_Instance, PosX, PosY, ScaleWidth, ScaleHeight, Buffer, Buffer.Length, 0);
		}

		/// <summary>
		/// Insert a BMP image from a bitmap handle.
		/// </summary>
		/// <param name="PosX">horizontal placement of lower left corner of the image</param>
		/// <param name="PosY">vertical placement of lower left corner of the image</param>
		/// <param name="ScaleWidth">horizontal size, or 0 for original size</param>
		/// <param name="ScaleHeight">vertical size, or 0 for original size</param>
		/// <param name="hBitmap">the bitmap handle</param>
		public int InsertBMPFromHandle(double PosX, double PosY, double ScaleWidth, double ScaleHeight, IntPtr hBitmap)
		{
			if (Environment.Is64BitProcess)
			{
				return pdfInsertBMPFromHandlex64(m_Instance, PosX, PosY, ScaleWidth, ScaleHeight, hBitmap);
			}
			return pdfInsertBMPFromHandlex86(m_Instance, PosX, PosY, ScaleWidth, ScaleHeight, hBitmap);
		}

		/// <summary>
		/// Insert a bookmark into the outline for the currently open output doc.
		/// </summary>
		/// <param name="Title">bookmark title</param>
		/// <param name="Parent">the parent bookmark index</param>
		/// <param name="DestPage">destination page number</param>
		/// <param name="Open">the initial bookmark open flag</param>
		/// <param name="AddChildren">whether to add children</param>
		/// <returns>the new bookmark's index or a negative number in case of an error</returns>
		public int InsertBookmarkA(string Title, int Parent, int DestPage, bool Open, bool AddChildren)
		{
			if (Environment.Is64BitProcess)
			{
				// Convert.ToInt32 maps true to 1 and false to 0, which is the integer form the
				// native entry expects for the two flags.
				return pdfInsertBookmarkAx64(m_Instance, Title, Parent, DestPage, Convert.ToInt32(Open), Convert.ToInt32(AddChildren));
			}
			return pdfInsertBookmarkAx86(m_Instance, Title, Parent, DestPage, Convert.ToInt32(Open), Convert.ToInt32(AddChildren));
		}

		/// <inheritdoc cref="InsertBookmarkA(string, int, int, bool, bool)"/>
		public int InsertBookmarkW(string Title, int Parent, int DestPage, bool Open, bool AddChildren)
		{
			if (Environment.Is64BitProcess)
			{
				return pdfInsertBookmarkWx64(m_Instance, Title, Parent, DestPage, Convert.ToInt32(Open), Convert.ToInt32(AddChildren));
			}
			return pdfInsertBookmarkWx86(m_Instance, Title, Parent, DestPage, Convert.ToInt32(Open), Convert.ToInt32(AddChildren));
		}

		/// <summary>
		/// Insert a bookmark into the outline, just like InsertBookmark, but with a named destination.
		/// </summary>
		/// <param name="Title">bookmark title</param>
		/// <param name="Parent">the parent bookmark index</param>
		/// <param name="NamedDest">index of a named destination</param>
		/// <param name="Open">the initial bookmark open flag</param>
		/// <param name="AddChildren">whether to add children</param>
		/// <returns>the new bookmark's index or a negative number in case of an error</returns>
		public int InsertBookmarkExA(string Title, int Parent, int NamedDest, bool Open, bool AddChildren)
		{
			if (Environment.Is64BitProcess)
			{
				return pdfInsertBookmarkExAx64(m_Instance, Title, Parent, NamedDest, Convert.ToInt32(Open), Convert.ToInt32(AddChildren));
			}
			return pdfInsertBookmarkExAx86(m_Instance, Title, Parent, NamedDest, Convert.ToInt32(Open), Convert.ToInt32(AddChildren));
		}

		/// <inheritdoc cref="InsertBookmarkExA(string, int, int, bool, bool)"/>
		public int InsertBookmarkExW(string Title, int Parent, int NamedDest, bool Open, bool AddChildren)
		{
			if (Environment.Is64BitProcess)
			{
				return pdfInsertBookmarkExWx64(m_Instance, Title, Parent, NamedDest, Convert.ToInt32(Open), Convert.ToInt32(AddChildren));
			}
			return pdfInsertBookmarkExWx86(m_Instance, Title, Parent, NamedDest, Convert.ToInt32(Open), Convert.ToInt32(AddChildren));
		}

		/// <summary>
		/// Place an image file onto the active page.
		/// </summary>
		/// <param name="PosX">horizontal placement of lower left corner of the image</param>
		/// <param name="PosY">vertical placement of lower left corner of the image</param>
		/// <param name="ScaleWidth">horizontal size, or 0 for original size</param>
		/// <param name="ScaleHeight">vertical size, or 0 for original size</param>
		/// <param name="AFile">image file name</param>
		public int InsertImage(double PosX, double PosY, double ScaleWidth, double ScaleHeight, string AFile)
		{
			if (Environment.Is64BitProcess)
			{
				return pdfInsertImagex64(m_Instance, PosX, PosY, ScaleWidth, ScaleHeight, AFile);
			}
			return pdfInsertImagex86(m_Instance, PosX, PosY, ScaleWidth, ScaleHeight, AFile);
		}

		/// <summary>
		/// Place an image file onto the active page, selecting one of the images in the file.
		/// </summary>
		/// <param name="PosX">horizontal placement of lower left corner of the image</param>
		/// <param name="PosY">vertical placement of lower left corner of the image</param>
		/// <param name="ScaleWidth">horizontal size, or 0 for original size</param>
		/// <param name="ScaleHeight">vertical size, or 0 for original size</param>
		/// <param name="AFile">image file name</param>
		/// <param name="Index">the index of the image in the file</param>
		public int InsertImageEx(double PosX, double PosY, double ScaleWidth, double ScaleHeight, string AFile, int Index)
		{
			if (Environment.Is64BitProcess)
			{
				return pdfInsertImageExx64(m_Instance, PosX, PosY, ScaleWidth, ScaleHeight, AFile, Index);
			}
			return pdfInsertImageExx86(m_Instance, PosX, PosY, ScaleWidth, ScaleHeight, AFile, Index);
		}

		/// <summary>
		/// Place an image file from a memory buffer onto the active page.
		/// </summary>
		/// <param name="PosX">horizontal placement of lower left corner of the image</param>
		/// <param name="PosY">vertical placement of lower left corner of the image</param>
		/// <param name="ScaleWidth">horizontal size, or 0 for original size</param>
		/// <param name="ScaleHeight">vertical size, or 0 for original size</param>
		/// <param name="Buffer">memory buffer holding the full content of the image file</param>
		/// <param name="Index">the index of the image in the file</param>
		public int InsertImageFromBuffer(double PosX, double PosY, double ScaleWidth, double ScaleHeight,
			byte[] Buffer, int Index)
		{
			if (Environment.Is64BitProcess)
			{
				// The length sent to the native side is always the whole array, so the buffer must
				// hold exactly one complete file image with no trailing unused space. A null
				// Buffer throws before the call.
				return pdfInsertImageFromBufferx64(m_Instance, PosX, PosY, ScaleWidth, ScaleHeight, Buffer, Buffer.Length, Index);
			}
			return pdfInsertImageFromBufferx86(m_Instance, PosX, PosY, ScaleWidth, ScaleHeight, Buffer, Buffer.Length, Index);
		}

		/// <summary>
		/// Insert an EMF or WMF format Metafile.
		/// </summary>
		/// <param name="FileName">the metafile filename</param>
		/// <param name="PosX">horizontal placement of lower left corner of the image</param>
		/// <param name="PosY">vertical placement of lower left corner of the image</param>
		/// <param name="Width">horizontal size</param>
		/// <param name="Height">vertical size</param>
		/// <returns>TRUE on success</returns>
		public bool InsertMetafile(string FileName, double PosX, double PosY, double Width, double Height)
		{
			if (Environment.Is64BitProcess)
			{
				return pdfInsertMetafilex64(m_Instance, FileName, PosX, PosY, Width, Height) != 0;
			}
			return pdfInsertMetafilex86(m_Instance, FileName, PosX, PosY, Width, Height) != 0;
		}

		/// <summary>
		/// Insert an EMF or WMF format Metafile from a buffer holding the file image.
		/// </summary>
		/// <param name="Buffer">buffer holding the file image</param>
		/// <param name="PosX">horizontal placement of lower left corner of the image</param>
		/// <param name="PosY">vertical placement of lower left corner of the image</param>
		/// <param name="Width">horizontal size</param>
		/// <param name="Height">vertical size</param>
		/// <returns>TRUE on success</returns>
		public bool InsertMetafileEx(byte[] Buffer, double PosX, double PosY, double Width, double Height)
		{
			if (Environment.Is64BitProcess)
			{
				// The buffer length comes from the array, so the array must contain exactly the
				// metafile image.
				return pdfInsertMetafileExx64(m_Instance, Buffer, Buffer.Length, PosX, PosY, Width, Height) != 0;
			}
			return pdfInsertMetafileExx86(m_Instance, Buffer, Buffer.Length, PosX, PosY, Width, Height) != 0;
		}

		/// <summary>
		/// Insert an EMF or WMF format Metafile with a source viewport scaled into a destination viewport.
		/// </summary>
		/// <param name="FileName">the metafile filename</param>
		/// <param name="View">specifies the source viewport</param>
		/// <param name="PosX">horizontal placement of the destination viewport's lower left corner</param>
		/// <param name="PosY">vertical placement of the destination viewport's lower left corner</param>
		/// <param name="Width">horizontal size</param>
		/// <param name="Height">vertical size</param>
		/// <returns>TRUE on success</returns>
		public bool InsertMetafileExt(string FileName, ref TRectL View,
			double PosX, double PosY, double Width, double Height)
		{
			if (Environment.Is64BitProcess)
			{
				return pdfInsertMetafileExtx64(m_Instance, FileName, ref View, PosX, PosY, Width, Height) != 0;
			}
			return pdfInsertMetafileExtx86(m_Instance, FileName, ref View, PosX, PosY, Width, Height) != 0;
		}

		/// <summary>
		/// Insert an EMF or WMF format Metafile from a buffer holding the file image scaled to a viewport.
		/// </summary>
		/// <param name="Buffer">buffer holding the file image</param>
		/// <param name="View">the source viewport</param>
		/// <param name="PosX">horizontal placement of the destination viewport's lower left corner</param>
		/// <param name="PosY">vertical placement of the destination viewport's lower left corner</param>
		/// <param name="Width">horizontal size</param>
		/// <param name="Height">vertical size</param>
		/// <returns>TRUE on success</returns>
		public bool InsertMetafileExtEx(byte[] Buffer, ref TRectL View, double PosX, double PosY, double Width, double Height)
		{
			if (Environment.Is64BitProcess)
			{
				// View is passed by ref and forwarded as is. The whole Buffer array is sent with
				// its length.
				return pdfInsertMetafileExtExx64(m_Instance, Buffer, Buffer.Length, ref View, PosX, PosY, Width, Height) != 0;
			}
			return pdfInsertMetafileExtExx86(m_Instance, Buffer, Buffer.Length, ref View, PosX, PosY, Width, Height) != 0;
		}

		/// <summary>
		/// Insert an EMF Metafile from a metafile handle.
		/// </summary>
		/// <param name="hEnhMetafile">the EMF handle</param>
		/// <param name="PosX">horizontal placement of lower left corner</param>
		/// <param name="PosY">vertical placement of lower left corner</param>
		/// <param name="Width">horizontal size</param>
		/// <param name="Height">vertical size</param>
		/// <returns>TRUE on success</returns>
		public bool InsertMetafileFromHandle(IntPtr hEnhMetafile,
			double PosX, double PosY, double Width, double Height)
		{
			if (Environment.Is64BitProcess)
			{
				return pdfInsertMetafileFromHandlex64(m_Instance, hEnhMetafile, PosX, PosY, Width, Height) != 0;
			}
			return pdfInsertMetafileFromHandlex86(m_Instance, hEnhMetafile, PosX, PosY, Width, Height) != 0;
		}

		/// <summary>
		/// Insert an EMF Metafile from a metafile handle with a source viewport scaled into a destination viewport.
		/// </summary>
		/// <param name="hEnhMetafile">the EMF handle</param>
		/// <param name="View">specifies the source viewport</param>
		/// <param name="PosX">horizontal placement of the destination viewport's lower left corner</param>
		/// <param name="PosY">vertical placement of the destination viewport's lower left corner</param>
		/// <param name="Width">horizontal size</param>
		/// <param name="Height">vertical size</param>
		/// <returns>TRUE on success</returns>
		public bool InsertMetafileFromHandleEx(IntPtr hEnhMetafile, ref TRectL View,
			double PosX, double PosY, double Width, double Height)
		{
			if (Environment.Is64BitProcess)
			{
				return pdfInsertMetafileFromHandleExx64(m_Instance, hEnhMetafile, ref View, PosX, PosY, Width, Height) != 0;
			}
			return pdfInsertMetafileFromHandleExx86(m_Instance, hEnhMetafile, ref View, PosX, PosY, Width, Height) != 0;
		}

		/// <summary>
		/// Insert a raw image from a buffer onto the active page.
		/// </summary>
		/// <param name="Buffer">the raw image data</param>
		/// <param name="BitsPerPixel">bits per pixel</param>
		/// <param name="ColorCount">number of colors</param>
		/// <param name="ImgWidth">image width in pixels</param>
		/// <param name="ImgHeight">image height in pixels</param>
		/// <param name="PosX">horizontal placement of lower left corner of the image</param>
		/// <param name="PosY">vertical placement of lower left corner of the image</param>
		/// <param name="ScaleWidth">horizontal size, or 0 for original size</param>
		/// <param name="ScaleHeight">vertical size, or 0 for original size</param>
		public int InsertRawImage(byte[] Buffer, int BitsPerPixel, int ColorCount, int ImgWidth, int ImgHeight,
			double PosX, double PosY, double ScaleWidth, double ScaleHeight)
		{
			if (Environment.Is64BitProcess)
			{
				// The managed array is marshalled for the duration of the call. Its size is not
				// sent separately, so it must hold at least the bytes implied by ImgWidth,
				// ImgHeight and BitsPerPixel.
				return pdfInsertRawImagex64(m_Instance, Buffer, BitsPerPixel, ColorCount, ImgWidth, ImgHeight, PosX, PosY, ScaleWidth, ScaleHeight);
			}
			return pdfInsertRawImagex86(m_Instance, Buffer, BitsPerPixel, ColorCount, ImgWidth, ImgHeight, PosX, PosY, ScaleWidth, ScaleHeight);
		}

		/// <summary>
		/// In this overload the caller owns the memory at Buffer. It must stay valid and unmoved
		/// until the call returns, because nothing here pins or copies it.
		/// </summary>
		public int InsertRawImage(IntPtr Buffer, int BitsPerPixel, int ColorCount, int ImgWidth, int ImgHeight,
			double PosX, double PosY, double ScaleWidth, double ScaleHeight)
		{
			if (Environment.Is64BitProcess)
			{
				return pdfInsertRawImagex64(m_Instance, Buffer, BitsPerPixel, ColorCount, ImgWidth, ImgHeight, PosX, PosY, ScaleWidth, ScaleHeight);
			}
			return pdfInsertRawImagex86(m_Instance, Buffer, BitsPerPixel, ColorCount, ImgWidth, ImgHeight, PosX, PosY, ScaleWidth, ScaleHeight);
		}

		/// <summary>
		/// Extended version of InsertRawImage taking a raw image description.
		/// </summary>
		/// <param name="PosX">horizontal placement of lower left corner of the image</param>
		/// <param name="PosY">vertical placement of lower left corner of the image</param>
		/// <param name="ScaleWidth">horizontal size, or 0 for original size</param>
		/// <param name="ScaleHeight">vertical size, or 0 for original size</param>
		/// <param name="Image">specifies the raw image parameters; its StructSize is set before the call</param>
		public int InsertRawImageEx(double PosX, double PosY, double ScaleWidth, double ScaleHeight,
			TPDFRawImage Image)
		{
			// StructSize is overwritten on every call, so any value set by the caller is ignored.
			// It is set before the bitness branch so both native entry points receive the same
			// size.
			Image.StructSize = Marshal.SizeOf<TPDFRawImage>(Image);
			if (Environment.Is64BitProcess)
			{
				return pdfInsertRawImageExx64(m_Instance, PosX, PosY, ScaleWidth, ScaleHeight, ref Image);
			}
			return pdfInsertRawImageExx86(m_Instance, PosX, PosY, ScaleWidth, ScaleHeight, ref Image);
		}

		/// <summary>
		/// Determines whether a text is bidirectional.
		/// </summary>
		/// <param name="AText">the input string</param>
		public int IsBidiText(string AText)
		{
			if (Environment.Is64BitProcess)
			{
				return pdfIsBidiTextx64(m_Instance, AText);
			}
			return pdfIsBidiTextx86(m_Instance, AText);
		}

		/// <summary>
		/// Checks whether the current page contains colors.
		/// </summary>
		/// <param name="GrayIsColor">treat gray as color</param>
		public bool IsColorPage(bool GrayIsColor)
		{
			if (Environment.Is64BitProcess)
			{
				// GrayIsColor is sent as 1 or 0.
				return pdfIsColorPagex64(m_Instance, Convert.ToInt32(GrayIsColor)) != 0;
			}
			return pdfIsColorPagex86(m_Instance, Convert.ToInt32(GrayIsColor)) != 0;
		}

		/// <summary>
		/// Checks whether the current page is empty.
		/// </summary>
		public bool IsEmptyPage()
		{
			if (Environment.Is64BitProcess)
			{
				return pdfIsEmptyPagex64(m_Instance) != 0;
			}
			return pdfIsEmptyPagex86(m_Instance) != 0;
		}

		/// <summary>
		/// Attach a line annotation to the active page's annotation list
		/// </summary>
		/// <param name="x1">start point</param>
		/// <param name="y1">start point</param>
		/// <param name="x2">end point</param>
		/// <param name="y2">end point</param>
		/// <param name="LineWidth">line width</param>
		/// <param name="Start">the start style</param>
		/// <param name="End">the end style</param>
		/// <param name="FillColor">the fill color</param>
		/// <param name="StrokeColor">the stroke color</param>
		/// <param name="CS">the color space of the colors</param>
		/// <param name="Author">the author string or null</param>
		/// <param name="Subject">the subject string or null</param>
		/// <param name="Content">the content string or null</param>
		/// <returns>the annotation's index or a negative number in case of an error</returns>
		public int LineAnnotA(double x1, double y1, double x2, double y2, double LineWidth, TLineEndStyle Start,
			TLineEndStyle End, uint FillColor,
			uint StrokeColor, TPDFColorSpace CS,
			string Author, string Subject, string Content)
		{
			if (Environment.Is64BitProcess)
			{
				// Author, Subject and Content may be null and are forwarded as is. The annotation
				// index or a negative error comes back untouched.
				return pdfLineAnnotAx64(m_Instance, x1, y1, x2, y2, LineWidth, Start, End, FillColor, StrokeColor, CS, Author, Subject, Content);
			}
			return pdfLineAnnotAx86(m_Instance, x1, y1, x2, y2, LineWidth, Start, End, FillColor, StrokeColor, CS, Author, Subject, Content);
		}

		/// <inheritdoc cref="LineAnnotA(double, double, double, double, double, TLineEndStyle, TLineEndStyle, uint, uint, TPDFColorSpace, string, string, string)"/>
		public int LineAnnotW(double x1, double y1, double x2, double y2, double LineWidth, TLineEndStyle Start,
			TLineEndStyle End, uint FillColor,
			uint StrokeColor, TPDFColorSpace CS,
			string Author, string Subject, string Content)
		{
			if (Environment.Is64BitProcess)
			{
				// This is the wide-string variant of LineAnnotA and returns the same index or a
				// negative error.
				return pdfLineAnnotWx64(m_Instance, x1, y1, x2, y2, LineWidth, Start, End, FillColor, StrokeColor, CS, Author, Subject, Content);
			}
			return pdfLineAnnotWx86(m_Instance, x1, y1, x2, y2, LineWidth, Start, End, FillColor, StrokeColor, CS, Author, Subject, Content);
		}

		/// <summary>
		/// Check the error code whether it refers to a password related issue.
		/// </summary>
		public bool IsWrongPwd(int ErrCode)
		{
			// The error code is negated before the range test because failures come back as
			// negative numbers. Only the four values from 1073742002 to 1073742005 after negation
			// count. For example, ErrCode -1073742003 gives code 1073742003 and returns true. A
			// positive ErrCode becomes negative and returns false. int.MinValue negates to itself
			// in unchecked arithmetic, so it stays negative and also returns false.
			int code = -ErrCode;
			// Both bounds are inclusive, so exactly four error codes are treated as password
			// related.
			return code >= 1073742002 && code <= 1073742005;
		}

		/// <summary>
		/// Add a line segment from the current point to the point specified.
		/// </summary>
		public bool LineTo(double PosX, double PosY)
		{
			if (Environment.Is64BitProcess)
			{
				return pdfLineTox64(m_Instance, PosX, PosY) != 0;
			}
			return pdfLineTox86(m_Instance, PosX, PosY) != 0;
		}

		/// <summary>
		/// Load the named CMap.
		/// </summary>
		public int LoadCMap(string CMapName, bool Embed)
		{
			if (Environment.Is64BitProcess)
			{
				// Embed is sent as 1 or 0, and the native int result is returned unchanged.
				return pdfLoadCMapx64(m_Instance, CMapName, Convert.ToInt32(Embed));
			}
			return pdfLoadCMapx86(m_Instance, CMapName, Convert.ToInt32(Embed));
		}

		/// <summary>
		/// Import all fields contained in a FDF file into the current PDF document.
		/// </summary>
		/// <param name="IPDF">not used, the current instance is used</param>
		/// <param name="FileName">the FDF file name</param>
		/// <param name="Password">a password for a password protected file</param>
		/// <param name="Flags">import flags</param>
		/// <returns>TRUE on success</returns>
		public bool LoadFDFDataA(IntPtr IPDF, string FileName, string Password, int Flags)
		{
			if (Environment.Is64BitProcess)
			{
				// This passes m_Instance instead of IPDF, so the FDF data goes into the document
				// held by this object.
				return pdfLoadFDFDataAx64(m_Instance, FileName, Password, Flags) != 0;
			}
			return pdfLoadFDFDataAx86(m_Instance, FileName, Password, Flags) != 0;
		}

		/// <inheritdoc cref="LoadFDFDataA(IntPtr, string, string, int)"/>
		public bool LoadFDFDataW(IntPtr IPDF, string FileName, string Password, int Flags)
		{
			if (Environment.Is64BitProcess)
			{
				return pdfLoadFDFDataWx64(m_Instance, FileName, Password, Flags) != 0;
			}
			return pdfLoadFDFDataWx86(m_Instance, FileName, Password, Flags) != 0;
		}

		/// <summary>
		/// Import form data from a buffer holding the file image.
		/// </summary>
		public bool LoadFDFDataEx(IntPtr IPDF, byte[] Buffer, string Password, int Flags)
		{
			if (Environment.Is64BitProcess)
			{
				// The IPDF argument is not forwarded, and the call always runs on this object's
				// own instance. A null Buffer throws on Buffer.Length.
				return pdfLoadFDFDataExx64(m_Instance, Buffer, Buffer.Length, Password, Flags) != 0;
			}
			return pdfLoadFDFDataExx86(m_Instance, Buffer, Buffer.Length, Password, Flags) != 0;
		}

		/// <summary>
		/// Load a font from a font buffer.
		/// </summary>
		/// <param name="Buffer">the font buffer</param>
		/// <param name="Style">required font style</param>
		/// <param name="Size">the size of the font</param>
		/// <param name="Embed">with TRUE the font will be embedded</param>
		/// <param name="CP">the encoding to use for single byte text output</param>
		/// <returns>the font's index or a negative number if an error occurred</returns>
		public int LoadFont(byte[] Buffer, TFStyle Style, double Size, bool Embed, TCodepage CP)
		{
			if (Environment.Is64BitProcess)
			{
				// The font data length is taken from the array, and Embed is sent as 1 or 0.
				return pdfLoadFontx64(m_Instance, Buffer, Buffer.Length, Style, Size, Convert.ToInt32(Embed), CP);
			}
			return pdfLoadFontx86(m_Instance, Buffer, Buffer.Length, Style, Size, Convert.ToInt32(Embed), CP);
		}

		/// <summary>
		/// Load a font from a font file.
		/// </summary>
		/// <param name="FontFile">the font file name</param>
		/// <param name="Index">the index of the font in a font collection</param>
		/// <param name="Style">required font style</param>
		/// <param name="Size">the size of the font</param>
		/// <param name="Embed">with TRUE the font will be embedded</param>
		/// <param name="CP">the encoding to use for single byte text output</param>
		/// <returns>the font's index or a negative number if an error occurred</returns>
		public int LoadFontEx(string FontFile, int Index, TFStyle Style, double Size, bool Embed, TCodepage CP)
		{
			if (Environment.Is64BitProcess)
			{
				return pdfLoadFontExx64(m_Instance, FontFile, Index, Style, Size, Convert.ToInt32(Embed), CP);
			}
			return pdfLoadFontExx86(m_Instance, FontFile, Index, Style, Size, Convert.ToInt32(Embed), CP);
		}

		/// <summary>
		/// Lock the requested Layer.
		/// </summary>
		public bool LockLayer(int Layer)
		{
			if (Environment.Is64BitProcess)
			{
				return pdfLockLayerx64(m_Instance, Layer) != 0;
			}
			return pdfLockLayerx86(m_Instance, Layer) != 0;
		}

		/// <summary>
		/// Copy memory from a pointer into a new managed byte buffer; Dest becomes null when Len is not positive.
		/// </summary>
		public void MemCopy(IntPtr Source, ref byte[] Dest, int Len)
		{
			// Any Len of zero or less yields a null Dest instead of an empty array. Callers must
			// therefore test for null, not for Length == 0. Source is not read at all in that
			// case.
			if (Len <= 0)
			{
				Dest = null;
				return;
			}
			// A fresh array of exactly Len bytes is allocated on each call, and whatever array
			// Dest held before is replaced, not reused. For example, Len 16 gives a 16-byte array
			// filled from the first 16 bytes at Source.
			Dest = new byte[Len];
			// Source must point to at least Len readable bytes. Marshal.Copy does not know the
			// real size of the native block.
			Marshal.Copy(Source, Dest, 0, Len);
		}

		/// <summary>
		/// Move a page to a new position.
		/// </summary>
		/// <param name="Source">the source page</param>
		/// <param name="Dest">the destination page</param>
		/// <returns>TRUE on success</returns>
		public bool MovePage(int Source, int Dest)
		{
			if (Environment.Is64BitProcess)
			{
				// A nonzero native result becomes true. Source and Dest are passed through without
				// range checks.
				return pdfMovePagex64(m_Instance, Source, Dest) != 0;
			}
			return pdfMovePagex86(m_Instance, Source, Dest) != 0;
		}

		/// <summary>
		/// Begin a new sub path by setting the current point to the point specified.
		/// </summary>
		/// <returns>TRUE on success</returns>
		public bool MoveTo(double PosX, double PosY)
		{
			if (Environment.Is64BitProcess)
			{
				return pdfMoveTox64(m_Instance, PosX, PosY) != 0;
			}
			return pdfMoveTox86(m_Instance, PosX, PosY) != 0;
		}

		/// <summary>
		/// Multiply the matrix M1 by M2 and return the result in NewMatrix.
		/// </summary>
		public int MultiplyMatrix(ref TCTM M1, ref TCTM M2, ref TCTM NewMatrix)
		{
			if (Environment.Is64BitProcess)
			{
				// Like InitExtGState, this takes no instance handle. The result goes into
				// NewMatrix through the ref, and the raw int status is returned unchanged instead
				// of being converted to bool.
				return pdfMultiplyMatrixx64(ref M1, ref M2, ref NewMatrix);
			}
			return pdfMultiplyMatrixx86(ref M1, ref M2, ref NewMatrix);
		}

		/// <summary>
		/// Open an existing PDF document from a buffer for import.
		/// </summary>
		/// <param name="Buffer">a buffer holding the PDF file image</param>
		/// <param name="PwdType">the type of the password</param>
		/// <param name="Password">the password for the used <paramref name="PwdType"/></param>
		/// <returns>a positive value on success or a negative error code</returns>
		public int OpenImportBuffer(byte[] Buffer, TPwdType PwdType, string Password)
		{
			if (Environment.Is64BitProcess)
			{
				// A null Buffer throws here. The result is the native status code, with a negative
				// value meaning failure, and it can be checked with IsWrongPwd.
				return pdfOpenImportBufferx64(m_Instance, Buffer, Buffer.Length, PwdType, Password);
			}
			return pdfOpenImportBufferx86(m_Instance, Buffer, Buffer.Length, PwdType, Password);
		}

		/// <summary>
		/// Open an existing PDF document for import.
		/// </summary>
		/// <param name="FileName">the file name</param>
		/// <param name="PwdType">the type of the password</param>
		/// <param name="Password">the password for the used PwdType</param>
		/// <returns>a positive value on success or a negative error code</returns>
		public int OpenImportFileA(string FileName, TPwdType PwdType, string Password)
		{
			if (Environment.Is64BitProcess)
			{
				// The status is returned without conversion so callers can pass negative codes to
				// IsWrongPwd.
				return pdfOpenImportFileAx64(m_Instance, FileName, PwdType, Password);
			}
			return pdfOpenImportFileAx86(m_Instance, FileName, PwdType, Password);
		}

		/// <inheritdoc cref="OpenImportFileA(string, TPwdType, string)"/>
		public int OpenImportFileW(string FileName, TPwdType PwdType, string Password)
		{
			if (Environment.Is64BitProcess)
			{
				// This is the wide-string variant, and its status code is returned unchanged.
				return pdfOpenImportFileWx64(m_Instance, FileName, PwdType, Password);
			}
			return pdfOpenImportFileWx86(m_Instance, FileName, PwdType, Password);
		}

		/// <summary>
		/// Create a new PDF output document.
		/// </summary>
		/// <param name="OutPDF">the PDF name</param>
		/// <returns>TRUE if successful and FALSE if an error occurred</returns>
		public bool OpenOutputFile(string OutPDF)
		{
			if (Environment.Is64BitProcess)
			{
				return pdfOpenOutputFilex64(m_Instance, OutPDF) != 0;
			}
			return pdfOpenOutputFilex86(m_Instance, OutPDF) != 0;
		}

		/// <summary>
		/// Create a structure element for Tagged PDF.
		/// </summary>
		/// <param name="Tag">the element's tag</param>
		/// <param name="Lang">language string or null</param>
		/// <param name="AltText">alternative text string</param>
		/// <param name="Expansion">expanded text string or null</param>
		/// <returns>TRUE on success</returns>
		public bool OpenTagA(TPDFBaseTag Tag, string Lang, string AltText, string Expansion)
		{
			if (Environment.Is64BitProcess)
			{
				return pdfOpenTagAx64(m_Instance, Tag, Lang, AltText, Expansion) != 0;
			}
			return pdfOpenTagAx86(m_Instance, Tag, Lang, AltText, Expansion) != 0;
		}

		/// <inheritdoc cref="OpenTagA(TPDFBaseTag, string, string, string)"/>
		public bool OpenTagW(TPDFBaseTag Tag, string Lang, string AltText, string Expansion)
		{
			if (Environment.Is64BitProcess)
			{
				return pdfOpenTagWx64(m_Instance, Tag, Lang, AltText, Expansion) != 0;
			}
			return pdfOpenTagWx86(m_Instance, Tag, Lang, AltText, Expansion) != 0;
		}

		/// <summary>
		/// Optimize the PDF document.
		/// </summary>
		/// <param name="Flags">a combination of options</param>
		/// <param name="Parms">parameters depending on the flags</param>
		/// <returns>TRUE on success</returns>
		public bool Optimize(uint Flags, IntPtr Parms)
		{
			if (Environment.Is64BitProcess)
			{
				// Parms is a raw pointer whose expected contents depend on Flags. It must stay
				// valid until the call returns.
				return pdfOptimizex64(m_Instance, Flags, Parms) != 0;
			}
			return pdfOptimizex86(m_Instance, Flags, Parms) != 0;
		}

		/// <summary>
		/// Add a link to a page to the active page.
		/// </summary>
		/// <param name="PosX">the horizontal placement of the lower left corner of the hotspot</param>
		/// <param name="PosY">the vertical placement of the lower left corner of the hotspot</param>
		/// <param name="Width">the width of the hotspot</param>
		/// <param name="Height">the height of the hotspot</param>
		/// <param name="DestPage">the destination page</param>
		public int PageLink(double PosX, double PosY, double Width, double Height, int DestPage)
		{
			if (Environment.Is64BitProcess)
			{
				return pdfPageLinkx64(m_Instance, PosX, PosY, Width, Height, DestPage);
			}
			return pdfPageLinkx86(m_Instance, PosX, PosY, Width, Height, DestPage);
		}

		/// <summary>
		/// Add a link to a named destination to the active page.
		/// </summary>
		/// <param name="PosX">the horizontal placement of the lower left corner of the hotspot</param>
		/// <param name="PosY">the vertical placement of the lower left corner of the hotspot</param>
		/// <param name="Width">the width of the hotspot</param>
		/// <param name="Height">the height of the hotspot</param>
		/// <param name="NamedDest">the index of the named destination</param>
		public int PageLink2(double PosX, double PosY, double Width, double Height, int NamedDest)
		{
			if (Environment.Is64BitProcess)
			{
				return pdfPageLink2x64(m_Instance, PosX, PosY, Width, Height, NamedDest);
			}
			return pdfPageLink2x86(m_Instance, PosX, PosY, Width, Height, NamedDest);
		}

		/// <summary>
		/// Add a link to a named destination, given by name, to the active page.
		/// </summary>
		/// <param name="PosX">the horizontal placement of the lower left corner of the hotspot</param>
		/// <param name="PosY">the vertical placement of the lower left corner of the hotspot</param>
		/// <param name="Width">the width of the hotspot</param>
		/// <param name="Height">the height of the hotspot</param>
		/// <param name="NamedDest">the name of the destination</param>
		public int PageLink3A(double PosX, double PosY, double Width, double Height, string NamedDest)
		{
			if (Environment.Is64BitProcess)
			{
				return pdfPageLink3Ax64(m_Instance, PosX, PosY, Width, Height, NamedDest);
			}
			return pdfPageLink3Ax86(m_Instance, PosX, PosY, Width, Height, NamedDest);
		}

		/// <inheritdoc cref="PageLink3A(double, double, double, double, string)"/>
		public int PageLink3W(double PosX, double PosY, double Width, double Height, string NamedDest)
		{
			if (Environment.Is64BitProcess)
			{
				return pdfPageLink3Wx64(m_Instance, PosX, PosY, Width, Height, NamedDest);
			}
			return pdfPageLink3Wx86(m_Instance, PosX, PosY, Width, Height, NamedDest);
		}

		/// <summary>
		/// The values a, b, c and d are forwarded unchanged together with DestType and DestPage.
		/// </summary>
		public int PageLinkEx(double PosX, double PosY, double Width, double Height,
			TDestType DestType, int DestPage, double a, double b, double c, double d)
		{
			if (Environment.Is64BitProcess)
			{
				// The int result is passed back without conversion.
				return pdfPageLinkExx64(m_Instance, PosX, PosY, Width, Height, DestType, DestPage, a, b, c, d);
			}
			return pdfPageLinkExx86(m_Instance, PosX, PosY, Width, Height, DestType, DestPage, a, b, c, d);
		}

		/// <summary>
		/// Parse a PDF content stream using a stream parse interface.
		/// </summary>
		/// <param name="Data">the data pointer</param>
		/// <param name="Stack">the stream parse interface</param>
		/// <param name="Flags">the parse flags</param>
		public bool ParseContent(IntPtr Data, ref TPDFParseInterface Stack, TParseFlags Flags)
		{
			if (Environment.Is64BitProcess)
			{
				// Stack is passed by ref so the native parser uses the caller's interface
				// structure for the duration of the call.
				return pdfParseContentx64(m_Instance, Data, ref Stack, Flags) != 0;
			}
			return pdfParseContentx86(m_Instance, Data, ref Stack, Flags) != 0;
		}

		/// <summary>
		/// Place an image object identified by its handle with optional scaling.
		/// </summary>
		/// <param name="ImgHandle">the handle of the image to place</param>
		/// <param name="PosX">horizontal placement of lower left corner of the image</param>
		/// <param name="PosY">vertical placement of lower left corner of the image</param>
		/// <param name="ScaleWidth">horizontal size, or 0 for original size</param>
		/// <param name="ScaleHeight">vertical size, or 0 for original size</param>
		public bool PlaceImage(int ImgHandle, double PosX, double PosY, double ScaleWidth, double ScaleHeight)
		{
			if (Environment.Is64BitProcess)
			{
				return pdfPlaceImagex64(m_Instance, ImgHandle, PosX, PosY, ScaleWidth, ScaleHeight) != 0;
			}
			return pdfPlaceImagex86(m_Instance, ImgHandle, PosX, PosY, ScaleWidth, ScaleHeight) != 0;
		}

		/// <summary>
		/// Place a validation status icon onto the active page.
		/// </summary>
		/// <param name="SigField">the index of a signature field</param>
		/// <param name="PosX">horizontal placement of lower left corner of the validation icon</param>
		/// <param name="PosY">vertical placement of lower left corner of the validation icon</param>
		/// <param name="Width">horizontal size</param>
		/// <param name="Height">vertical size</param>
		/// <returns>TRUE on success</returns>
		public bool PlaceSigFieldValidateIcon(int SigField, double PosX, double PosY, double Width, double Height)
		{
			if (Environment.Is64BitProcess)
			{
				return pdfPlaceSigFieldValidateIconx64(m_Instance, SigField, PosX, PosY, Width, Height) != 0;
			}
			return pdfPlaceSigFieldValidateIconx86(m_Instance, SigField, PosX, PosY, Width, Height) != 0;
		}

		/// <summary>
		/// This places the template TmplHandle at PosX and PosY with the given size. The nonzero
		/// native result becomes true.
		/// </summary>
		public bool PlaceTemplate(int TmplHandle, double PosX, double PosY, double ScaleWidth, double ScaleHeight)
		{
			if (Environment.Is64BitProcess)
			{
				// The native status is nonzero on success.
				return pdfPlaceTemplatex64(m_Instance, TmplHandle, PosX, PosY, ScaleWidth, ScaleHeight) != 0;
			}
			return pdfPlaceTemplatex86(m_Instance, TmplHandle, PosX, PosY, ScaleWidth, ScaleHeight) != 0;
		}

		/// <summary>
		/// Extended version of PlaceTemplate.
		/// </summary>
		/// <param name="TmplHandle">the index of the template</param>
		/// <param name="PosX">horizontal placement of lower left corner</param>
		/// <param name="PosY">vertical placement of lower left corner</param>
		/// <param name="ScaleWidth">horizontal size, or 0 for original size</param>
		/// <param name="ScaleHeight">vertical size, or 0 for original size</param>
		public bool PlaceTemplateEx(int TmplHandle, double PosX, double PosY, double ScaleWidth, double ScaleHeight)
		{
			if (Environment.Is64BitProcess)
			{
				return pdfPlaceTemplateExx64(m_Instance, TmplHandle, PosX, PosY, ScaleWidth, ScaleHeight) != 0;
			}
			return pdfPlaceTemplateExx86(m_Instance, TmplHandle, PosX, PosY, ScaleWidth, ScaleHeight) != 0;
		}

		/// <summary>
		/// Place a template using the current matrix.
		/// </summary>
		/// <param name="TmplHandle">the index of the template</param>
		public bool PlaceTemplByMatrix(int TmplHandle)
		{
			if (Environment.Is64BitProcess)
			{
				return pdfPlaceTemplByMatrixx64(m_Instance, TmplHandle) != 0;
			}
			return pdfPlaceTemplByMatrixx86(m_Instance, TmplHandle) != 0;
		}

		/// <summary>
		/// Attach a polygon annotation to the active page's annotation list
		/// </summary>
		/// <param name="Vertices">the vertices</param>
		/// <param name="LineWidth">line width</param>
		/// <param name="FillColor">the fill color</param>
		/// <param name="StrokeColor">the stroke color</param>
		/// <param name="CS">the color space of the colors</param>
		/// <param name="Author">the author string or null</param>
		/// <param name="Subject">the subject string or null</param>
		/// <param name="Content">the content string or null</param>
		public int PolygonAnnotA(TFltPoint[] Vertices,
			double LineWidth,
			uint FillColor,
			uint StrokeColor, TPDFColorSpace CS,
			string Author, string Subject, string Content)
		{
			if (Environment.Is64BitProcess)
			{
				// Vertices.Length is sent as the point count, so the whole array is used. A null
				// array throws before the native call.
				return pdfPolygonAnnotAx64(m_Instance, Vertices, Vertices.Length, LineWidth, FillColor, StrokeColor, CS, Author, Subject, Content);
			}
			return pdfPolygonAnnotAx86(m_Instance, Vertices, Vertices.Length, LineWidth, FillColor, StrokeColor, CS, Author, Subject, Content);
		}

		/// <inheritdoc cref="PolygonAnnotA(TFltPoint[], double, uint, uint, TPDFColorSpace, string, string, string)"/>
		public int PolygonAnnotW(TFltPoint[] Vertices,
			double LineWidth,
			uint FillColor,
			uint StrokeColor, TPDFColorSpace CS,
			string Author, string Subject, string Content)
		{
			if (Environment.Is64BitProcess)
			{
				// This uses the same count rule as PolygonAnnotA. Only the string encoding of
				// Author, Subject and Content differs from the A variant.
				return pdfPolygonAnnotWx64(m_Instance, Vertices, Vertices.Length, LineWidth, FillColor, StrokeColor, CS, Author, Subject, Content);
			}
			return pdfPolygonAnnotWx86(m_Instance, Vertices, Vertices.Length, LineWidth, FillColor, StrokeColor, CS, Author, Subject, Content);
		}

		/// <summary>
		/// Attach a polyline annotation to the active page's annotation list
		/// </summary>
		/// <param name="Vertices">the vertices</param>
		/// <param name="LineWidth">the line width</param>
		/// <param name="Start">start style</param>
		/// <param name="End">end style</param>
		/// <param name="FillColor">the fill color</param>
		/// <param name="StrokeColor">the stroke color</param>
		/// <param name="CS">the color space of the colors</param>
		/// <param name="Author">the author string or null</param>
		/// <param name="Subject">the subject string or null</param>
		/// <param name="Content">the content string or null</param>
		/// <returns>the annotation's index or a negative number in case of an error</returns>
		public int PolyLineAnnotA(TFltPoint[] Vertices,
			double LineWidth, TLineEndStyle Start, TLineEndStyle End,
			uint FillColor,
			uint StrokeColor, TPDFColorSpace CS,
			string Author, string Subject, string Content
			)
		{
			if (Environment.Is64BitProcess)
			{
				// The vertex count always comes from the array length, so a partially filled array
				// would send its unused trailing points too.
				return pdfPolyLineAnnotAx64(m_Instance, Vertices, Vertices.Length, LineWidth, Start, End, FillColor, StrokeColor, CS, Author, Subject, Content);
			}
			return pdfPolyLineAnnotAx86(m_Instance, Vertices, Vertices.Length, LineWidth, Start, End, FillColor, StrokeColor, CS, Author, Subject, Content);
		}
		/// <summary>
		/// This is the wide-string variant of PolyLineAnnotA with the same arguments and return
		/// value.
		/// </summary>
		public int PolyLineAnnotW(TFltPoint[] Vertices,
			double LineWidth, TLineEndStyle Start, TLineEndStyle End,
			uint FillColor,
			uint StrokeColor, TPDFColorSpace CS,
			string Author, string Subject, string Content)
		{
			if (Environment.Is64BitProcess)
			{
				// Vertices.Length is the point count, as in the A variant.
				return pdfPolyLineAnnotWx64(m_Instance, Vertices, Vertices.Length, LineWidth, Start, End, FillColor, StrokeColor, CS, Author, Subject, Content);
			}
			return pdfPolyLineAnnotWx86(m_Instance, Vertices, Vertices.Length, LineWidth, Start, End, FillColor, StrokeColor, CS, Author, Subject, Content);
		}

		/// <summary>
		/// Read width, height and bits per pixel of an image file.
		/// </summary>
		/// <param name="FileName">the input file name</param>
		/// <param name="Index">the index of the image in the file</param>
		/// <param name="Width">receives the width</param>
		/// <param name="Height">receives the height</param>
		/// <param name="BitsPerPixel">receives the bits per pixel</param>
		/// <param name="UseZip">receives the compression hint</param>
		/// <returns>TRUE on success</returns>
		public bool ReadImageFormat2(string FileName, int Index, ref int Width, ref int Height,
			ref int BitsPerPixel, ref int UseZip)
		{
			if (Environment.Is64BitProcess)
			{
				// Width, Height, BitsPerPixel and UseZip are written by the native call through
				// the refs. Their previous values are only inputs if the native side reads them.
				return pdfReadImageFormat2x64(m_Instance, FileName, Index, ref Width, ref Height, ref BitsPerPixel, ref UseZip) != 0;
			}
			return pdfReadImageFormat2x86(m_Instance, FileName, Index, ref Width, ref Height, ref BitsPerPixel, ref UseZip) != 0;
		}

		/// <summary>
		/// Read width, height and bits per pixel of a bitmap handle.
		/// </summary>
		public bool ReadImageFormatEx(IntPtr hBitmap, ref int Width, ref int Height, ref int BitsPerPixel, ref int UseZip)
		{
			if (Environment.Is64BitProcess)
			{
				// The results come back through the refs. The return value only reports success,
				// so callers should check it before trusting those values.
				return pdfReadImageFormatExx64(m_Instance, hBitmap, ref Width, ref Height, ref BitsPerPixel, ref UseZip) != 0;
			}
			return pdfReadImageFormatExx86(m_Instance, hBitmap, ref Width, ref Height, ref BitsPerPixel, ref UseZip) != 0;
		}

		/// <summary>
		/// Read width, height and bits per pixel of an image held in a buffer.
		/// </summary>
		/// <param name="Buffer">a buffer holding the file image</param>
		/// <param name="Index">the index of the image in the file</param>
		/// <param name="Width">receives the width</param>
		/// <param name="Height">receives the height</param>
		/// <param name="BitsPerPixel">receives the bits per pixel</param>
		/// <param name="UseZip">receives the compression hint</param>
		/// <returns>TRUE on success</returns>
		public bool ReadImageFormatFromBuffer(byte[] Buffer, int Index, ref int Width, ref int Height, ref int BitsPerPixel, ref int UseZip)
		{
			if (Environment.Is64BitProcess)
			{
				// The whole array length is sent, and a null Buffer throws before the call.
				return pdfReadImageFormatFromBufferx64(m_Instance, Buffer, Buffer.Length, Index, ref Width, ref Height, ref BitsPerPixel, ref UseZip) != 0;
			}
			return pdfReadImageFormatFromBufferx86(m_Instance, Buffer, Buffer.Length, Index, ref Width, ref Height, ref BitsPerPixel, ref UseZip) != 0;
		}

		/// <summary>
		/// Read horizontal and vertical resolution of an image file
		/// </summary>
		public bool ReadImageResolution(string FileName, int Index, ref int ResX, ref int ResY)
		{
			if (Environment.Is64BitProcess)
			{
				return pdfReadImageResolutionx64(m_Instance, FileName, Index, ref ResX, ref ResY) != 0;
			}
			return pdfReadImageResolutionx86(m_Instance, FileName, Index, ref ResX, ref ResY) != 0;
		}

		/// <summary>
		/// Read horizontal and vertical resolution of an image held in a buffer
		/// </summary>
		public bool ReadImageResolutionEx(byte[] Buffer, int Index, ref int ResX, ref int ResY)
		{
			if (Environment.Is64BitProcess)
			{
				// ResX and ResY receive the resolution through the refs. A null Buffer throws on
				// Buffer.Length.
				return pdfReadImageResolutionExx64(m_Instance, Buffer, Buffer.Length, Index, ref ResX, ref ResY) != 0;
			}
			return pdfReadImageResolutionExx86(m_Instance, Buffer, Buffer.Length, Index, ref ResX, ref ResY) != 0;
		}

		/// <summary>
		/// Append a rectangle to the current path.
		/// </summary>
		/// <param name="PosX">the lower left corner's x coordinate</param>
		/// <param name="PosY">the lower left corner's y coordinate</param>
		/// <param name="Width">the rectangle's width</param>
		/// <param name="Height">the rectangle's height</param>
		/// <param name="FillMode">the path fill mode</param>
		/// <returns>TRUE on success</returns>
		public bool Rectangle(double PosX, double PosY, double Width, double Height, TPathFillMode FillMode)
		{
			if (Environment.Is64BitProcess)
			{
				return pdfRectanglex64(m_Instance, PosX, PosY, Width, Height, FillMode) != 0;
			}
			return pdfRectanglex86(m_Instance, PosX, PosY, Width, Height, FillMode) != 0;
		}

		/// <summary>
		/// Redraw a raster in a given DC.
		/// </summary>
		/// <param name="RasPtr">the raster pointer</param>
		/// <param name="DC">the device context</param>
		/// <param name="DestX">x coordinate in the DC</param>
		/// <param name="DestY">y coordinate in the DC</param>
		public void Redraw(IntPtr RasPtr, IntPtr DC, int DestX, int DestY)
		{
			if (Environment.Is64BitProcess)
			{
				// This native call has no result, so nothing is passed back to the caller. RasPtr
				// and DC are handed over unchanged, and no instance handle is involved.
				rasRedrawx64(RasPtr, DC, DestX, DestY);
				// Without this return the code would fall through to the 32-bit call as well.
				return;
			}
			rasRedrawx86(RasPtr, DC, DestX, DestY);
		}

		/// <summary>
		/// Decrypt and reencrypt an existing encrypted PDF file.
		/// </summary>
		/// <param name="FileName">the file to be reencrypted</param>
		/// <param name="PwdType">the type of the password</param>
		/// <param name="InPwd">the password for the used PwdType</param>
		/// <param name="NewOpenPwd">the new open password</param>
		/// <param name="NewOwnerPwd">the new owner password</param>
		/// <param name="NewKeyLen">the new key length</param>
		/// <param name="Restrict">a combination of restriction flags</param>
		public int ReEncryptPDFA(string FileName, TPwdType PwdType,
			string InPwd, string NewOpenPwd, string NewOwnerPwd, TKeyLen NewKeyLen, TRestrictions Restrict)
		{
			if (Environment.Is64BitProcess)
			{
				// The raw int result is returned, so callers interpret the native status
				// themselves.
				return pdfReEncryptPDFAx64(m_Instance, FileName, PwdType, InPwd, NewOpenPwd, NewOwnerPwd, NewKeyLen, Restrict);
			}
			return pdfReEncryptPDFAx86(m_Instance, FileName, PwdType, InPwd, NewOpenPwd, NewOwnerPwd, NewKeyLen, Restrict);
		}

		/// <inheritdoc cref="ReEncryptPDFA(string, TPwdType, string, string, string, TKeyLen, TRestrictions)"/>
		public int ReEncryptPDFW(string FileName, TPwdType PwdType,
			string InPwd, string NewOpenPwd, string NewOwnerPwd, TKeyLen NewKeyLen, TRestrictions Restrict)
		{
			if (Environment.Is64BitProcess)
			{
				// This is the wide-string variant of ReEncryptPDFA with the same status result.
				return pdfReEncryptPDFWx64(m_Instance, FileName, PwdType, InPwd, NewOpenPwd, NewOwnerPwd, NewKeyLen, Restrict);
			}
			return pdfReEncryptPDFWx86(m_Instance, FileName, PwdType, InPwd, NewOpenPwd, NewOwnerPwd, NewKeyLen, Restrict);
		}

		/// <summary>
		/// Rename a spot color.
		/// </summary>
		public int RenameSpotColor(IntPtr IPDF, string Colorant, string NewName)
		{
			if (Environment.Is64BitProcess)
			{
				// m_Instance is used, not the IPDF argument.
				return pdfRenameSpotColorx64(m_Instance, Colorant, NewName);
			}
			return pdfRenameSpotColorx86(m_Instance, Colorant, NewName);
		}

		/// <summary>
		/// Render a page to a raster.
		/// </summary>
		/// <param name="PagePtr">the page pointer</param>
		/// <param name="RasPtr">the raster pointer</param>
		/// <param name="Img">the image descriptor</param>
		public bool RenderPage(IntPtr PagePtr, IntPtr RasPtr, ref TPDFRasterImage Img)
		{
			if (Environment.Is64BitProcess)
			{
				// Img is passed by ref, so changes made by the native side are visible to the
				// caller.
				return pdfRenderPagex64(m_Instance, PagePtr, RasPtr, ref Img) != 0;
			}
			return pdfRenderPagex86(m_Instance, PagePtr, RasPtr, ref Img) != 0;
		}

		/// <summary>
		/// Render a page to a raster and a device context.
		/// </summary>
		public bool RenderPageEx(IntPtr DC, ref int DestX, ref int DestY, IntPtr PagePtr, IntPtr RasPtr,
			ref TPDFRasterImage Img)
		{
			if (Environment.Is64BitProcess)
			{
				// DestX and DestY are passed by ref, so the native call can update the caller's
				// position values.
				return pdfRenderPageExx64(m_Instance, DC, ref DestX, ref DestY, PagePtr, RasPtr, ref Img) != 0;
			}
			return pdfRenderPageExx86(m_Instance, DC, ref DestX, ref DestY, PagePtr, RasPtr, ref Img) != 0;
		}

		/// <summary>
		/// Render a page to an image file.
		/// </summary>
		public bool RenderPageToImage(int PageNum, string OutFile,
			int Resolution, int Width, int Height, TRasterFlags Flags,
			TPDFPixFormat PixFmt, TCompressionFilter Filter, TImageFormat Format)
		{
			if (Environment.Is64BitProcess)
			{
				// All raster options are forwarded unchanged, and a nonzero native result becomes
				// true.
				return pdfRenderPageToImagex64(m_Instance, PageNum, OutFile, Resolution, Width, Height, Flags, PixFmt, Filter, Format) != 0;
			}
			return pdfRenderPageToImagex86(m_Instance, PageNum, OutFile, Resolution, Width, Height, Flags, PixFmt, Filter, Format) != 0;
		}
	}
}
