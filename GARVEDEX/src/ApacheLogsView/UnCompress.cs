/*
 * Decompresses a gzip or zip log file into a plain output file with SharpZipLib. IsCompressed
 * turns the extension into a code (0 plain, 1 gzip, 2 zip) that tells a caller whether to use
 * UnGZip or UnZip. Both open the source for reading, create or overwrite the destination, and copy
 * the decompressed bytes through a BUFFER_SIZE buffer. Both return true on success and false on
 * any exception rather than throwing.
 */
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.IO;
using ICSharpCode.SharpZipLib.GZip;

namespace ApacheLogsView
{
    public class UnCompress
    {
        private const int BUFFER_SIZE = 10240;

        public static byte IsCompressed(string filename)
        {
            // Only the last extension counts and case is ignored, so access.log.GZ gives 1, and a
            // name with no extension gives an empty string and so 0.
            string filenameEXT = Path.GetExtension(filename).ToLowerInvariant();
            switch (filenameEXT)
            {
                case ".gz":
                    return 1;

                case ".zip":
                    return 2;
            }
            return 0;
        }

        public static bool UnZip(string SrcFile, string DstFile)
        {
            try
            {
                using FileStream fileStreamIn = new FileStream(SrcFile, FileMode.Open, FileAccess.Read);
                ZipInputStream zipInStream = new ZipInputStream(fileStreamIn);

                // GetNextEntry moves to the archive's first entry; Read then returns that entry's
                // bytes and stops at its end, so only that one entry reaches DstFile.
                ZipEntry entry = zipInStream.GetNextEntry();


                using FileStream fileStreamOut =
                    new FileStream(DstFile, FileMode.Create, FileAccess.Write);

                int size;

                byte[] buffer = new byte[BUFFER_SIZE];
                {
                    do
                    {
                        size = zipInStream.Read(buffer, 0, BUFFER_SIZE);
                        if (size > 0)
                            fileStreamOut.Write(buffer, 0, size);

                    } while (size > 0);

                }


              
                zipInStream.Close();
                   zipInStream.Dispose();
                fileStreamOut.Close();
                fileStreamOut.Dispose();
                fileStreamIn.Close();


                fileStreamIn.Dispose();

                // Any exception reports false; the using declarations close the streams opened before
                // the failure, and DstFile may be left partly written.
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        public static bool UnGZip(string SrcFile, string DstFile)
        {
            // FileShare.Read lets other readers open the source meanwhile, while FileShare.None
            // keeps anyone else from opening the output until it is closed.
            try
            {

                using FileStream fileStreamIn = new FileStream(SrcFile, FileMode.Open, FileAccess.Read, FileShare.Read, BUFFER_SIZE);
                using FileStream fileStreamOut =
                    new FileStream(DstFile, FileMode.Create, FileAccess.Write, FileShare.None, BUFFER_SIZE);

                GZipInputStream zipInStream = new GZipInputStream(fileStreamIn);
                // With IsStreamOwner false, closing the gzip stream leaves fileStreamIn open; the
                // using declaration disposes it instead.
                zipInStream.IsStreamOwner = false;


                int size=1;

                byte[] buffer = new byte[BUFFER_SIZE];
                while (size > 0)
                {
                  

                    size = zipInStream.Read(buffer, 0, BUFFER_SIZE);
                    // The last pass reads 0 bytes and writes nothing, so writing before the size
                    // test is harmless.
                    fileStreamOut.Write(buffer, 0, size);

                } 



                zipInStream.Close();
                zipInStream.Dispose();


                fileStreamOut.Flush();
                fileStreamOut.Close();
                fileStreamOut.Dispose();
                fileStreamIn.Close();


                fileStreamIn.Dispose();

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
    }
}
