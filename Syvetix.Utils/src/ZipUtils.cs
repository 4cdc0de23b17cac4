/*
 * Packs and unpacks in-memory zip archives with DotNetZip. Both the byte-array and path overloads
 * of ZipFile hand a stream to the stream overload, which writes a one-entry archive. UnzipFile
 * returns the first entry's bytes, and UnzipFiles maps each entry name to its bytes.
 */
using System.Collections.Generic;
using System.IO;
using Ionic.Zip;

namespace Syvetix.Utils
{
public static class ZipUtils
  {
    public static byte[] ZipFile(byte[] unzippedFile, string fileNameInArchive)
    {
      return ZipFile(new MemoryStream(unzippedFile), fileNameInArchive);
    }

    public static byte[] ZipFile(string unzippedFilePath, string fileNameInArchive = null)
    {
      // The entry is read during Save, so this file stream must stay open until the stream
      // overload returns.
      using (var unzippedStream = new FileStream(unzippedFilePath, FileMode.Open))
        return ZipFile(unzippedStream, fileNameInArchive ?? Path.GetFileName(unzippedFilePath));
    }

    public static byte[] ZipFile(Stream unzippedStream, string fileNameInArchive)
    {
      using (var outMemoryStream = new MemoryStream())
      using (var zipFile = new Ionic.Zip.ZipFile())
      {
        zipFile.AddEntry(fileNameInArchive, unzippedStream);
        zipFile.Save(outMemoryStream);
        return outMemoryStream.ToArray();
      }
    }

    public static byte[] UnzipFile(byte[] zippedFile)
    {
      using (var outMemoryStream = new MemoryStream())
      using (var zipFile = Ionic.Zip.ZipFile.Read(new MemoryStream(zippedFile)))
      {
        // Only the first entry is extracted, and any others are ignored.
        zipFile[0].Extract(outMemoryStream);
        return outMemoryStream.ToArray();
      }
    }

    public static Dictionary<string, byte[]> UnzipFiles(byte[] zippedFile)
    {
      var result = new Dictionary<string, byte[]>();

      using (var zipFile = Ionic.Zip.ZipFile.Read(new MemoryStream(zippedFile)))
        foreach (var entry in zipFile)
          using (var ms = new MemoryStream())
          {
            entry.Extract(ms);
            // Dictionary.Add throws on a duplicate key, so two entries with the same FileName make
            // the method fail.
            result.Add(entry.FileName, ms.ToArray());
          }

      return result;
    }
  }
}
