/*
 * Holds process-wide static state and helpers for a mail preview UI: a shared selected folder ID,
 * display settings, a shared resource fetcher and exception logger, and a cached byte array for a
 * placeholder image shown when no preview exists. The placeholder bytes come from converting an
 * embedded resource image through imageToByteArray, which re-encodes an image in its own known
 * format or else in a caller-chosen one. Exceptions there and in the bitness check are logged
 * through the shared logger instead of thrown, so callers get null or false.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using ResourceManager = System.Resources.ResourceManager;
using System.IO;
using Microsoft.Win32;
using System.Drawing;
using System.Drawing.Imaging;
using TORTEZA.Logger;

namespace SelriVel.UI.MailPreview
{
    public static class CommanMessageClasss
    {
        /// <summary>
        /// Starts as null until some caller assigns it; every reader in the process sees the same
        /// value.
        /// </summary>
        public static string SelectedFolderID = null;
    }

    internal static class MessageClass
    {
        internal static bool UseTag = true;
       
        internal static string CompanyName = "PrinoVex";
        internal static string AppName = "Mail Preview";
      
        internal static bool obj_isCopyDone = true;
        internal static string CLASS_NAME = "MessageClass";
       
        /// <summary>
        /// Built once at type initialization from the executing assembly's directory, so an
        /// assembly in C:\App gives C:\App\Images\NoPreviewAvailable.gif.
        /// </summary>
        internal static string str_Image_NoPreviewAvailableFilePath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\Images\\" + "NoPreviewAvailable.gif";
        
        internal static byte[] NoPreviewAvailableBytes
        {
            get
            {
                // Lazy cache: the first read converts the resource, later reads return the stored
                // array; if conversion returned null, the next read tries again.
                if (NoPreviewAvailableArr == null)
                {
                    // Png is only the fallback, used when the resource's own format matches none
                    // of the checked ones.
                    NoPreviewAvailableArr = imageToByteArray(Properties.Resources.no_preview_available, ImageFormat.Png);
                }
                return NoPreviewAvailableArr;
            }
        }
        static byte[] NoPreviewAvailableArr = null;

        public static ResourceFetcher m_resourceFetcher = new ResourceFetcher();

        public static ExceptionLogger m_objLogFile = new ExceptionLogger("");

        #region imageToByteArray

        /// <summary>
        /// Returns null for a null image or when saving throws, after logging; an in-memory bitmap,
        /// whose RawFormat is MemoryBmp, falls through to DefaultFormat.
        /// </summary>
        static byte [] imageToByteArray(Image imageIn, ImageFormat DefaultFormat)
        {
            try
            {
                if (imageIn != null)
                {
                    using (MemoryStream ms = new MemoryStream())
                    {
                        if (imageIn.RawFormat.Equals(ImageFormat.Png))
                        {
                            imageIn.Save(ms, imageIn.RawFormat);
                        }
                        else if (imageIn.RawFormat.Equals(ImageFormat.Bmp))
                        {
                            imageIn.Save(ms, ImageFormat.Bmp);
                        }
                        else if (imageIn.RawFormat.Equals(ImageFormat.Emf))
                        {
                            imageIn.Save(ms, ImageFormat.Emf);
                        }
                        else if (imageIn.RawFormat.Equals(ImageFormat.Exif))
                        {
                            imageIn.Save(ms, ImageFormat.Exif);
                        }
                        else if (imageIn.RawFormat.Equals(ImageFormat.Gif))
                        {
                            imageIn.Save(ms, ImageFormat.Gif);
                        }
                        else if (imageIn.RawFormat.Equals(ImageFormat.Icon))
                        {
                            imageIn.Save(ms, ImageFormat.Icon);
                        }
                        else if (imageIn.RawFormat.Equals(ImageFormat.Jpeg))
                        {
                            imageIn.Save(ms, ImageFormat.Jpeg);
                        }
                        else if (imageIn.RawFormat.Equals(ImageFormat.Png))
                        {
                            imageIn.Save(ms, ImageFormat.Png);
                        }
                        else if (imageIn.RawFormat.Equals(ImageFormat.Tiff))
                        {
                            imageIn.Save(ms, ImageFormat.Tiff);
                        }
                        else
                        {
                            imageIn.Save(ms, DefaultFormat);
                        }
                        // ToArray copies the bytes out before the using block disposes the stream.
                        return ms.ToArray();
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                MessageClass.m_objLogFile.LogError(MessageClass.CLASS_NAME, "imageToByteArray", ex);
            }
            return null;
        }
        #endregion

        #region Is64BitMachine
        /// <summary>
        /// Reports the current process's bitness, not the machine's: IntPtr.Size is 4 in a 32-bit
        /// process, so a 32-bit process on a 64-bit system returns false.
        /// </summary>
        internal static bool is64BitBuild()
        {
            bool result = false;

            try
            {
                if (IntPtr.Size == 4)
                    result = false;
                else
                    result = true;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(MessageClass.CLASS_NAME, "is64BitMachine", ex);
            }

            return result;
        }
        #endregion       
    }
}
