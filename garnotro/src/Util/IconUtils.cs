/*
 * Fetches file-type icons from the Windows shell's system image lists and converts them to managed
 * images; it also supplies a cached stock folder icon and the shell's type description for a file
 * name. A request runs from a public size method into getIconImage. That method asks SHGetFileInfo
 * for the path's system icon index, asks SHGetImageList for the image list of the chosen size, and
 * pulls an HICON out through the COM IImageList interface. It then clones the icon into a managed
 * one and destroys the native handle. IsReal256Icon lets callers test whether a jumbo result fills
 * its 256x256 frame. The struct, enum and interface declarations mirror native layouts, so their
 * field and method order must stay as it is.
 */
using garnotro.Data;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.AccessControl;

namespace garnotro
{
    namespace Util
    {
        class IconUtils
        {
            /// <summary>
            /// Parsed into a Guid that tells SHGetImageList which interface to return through its
            /// ppv argument.
            /// </summary>
            private const string IID_IImageList = @"46EB5926-582E-4017-9FDF-E8998DAA0950";
            private const string IID_IImageList2 = @"192B9D83-50FC-457B-90A0-2B82A8B5DAE1";

            #region Public API
            /// <summary>
            /// The int passed on is the SHIL image list index.
            /// </summary>
            public static Image Get256Icon(string filePath)
            {
                return getIconImage(filePath, Shell32.SHIL_JUMBO);
            }

            public static Image Get48Icon(string filePath)
            {
                return getIconImage(filePath, Shell32.SHIL_EXTRALARGE);
            }

            public static Image Get32Icon(string filePath)
            {
                return getIconImage(filePath, Shell32.SHIL_LARGE);
            }

            public static Image Get16Icon(string filePath)
            {
                return getIconImage(filePath, Shell32.SHIL_SMALL);
            }

            /// <summary>
            /// Returns false unless the image is exactly 256x256. It then samples the alpha of 36
            /// pixels on a 32-pixel grid from 64 to 224 on each axis, and returns true at the first
            /// one that is not fully transparent. An image whose content lies only inside the
            /// top-left 64x64 area leaves every sampled pixel at alpha 0, so it gives false.
            /// </summary>
            public static bool IsReal256Icon(Image iconImage)
            {
                if ((iconImage.Width != 256) || (iconImage.Height != 256))
                    return false;

                var nonTransValue = 0;

                // Copying into a Bitmap gives GetPixel access whatever the Image subtype is, and
                // the using block releases the copy before the method returns.
                using (Bitmap img = new Bitmap(iconImage))
                {
                    int modVal = 32;
                    for (var x = 64; x < 255; x += modVal)
                    {
                        for (var y = 64; y < 255; y += modVal)
                        {
                            var pixelA = img.GetPixel(x, y).A;
                            if (pixelA != nonTransValue)
                                return true;
                        }
                    }
                }

                return false;
            }
            #endregion

            /// <summary>
            /// Icon.FromHandle does not take ownership of the handle, so the clone and its bitmap
            /// are made first and only then is the native icon destroyed; destroying it earlier
            /// would leave nothing valid to copy. The returned Bitmap is independent of the handle
            /// and belongs to the caller.
            /// </summary>
            private static Image getIconImage(string filePath, int iconType)
            {
                var iconHandle = GetIcon(GetIconIndex(filePath), iconType);
                Image image = null;
                using (var icon = (Icon)Icon.FromHandle(iconHandle).Clone())
                {
                    image = icon.ToBitmap();
                }
                Shell32.DestroyIcon(iconHandle);
                return image;
            }

            /// <summary>
            /// Mirrors the native SHFILEINFO. Under the default character set, both this struct and
            /// the SHGetFileInfo import use the ANSI form, which holds a 260-character display name
            /// and an 80-character type name.
            /// </summary>
            [StructLayout(LayoutKind.Sequential)]
            public struct SHFILEINFO
            {

                public const int NAMESIZE = 80;

                public IntPtr hIcon;
                public int iIcon;
                public uint dwAttributes;

                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
                public string szDisplayName;

                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = NAMESIZE)]
                public string szTypeName;
            };
	
	        /// <summary>
	        /// Bit flags for SHGetFileInfo's uFlags. LargeIcon is zero, so it applies whenever
	        /// SmallIcon is absent. The calls in this class combine SysIconIndex or TypeName with
	        /// UseFileAttributes.
	        /// </summary>
	        [Flags]
	        enum SHGFI : uint {
		        Icon = 0x000000100,     // get icon
		        DisplayName = 0x000000200,     // get display name
		        TypeName = 0x000000400,     // get type name
		        Attributes = 0x000000800,     // get attributes
		        IconLocation = 0x000001000,     // get icon location
		        ExeType = 0x000002000,     // return exe type
		        SysIconIndex = 0x000004000,     // get system icon index
                LinkOverlay = 0x000008000,     // put a link overlay on icon
                Selected = 0x000010000,     // show icon in selected state
                Attr_Specified = 0x000020000,     // get only specified attributes
		        LargeIcon = 0x000000000,     // get large icon
		        SmallIcon = 0x000000001,     // get small icon
		        OpenIcon = 0x000000002,     // get open icon
		        ShellIconSize = 0x000000004,     // get shell size icon
		        PIDL = 0x000000008,     // pszPath is a pidl
		        UseFileAttributes = 0x000000010,     // use passed dwFileAttribute
		        AddOverlays = 0x000000020,     // Apply the appropriate overlays
		        OverlayIndex = 0x000000040,     // Get the index of the overlay
	        };
	
	        /// <summary>
	        /// Appears only in the GetDragImage signature, so its layout must match the native
	        /// point.
	        /// </summary>
	        [StructLayout(LayoutKind.Sequential)]
	        public struct POINT 
	        {
		          private int x;
		          private int y;
	        }

	        /// <summary>
	        /// Filled by IImageList.GetImageInfo; the fields keep native order so that the
	        /// marshaled layout matches.
	        /// </summary>
	        [StructLayout(LayoutKind.Sequential)]
	        public struct IMAGEINFO
	        {
		        public IntPtr hbmImage;
		        public IntPtr hbmMask; 
		        public int Unused1;
		        public int Unused2;
		        public RECT rcImage;
	        }

	        [StructLayout(LayoutKind.Sequential)]
	        public struct RECT
	        {
		        public int left;
		        public int top;
		        public int right;
		        public int bottom;
	        }

	        /// <summary>
	        /// Argument to IImageList.Draw; the fields keep native order so that the marshaled
	        /// layout matches.
	        /// </summary>
	        [StructLayout(LayoutKind.Sequential)]
	        public struct IMAGELISTDRAWPARAMS
	        {
		        public int cbSize;
		        public IntPtr himl;
		        public int i;
		        public IntPtr hdcDst;
		        public int x;
		        public int y;
		        public int cx;
		        public int cy;
		        public int xBitmap;      // x offset from the upperleft of bitmap
		        public int yBitmap;      // y offset from the upperleft of bitmap
		        public int rgbBk;
		        public int rgbFg;
		        public int fStyle;
		        public int dwRop;
		        public int fState;
		        public int Frame;
		        public int crEffect;
	        }

	        /// <summary>
	        /// COM dispatches by vtable slot, not by name, so these methods must stay in the native
	        /// declaration order; removing or reordering any entry would make GetIcon call a
	        /// different method. PreserveSig returns each HRESULT as an int instead of raising an
	        /// exception.
	        /// </summary>
	        [ComImport(), Guid(IID_IImageList), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	        public interface IImageList
	        {
		        [PreserveSig]
		        int Add(IntPtr hbmImage, IntPtr hbmMask, ref int pi);

		        [PreserveSig]
		        int ReplaceIcon(int i, IntPtr hicon, ref int pi);

		        [PreserveSig]
		        int SetOverlayImage(int iImage, int iOverlay);

		        [PreserveSig]
		        int Replace(int i, IntPtr hbmImage, IntPtr hbmMask);

		        [PreserveSig]
		        int AddMasked(IntPtr hbmImage, int crMask, ref int pi);

		        [PreserveSig]
		        int Draw(ref IMAGELISTDRAWPARAMS pimldp);

                [PreserveSig]
                int Remove(int i);

                [PreserveSig]
                int GetIcon(int i, int flags, ref IntPtr picon);

                [PreserveSig]
                int GetImageInfo(int i, ref IMAGEINFO pImageInfo);

                [PreserveSig]
                int Copy(int iDst, IImageList punkSrc, int iSrc, int uFlags);

                [PreserveSig]
                int Merge(int i1, IImageList punk2, int i2, int dx, int dy, ref Guid riid, ref IntPtr ppv);

                [PreserveSig]
                int Clone(ref Guid riid, ref IntPtr ppv);

                [PreserveSig]
                int GetImageRect(int i, ref RECT prc);

                [PreserveSig]
                int GetIconSize(ref int cx, ref int cy);

                [PreserveSig]
                int SetIconSize(int cx, int cy);

                [PreserveSig]
                int GetImageCount(ref int pi);

                [PreserveSig]
                int SetImageCount(int uNewCount);

                [PreserveSig]
                int SetBkColor(int clrBk, ref int pclr);

                [PreserveSig]
                int GetBkColor(ref int pclr);

                [PreserveSig]
                int BeginDrag(int iTrack, int dxHotspot, int dyHotspot);

                [PreserveSig]
                int EndDrag();

                [PreserveSig]
                int DragEnter(IntPtr hwndLock, int x, int y);

                [PreserveSig]
                int DragLeave(IntPtr hwndLock);

                [PreserveSig]
                int DragMove(int x, int y);

                [PreserveSig]
                int SetDragCursorImage(ref IImageList punk, int iDrag, int dxHotspot, int dyHotspot);

                [PreserveSig]
                int DragShowNolock(int fShow);

                [PreserveSig]
                int GetDragImage(ref POINT ppt, ref POINT pptHotspot, ref Guid riid, ref IntPtr ppv);

                [PreserveSig]
                int GetItemFlags(int i, ref int dwFlags);

                [PreserveSig]
                int GetOverlayImage(int iOverlay, ref int piIndex);
            };

	        /// <summary>
	        /// SHIL values are the iImageList argument to SHGetImageList, and SHIL_LAST marks the
	        /// highest one.
	        /// </summary>
	        public static class Shell32 {
        	
		        public const int SHIL_LARGE		  = 0;   // 32x32 icons only   
		        public const int SHIL_SMALL		  = 1;   // 16x16 icons only
		        public const int SHIL_EXTRALARGE  = 2;   // 48x48 icons only
		        public const int SHIL_SYSSMALL	  = 3;   // the size user has specified for small icon (between 12x12 and 32x32) valid for apps that are manifested to support Common Controls V6, user can set size using via registry key (HKCU\Control Panel\Desktop\WindowMetrics\Shell Small Icon Size)
		        public const int SHIL_JUMBO       = 4;   // 256x256 icons only
		        public const int SHIL_LAST        = SHIL_JUMBO;        


		        /// <summary>
		        /// Combined as the flags argument of IImageList.GetIcon inside GetIcon.
		        /// </summary>
		        public const int ILD_TRANSPARENT   = 0x00000001;
		        public const int ILD_IMAGE         = 0x00000020;
		
		        /// <summary>
		        /// Bound by export ordinal instead of by name; ppv receives the image list as the
		        /// interface named by riid.
		        /// </summary>
		        [DllImport("shell32.dll", EntryPoint = "#727")]
		        public extern static int SHGetImageList(
			          int iImageList,					// SHIL_LARGE, SHIL_SMALL, SHIL_EXTRALARGE a.s.o.
			          ref Guid riid,					// Interface ID IID_IImageList or instance ID IID_IImageList2
			          ref IImageList ppv					// System image list control object output
		        );
		
		        [DllImport("user32.dll", SetLastError = true)]
		        public static extern int DestroyIcon(IntPtr hIcon);

		        // Gets the ID list (IDL) associated with an object.
		        [DllImport("shell32.dll")]
		        public static extern UInt32 SHGetIDListFromObject([MarshalAs(UnmanagedType.IUnknown)] object iUnknown, out IntPtr ppidl);

		        /// <summary>
		        /// Returns zero on failure, which GetShellFileType checks. With UseFileAttributes
		        /// in uFlags, the shell works from the name and dwFileAttributes without opening
		        /// the file.
		        /// </summary>
		        [DllImport("Shell32.dll")]
		        public static extern IntPtr SHGetFileInfo(string pszPath,
			        uint dwFileAttributes,
			        ref SHFILEINFO psfi,
			        uint cbFileInfo,
			        uint uFlags);
	        }

	        /// <summary>
	        /// Creates the stock folder icon on first use and keeps it in folderIcon. Both
	        /// properties read and fill the same field with the large size, so they return the same
	        /// shared Icon, which callers should not dispose.
	        /// </summary>
	        public static class DefaultIcons
	        {
		        private static System.Drawing.Icon folderIcon;

		        public static System.Drawing.Icon FolderLarge
		        {
			        get
			        {
				        // "folder" item type, large shell 32x32 icon
				        return folderIcon ?? (folderIcon = GetStockIcon(DefaultIcons.SHSIID_FOLDER, SHGSI_LARGEICON));
			        }
		        }

		        public static System.Drawing.Icon FolderExtraLarge
		        {
			        get
			        {
				        return folderIcon ?? (folderIcon = GetStockIcon(DefaultIcons.SHSIID_FOLDER, SHGSI_LARGEICON));
			        }
		        }
		
		        /// <summary>
		        /// Fills the SHSTOCKICONINFO passed by reference; cbSize must already be set for
		        /// the call to accept the struct.
		        /// </summary>
		        [DllImport("shell32.dll", EntryPoint = "SHGetStockIconInfo")]
		        public static extern int SHGetStockIconInfo(uint siid, uint uFlags, ref SHSTOCKICONINFO psii);

		        [DllImport("user32.dll", EntryPoint = "DestroyIcon")]
		        public static extern bool DestroyIcon(IntPtr handle);
				
		        private const uint SHSIID_FOLDER = 0x3;
		        private const uint SHGSI_ICON = 0x100;
		        private const uint SHGSI_LARGEICON = 0x0;
		        private const uint SHGSI_SMALLICON = 0x1;
		
		
		        /// <summary>
		        /// Returns a stock icon.
		        /// </summary>
		        private static System.Drawing.Icon GetStockIcon(uint type, uint size)
		        {
			        DefaultIcons.SHSTOCKICONINFO iconInfo = new DefaultIcons.SHSTOCKICONINFO();
			        // cbSize comes from the marshaled size before the call, and SHGSI_ICON asks
			        // for an HICON in hIcon. The icon is cloned so the native handle can be
			        // destroyed straight after, which leaves the returned Icon self-contained.
			        iconInfo.cbSize = (uint)Marshal.SizeOf(iconInfo);
			        SHGetStockIconInfo(type, SHGSI_ICON | size, ref iconInfo);
			        System.Drawing.Icon icon = (System.Drawing.Icon)System.Drawing.Icon.FromHandle(iconInfo.hIcon).Clone();
			        DestroyIcon(iconInfo.hIcon);
			        return icon;
		        }

                /// <summary>
                /// The Unicode character set makes szPath a fixed 260-character UTF-16 buffer,
                /// matching the wide-character struct that SHGetStockIconInfo expects.
                /// </summary>
                [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
                public struct SHSTOCKICONINFO
                {

                    /// <summary>
                    /// Structure size in bytes.
                    /// </summary>
                    public uint cbSize;

                    /// <summary>
                    /// Icon handle.
                    /// </summary>
                    public IntPtr hIcon;

                    /// <summary>
                    /// System icon index.
                    /// </summary>
                    public int iSysIconIndex;

                    /// <summary>
                    /// Image index in system image list.
                    /// </summary>
                    public int iIcon;

                    /// <summary>
                    /// Icon path.
                    /// </summary>
                    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
                    public string szPath;
                }
	        }

            /// <summary>
            /// Passes attributes 0 with UseFileAttributes, so the index comes from the path's name
            /// and extension and the file need not exist. SysIconIndex puts the system image list
            /// index in iIcon.
            /// </summary>
            private static int GetIconIndex(string pszFile) {
		        SHFILEINFO sfi = new SHFILEINFO();
		        Shell32.SHGetFileInfo(pszFile,
			        0,
			        ref sfi,
			        (uint) Marshal.SizeOf(sfi),
			        (uint) (SHGFI.SysIconIndex | SHGFI.UseFileAttributes));
		
		        return sfi.iIcon;
	        }

	        /// <summary>
	        /// Gets the system image list for the requested SHIL size and asks it for a new HICON
	        /// of entry iImage, drawn transparent. The caller owns the handle and must pass it to
	        /// DestroyIcon, as getIconImage does.
	        /// </summary>
	        private static IntPtr GetIcon(int iImage, int type) {
		        IImageList spiml = null;
		        Guid guil = new Guid(IID_IImageList);//dont' remove this line	
		        Shell32.SHGetImageList(type,
			        ref guil,
			        ref spiml);
		        IntPtr hIcon = IntPtr.Zero;
		        spiml.GetIcon( iImage, Shell32.ILD_TRANSPARENT | Shell32.ILD_IMAGE,  ref hIcon);
		
		        return hIcon;
	        }

            private static IntPtr GetJumboIcon(int iImage)
            {
                IImageList spiml = null;
                Guid guil = new Guid(IID_IImageList2); //dont' remove this line	
                Shell32.SHGetImageList(Shell32.SHIL_JUMBO,
                    ref guil,
                    ref spiml);
                IntPtr hIcon = IntPtr.Zero;
                spiml.GetIcon(iImage, Shell32.ILD_TRANSPARENT | Shell32.ILD_IMAGE, ref hIcon);

                return hIcon;
            }

            /// <summary>
            /// Asks the shell for the type description registered for the name's extension, again
            /// without opening the file, and returns an empty string when SHGetFileInfo reports
            /// failure.
            /// </summary>
            public static string GetShellFileType(string fileName)
            {
                SHFILEINFO shinfo = new SHFILEINFO();
                var res = IconUtils.Shell32.SHGetFileInfo(fileName, 0x00000800, ref shinfo, (uint)Marshal.SizeOf(shinfo), (uint)(SHGFI.TypeName | SHGFI.UseFileAttributes));
                if (res == IntPtr.Zero)
                {
                    return "";
                }
                return shinfo.szTypeName;
            }

        }
    }
}
