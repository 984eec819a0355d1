/*
 * Static helpers for file handling: they create uniquely named working directories and files,
 * detect a text file's encoding from byte order marks, XML declarations or byte statistics, and
 * rewrite text as UTF-16 little-endian, optionally after normalising line breaks and control
 * characters. convertTextFileToFilteredUtf16 and its ForceUtf8 twin run
 * ReadTextWithUnknownEncoding, then filterText, then write the result. convertTextFileToSearchMl
 * wraps each line of a text file in a searchml XML document. The only shared state is a lock that
 * serializes getUniqueFileName within the process.
 */
using Multitrans.Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;

namespace BridaVel.Utilities.CSharp
{
    public class FileUtils
    {
        /// <summary>
        /// Shell folder id passed to SHGetSpecialFolderPath by getPublicDocsFolder.
        /// </summary>
        private const int CSIDL_COMMON_DOCUMENTS = 0x002e;
        /// <summary>
        /// Guards getUniqueFileName so two threads in this process cannot pick and claim the same
        /// name; nothing else takes this lock.
        /// </summary>
        private static object mFileUtilsLock = new object();

        /// <summary>
        /// P/Invoke into the Windows shell; it fills lpszPath with the folder path for nFolder and
        /// creates the folder only if fCreate is true.
        /// </summary>
        [DllImport("shell32.dll", EntryPoint = "SHGetSpecialFolderPath")]
        private static extern bool SHGetSpecialFolderPath(
            IntPtr hwndOwner,
            [Out] StringBuilder lpszPath,
            int nFolder,
            bool fCreate);

        /// <summary>
        /// Makes a new, empty, randomly named subdirectory under the shared conversions folder and
        /// returns its full path.
        /// </summary>
        public static string createConversionDirectory()
        {
            return createUniqueDirectory(getBridavelConversionFolder());
        }

        /// <summary>
        /// Returns the conversions folder under SetupUtil's all-users application data folder,
        /// creating it on first use so callers can write into it at once.
        /// </summary>
        public static string getBridavelConversionFolder()
        {
            var basedir = SetupUtil.getAllUsersAppDataBridavelFolder();
            string conversionfolder = Path.Combine(basedir, "conversions");
            if (!Directory.Exists(conversionfolder))
                Directory.CreateDirectory(conversionfolder);

            return conversionfolder;
        }

        /// <summary>
        /// Picks random names until one does not exist, then creates that directory. Replace runs
        /// on the whole combined path, so every '.' in it becomes '_'; a random name such as
        /// abcd1234.xyz ends up as abcd1234_xyz.
        /// </summary>
        public static string createUniqueDirectory(string basePath)
        {
            string convertPath = Path.Combine(basePath, Path.GetRandomFileName());
            convertPath = convertPath.Replace('.', '_');
            while (Directory.Exists(convertPath))
            {
                convertPath = Path.Combine(basePath, Path.GetRandomFileName());
                convertPath = convertPath.Replace('.', '_');
            }

            Directory.CreateDirectory(convertPath);

            return convertPath;
        }

        /// <summary>
        /// Reads a whole file into a buffer sized from the stream length. Read may return fewer
        /// bytes than asked, so the loop keeps reading at offset sum until it returns 0; the stream
        /// is closed in finally even when reading throws.
        /// </summary>
        public static byte[] readFile(string filePath)
        {
            byte[] buffer;
            FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);

            try
            {
                int length = (int)fileStream.Length;  // get file length
                buffer = new byte[length];            // create buffer
                int count;                            // actual number of bytes read
                int sum = 0;                          // total number of bytes read
                while ((count = fileStream.Read(buffer, sum, length - sum)) > 0) sum += count;
            }
            finally
            {
                fileStream.Close();
            }

            return buffer;
        }

        /// <summary>
        /// Checks only for the two-byte FF FE mark, so it also returns true for files that start
        /// with FF FE 00 00; files shorter than two bytes return false.
        /// </summary>
        public static bool isFileUtf16(string filePath)
        {
            var isUnicode = false;
            var unicodeHeader = new byte[2];
            FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);

            try
            {
                if (fileStream.Length < 2) return false;

                int count;
                if ((count = fileStream.Read(unicodeHeader, 0, 2)) != 2) return false;

                if ((unicodeHeader[0] == 0xFF) && (unicodeHeader[1] == 0xFE))
                {
                    isUnicode = true;
                }
            }
            finally
            {
                fileStream.Close();
            }

            return isUnicode;
        }

        /// <summary>
        /// Kind of byte order mark reported by isFileUnicodeEncoded; UTF16_WITH_XML_HEADER_MISMATCH
        /// marks an FF FE file whose XML declaration names utf-8.
        /// </summary>
        public enum UnicodeEncodingType
        {
            NOT_UNICODE,            //0
            UTF8,                   //1
            UTF16,                  //2
            UTF16_BIG,              //3
            UTF32,                  //4
            UTF32_BIG,              //5
            UTF16_WITH_XML_HEADER_MISMATCH  //6
        }

        /// <summary>
        /// Convenience overload that discards the detected type.
        /// </summary>
        public static bool isFileUnicodeEncoded(string filePath)
        {
            UnicodeEncodingType unicodeType;
            return isFileUnicodeEncoded(filePath, out unicodeType);
        }

        /// <summary>
        /// Reads up to the first 100 bytes and tests them for UTF-32, UTF-8 and UTF-16 byte order
        /// marks. A file with no mark still counts as Unicode when the lower-cased ASCII text of
        /// those bytes starts with &lt;?xml and contains encoding="utf; then true is returned while
        /// unicodeType stays NOT_UNICODE. The flags are set independently, so FF FE 00 00 sets both
        /// the UTF-32 and UTF-16 little-endian flags, and the if-chain after the stream is closed
        /// picks the first match in its order.
        /// </summary>
        public static bool isFileUnicodeEncoded(string filePath, out UnicodeEncodingType unicodeType)
        {
            bool bom_utf32be = false,
                bom_utf32le = false,
                bom_utf16be = false,
                bom_utf16le = false,
                bom_utf8 = false;

            unicodeType = UnicodeEncodingType.NOT_UNICODE;

            var isUnicode = false;
            var isHeaderEncodingMismatchInUTF16 = false;
            // Positions past the bytes read stay zero when the file holds fewer than 100 bytes;
            // the text checks below decode the whole buffer anyway.
            var unicodeHeader = new byte[100];
            FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);

            try
            {
                if (fileStream.Length < 2) return false;

                int count;
                if ((count = fileStream.Read(unicodeHeader, 0, 100)) < 2) return false;
                // Each mark test only looks at bytes actually read, as guarded by count.
                if (count >= 4)
                {
                    bom_utf32be = ((unicodeHeader[0] == 0x00) &&
                        (unicodeHeader[1] == 0x00) &&
                        (unicodeHeader[2] == 0xFE) &&
                        (unicodeHeader[3] == 0xFF));

                    bom_utf32le = ((unicodeHeader[0] == 0xFF) &&
                        (unicodeHeader[1] == 0xFE) &&
                        (unicodeHeader[2] == 0x00) &&
                        (unicodeHeader[3] == 0x00));
                }

                if (count >= 3)
                {
                    bom_utf8 = ((unicodeHeader[0] == 0xEF) &&
                        (unicodeHeader[1] == 0xBB) &&
                        (unicodeHeader[2] == 0xBF));
                }

                if (count >= 2)
                {
                    bom_utf16be = ((unicodeHeader[0] == 0xFE) &&
                        (unicodeHeader[1] == 0xFF));

                    bom_utf16le = ((unicodeHeader[0] == 0xFF) &&
                        (unicodeHeader[1] == 0xFE));
                }

                isUnicode = bom_utf32be || bom_utf32le || bom_utf16be || bom_utf16le || bom_utf8;

                if (!isUnicode)
                {
                    // ASCII decoding lets an unmarked file declare UTF-8 or UTF-16 in its XML
                    // prolog; ToLower makes the match case-insensitive.
                    var data = Encoding.ASCII.GetString(unicodeHeader).ToLower();
                    isUnicode = data.StartsWith("<?xml") && data.Contains("encoding=\"utf");
                }

                if (bom_utf16le)
                {
                    // For an FF FE file, decodes the header as UTF-16 to see whether its XML
                    // declaration still says utf-8.
                    var data = Encoding.Unicode.GetString(unicodeHeader).ToLower();
                    isHeaderEncodingMismatchInUTF16 = data.StartsWith("<?xml") && data.Contains("encoding=\"utf-8");
                }
            }
            finally
            {
                fileStream.Close();
            }

            // The mismatch case is checked first, and the four-byte UTF-32 marks come before the
            // two-byte UTF-16 ones, so longer marks take precedence.
            if (isHeaderEncodingMismatchInUTF16)
            {
                unicodeType = UnicodeEncodingType.UTF16_WITH_XML_HEADER_MISMATCH;
            }
            else if (bom_utf32be)
            {
                unicodeType = UnicodeEncodingType.UTF32_BIG;
            }
            else if (bom_utf32le)
            {
                unicodeType = UnicodeEncodingType.UTF32;
            }
            else if (bom_utf16be)
            {
                unicodeType = UnicodeEncodingType.UTF16_BIG;
            }
            else if (bom_utf16le)
            {
                unicodeType = UnicodeEncodingType.UTF16;
            }
            else if (bom_utf8)
            {
                unicodeType = UnicodeEncodingType.UTF8;
            }


            return isUnicode;
        }

        /// <summary>
        /// Writes sourcePath's text to targetPath as UTF-16 little-endian with a byte order mark.
        /// Files judged Unicode are read with File.ReadAllText, which follows the file's byte order
        /// mark and otherwise reads UTF-8; other files are read with the fixed code page 28591.
        /// </summary>
        public static void convertTextFileToUtf16(string sourcePath, string targetPath)
        {
            string data;
            if (isFileUnicodeEncoded(sourcePath))
            {
                data = File.ReadAllText(sourcePath);
                if (data.StartsWith("<?xml"))
                {
                    // header stops just before ?>. Example: <?xml version="1.0" encoding="utf-8"
                    // is 36 characters, 37 after utf-8 becomes utf-16, and data.Substring(36)
                    // appends ?> and the rest. The match is case-sensitive, so encoding="UTF-8" is
                    // left alone.
                    var index = data.IndexOf("?>");
                    var header = data.Substring(0,index);
                    var encodingTag = @"encoding=""utf-8""";
                    if (header.IndexOf(encodingTag) >= 0)
                    {
                        var length = header.Length;
                        header = header.Replace(encodingTag, @"encoding=""utf-16""");
                        data = header + data.Substring(length);
                    }
                }
            }
            else
            {
                var srcencoding = Encoding.GetEncoding(28591);
                data = File.ReadAllText(sourcePath, srcencoding);
            }

            File.WriteAllText(targetPath, data, Encoding.Unicode);
        }

        /// <summary>
        /// Detects the source encoding with ReadTextWithUnknownEncoding, normalises the text with
        /// filterText and writes it as UTF-16 little-endian with a byte order mark.
        /// </summary>
        public static void convertTextFileToFilteredUtf16(string sourcePath, string targetPath, string sourceEncoding)
        {
            string text = null;
            ReadTextWithUnknownEncoding(sourcePath, out text, false);

            text = filterText(text);
            
            File.WriteAllText(targetPath, text, Encoding.Unicode);
        }

        /// <summary>
        /// Same as convertTextFileToFilteredUtf16, except that an unmarked file whose scanned bytes
        /// are all below 0x80 is decoded as UTF-8 instead of going on to the UTF-16 and charset
        /// checks.
        /// </summary>
        public static void convertTextFileToFilteredUtf16ForceUtf8(string sourcePath, string targetPath, string sourceEncoding)
        {
            string text = null;
            ReadTextWithUnknownEncoding(sourcePath, out text, true);

            text = filterText(text);
            
            File.WriteAllText(targetPath, text, Encoding.Unicode);
        }


        /// <summary>
        /// Returns the detected encoding and sets text to the decoded file. Byte order marks are
        /// tested first, most specific first, so FF FE 00 00 is taken as UTF-32 before the FF FE
        /// UTF-16 test; the mark's bytes are skipped when decoding. Without a mark it guesses from
        /// the first 1000 bytes: well-formed UTF-8, then frequent zero bytes at even offsets
        /// (big-endian UTF-16) or odd offsets (little-endian), then a charset= or encoding= name in
        /// the bytes, and finally Encoding.Default.
        /// </summary>
        private static System.Text.Encoding ReadTextWithUnknownEncoding(string filename, out string text,
                                                                        bool forceUtf8 = false)
        {
            // Size of the sample window for the heuristics; it is cut to the file length for
            // shorter files.
            int maxCharsForEncodingDetection = 1000;

            byte[] fileBytes = System.IO.File.ReadAllBytes(filename);

            if (fileBytes.Length >= 4 && fileBytes[0] == 0x00 && fileBytes[1] == 0x00 && fileBytes[2] == 0xfe &&
                fileBytes[3] == 0xff) //UTF32 Big-Endian
            {
                text = System.Text.Encoding.GetEncoding("utf-32BE").GetString(fileBytes, 4, fileBytes.Length - 4);
                return System.Text.Encoding.GetEncoding("utf-32BE");
            }
            else if (fileBytes.Length >= 4 && fileBytes[0] == 0xff && fileBytes[1] == 0xfe && fileBytes[2] == 0x00 &&
                     fileBytes[3] == 0x00) //UTF32 Little-Endian
            {
                text = System.Text.Encoding.UTF32.GetString(fileBytes, 4, fileBytes.Length - 4);
                return System.Text.Encoding.UTF32;
            }
            else if (fileBytes.Length >= 2 && fileBytes[0] == 0xfe && fileBytes[1] == 0xff) //UTF16 Big-Endian
            {
                text = System.Text.Encoding.BigEndianUnicode.GetString(fileBytes, 2, fileBytes.Length - 2);
                return System.Text.Encoding.BigEndianUnicode;
            }
            else if (fileBytes.Length >= 2 && fileBytes[0] == 0xff && fileBytes[1] == 0xfe) //UTF16 Little-Endian
            {
                text = System.Text.Encoding.Unicode.GetString(fileBytes, 2, fileBytes.Length - 2);
                return System.Text.Encoding.Unicode;
            }
            else if (fileBytes.Length >= 3 && fileBytes[0] == 0xef && fileBytes[1] == 0xbb && fileBytes[2] == 0xbf)
                //UTF8
            {
                text = System.Text.Encoding.UTF8.GetString(fileBytes, 3, fileBytes.Length - 3);
                return System.Text.Encoding.UTF8;
            }
            else if (fileBytes.Length >= 3 && fileBytes[0] == 0x2b && fileBytes[1] == 0x2f && fileBytes[2] == 0x76) //UTF7
            {
                text = System.Text.Encoding.UTF7.GetString(fileBytes, 3, fileBytes.Length - 3);
                return System.Text.Encoding.UTF7;
            }
            else //If all else fails, try to auto-detect UTF8, BigEndian, ASCII or Default Encoding in that order
            {
                //********  If there is no BOM, the following is a crude method of trying to guess the encoding.
                //guess only from maxCharsForEncodingDetection
                if (maxCharsForEncodingDetection == 0 || maxCharsForEncodingDetection > fileBytes.Length)
                    maxCharsForEncodingDetection = fileBytes.Length;

                //First try UTF-8...maybe not in the wisest location in the algorithm, but deterministic.
                int fileByteCounter = 0;
                // codedAsUTF8 becomes true only after at least one valid multi-byte sequence;
                // hopefullyUTF8 turns false on the first byte that fits no UTF-8 pattern.
                bool codedAsUTF8 = false;
                bool hopefullyUTF8 = true;
                // Stops four bytes short of the window so the lookahead of up to three
                // continuation bytes stays inside the array; the bytes from that point on are not
                // checked. With a window of 4 or fewer bytes the loop never runs.
                while (fileByteCounter < maxCharsForEncodingDetection - 4)
                {
                    // C2–DF starts a two-byte sequence, E0–EF a three-byte one and F0–F4 a
                    // four-byte one, each followed by continuation bytes 80–BF; any other byte
                    // above 7F ends the scan.
                    if (fileBytes[fileByteCounter] <= 0x7F) fileByteCounter++;
                    else if (fileBytes[fileByteCounter] >= 0xC2 && fileBytes[fileByteCounter] <= 0xDF
                             && fileBytes[fileByteCounter + 1] >= 0x80 && fileBytes[fileByteCounter + 1] < 0xC0)
                    {
                        fileByteCounter += 2;
                        codedAsUTF8 = true;
                    }
                    else if (fileBytes[fileByteCounter] >= 0xE0 && fileBytes[fileByteCounter] <= 0xEF
                             && fileBytes[fileByteCounter + 1] >= 0x80 && fileBytes[fileByteCounter + 1] < 0xC0
                             && fileBytes[fileByteCounter + 2] >= 0x80 && fileBytes[fileByteCounter + 2] < 0xC0)
                    {
                        fileByteCounter += 3;
                        codedAsUTF8 = true;
                    }
                    else if (fileBytes[fileByteCounter] >= 0xF0 && fileBytes[fileByteCounter] <= 0xF4
                             && fileBytes[fileByteCounter + 1] >= 0x80 && fileBytes[fileByteCounter + 1] < 0xC0
                             && fileBytes[fileByteCounter + 2] >= 0x80 && fileBytes[fileByteCounter + 2] < 0xC0
                             && fileBytes[fileByteCounter + 3] >= 0x80 && fileBytes[fileByteCounter + 3] < 0xC0)
                    {
                        fileByteCounter += 4;
                        codedAsUTF8 = true;
                    }
                    else
                    {
                        // One invalid sequence rejects UTF-8 even if valid multi-byte sequences
                        // came before it.
                        codedAsUTF8 = false;
                        hopefullyUTF8 = false;
                        break;
                    }
                }
                // A sample with only bytes below 0x80 is treated as UTF-8 only when the caller
                // forces it; this also covers an empty file.
                if (!codedAsUTF8 && hopefullyUTF8 && forceUtf8)
                {
                    codedAsUTF8 = true;
                }
                if (codedAsUTF8)
                {
                    // There is no mark to skip here, so the whole array is decoded.
                    text = System.Text.Encoding.UTF8.GetString(fileBytes);
                    return System.Text.Encoding.UTF8;
                }

                // Share of the window that must be zero bytes: with a 1000-byte window, more than
                // 100 zeros at even offsets selects big-endian UTF-16. The count covers only every
                // second position but is divided by the full window.
                double minNullCharFrequency = 0.1;
                //Next, try BigEndian
                int nullCharCount = 0;
                int begin = 0;
                int i;
                for (i = begin; i < maxCharsForEncodingDetection; i += 2)
                    if (fileBytes[i] == 0x00) nullCharCount++;
                // For an empty file the window is 0 and 0.0/0.0 is NaN, which is not greater than
                // 0.1, so both UTF-16 tests fail and, unless forceUtf8 chose UTF-8 earlier, the
                // method ends with Encoding.Default and empty text.
                if (((double)nullCharCount) / ((double)maxCharsForEncodingDetection) > minNullCharFrequency)
                {
                    text = System.Text.Encoding.BigEndianUnicode.GetString(fileBytes);
                    return System.Text.Encoding.BigEndianUnicode;
                }
                //Then LittleEndian
                nullCharCount = 0;
                // The same count over odd offsets selects little-endian UTF-16; big-endian wins
                // when both would pass.
                for (i = begin + 1; i < maxCharsForEncodingDetection; i += 2)
                    if (fileBytes[i] == 0x00) nullCharCount++;
                if (((double)nullCharCount) / ((double)maxCharsForEncodingDetection) > minNullCharFrequency)
                {
                    text = System.Text.Encoding.Unicode.GetString(fileBytes);
                    return System.Text.Encoding.Unicode;
                }
                //If all else fails, check the bytes for explicit encoding strings that overshadow the default
                for (i = 0; i < maxCharsForEncodingDetection - 9; i++)
                {
                    // Matches charset= or encoding= case-insensitively at each offset; the bound
                    // of window minus 9 keeps i + 8 inside the window.
                    if (((fileBytes[i] == Convert.ToByte('c') || fileBytes[i] == Convert.ToByte('C'))
                         && (fileBytes[i + 1] == Convert.ToByte('h') || fileBytes[i + 1] == Convert.ToByte('H'))
                         && (fileBytes[i + 2] == Convert.ToByte('a') || fileBytes[i + 2] == Convert.ToByte('A'))
                         && (fileBytes[i + 3] == Convert.ToByte('r') || fileBytes[i + 3] == Convert.ToByte('R'))
                         && (fileBytes[i + 4] == Convert.ToByte('s') || fileBytes[i + 4] == Convert.ToByte('S'))
                         && (fileBytes[i + 5] == Convert.ToByte('e') || fileBytes[i + 5] == Convert.ToByte('E'))
                         && (fileBytes[i + 6] == Convert.ToByte('t') || fileBytes[i + 6] == Convert.ToByte('T'))
                         && (fileBytes[i + 7] == Convert.ToByte('=')))
                        ||
                        ((fileBytes[i] == Convert.ToByte('e') || fileBytes[i] == Convert.ToByte('E'))
                         && (fileBytes[i + 1] == Convert.ToByte('n') || fileBytes[i + 1] == Convert.ToByte('N'))
                         && (fileBytes[i + 2] == Convert.ToByte('c') || fileBytes[i + 2] == Convert.ToByte('C'))
                         && (fileBytes[i + 3] == Convert.ToByte('o') || fileBytes[i + 3] == Convert.ToByte('O'))
                         && (fileBytes[i + 4] == Convert.ToByte('d') || fileBytes[i + 4] == Convert.ToByte('D'))
                         && (fileBytes[i + 5] == Convert.ToByte('i') || fileBytes[i + 5] == Convert.ToByte('I'))
                         && (fileBytes[i + 6] == Convert.ToByte('n') || fileBytes[i + 6] == Convert.ToByte('N'))
                         && (fileBytes[i + 7] == Convert.ToByte('g') || fileBytes[i + 7] == Convert.ToByte('G'))
                         && (fileBytes[i + 8] == Convert.ToByte('='))))
                    {
                        // Moves i past the keyword and its '=', then past one opening double or
                        // single quote if present. Example: for encoding="windows-1252" the
                        // collected name is windows-1252, ending at the closing quote.
                        if (fileBytes[i] == Convert.ToByte('c') || fileBytes[i] == Convert.ToByte('C')) i += 8;
                        else i += 9;
                        if (fileBytes[i] == 0x22 || fileBytes[i] == 0x27) i++;
                        int encodingNameStart = i;
                        // The name runs while bytes are letters, digits, '_' or '-', and never
                        // past the window.
                        while (i < maxCharsForEncodingDetection
                               && (fileBytes[i] == Convert.ToByte('_') || fileBytes[i] == Convert.ToByte('-') ||
                                   (fileBytes[i] >= Convert.ToByte('0') && fileBytes[i] <= Convert.ToByte('9')) ||
                                   (fileBytes[i] >= Convert.ToByte('a') && fileBytes[i] <= Convert.ToByte('z')) ||
                                   (fileBytes[i] >= Convert.ToByte('A') && fileBytes[i] <= Convert.ToByte('Z')))) i++;
                        byte[] encodingNameBytes = new byte[i - encodingNameStart];
                        Array.Copy(fileBytes, encodingNameStart, encodingNameBytes, 0, i - encodingNameStart);
                        string encodingName;
                        try
                        {
                            encodingName = System.Text.Encoding.ASCII.GetString(encodingNameBytes);
                            // The whole file is decoded with the named encoding, including the
                            // bytes before the declaration.
                            text = System.Text.Encoding.GetEncoding(encodingName).GetString(fileBytes);
                            return System.Text.Encoding.GetEncoding(encodingName);
                        }
                        catch
                        {
                            // An unknown name ends the search at once instead of trying later
                            // matches, so the Default fallback follows.
                            break;
                        } // If C# doesn't recognize the name of the encoding, break.
                    }
                }
                // Reached when no heuristic decides; what Encoding.Default is depends on the
                // runtime and the system.
                text = System.Text.Encoding.Default.GetString(fileBytes);
                return System.Text.Encoding.Default;
            }
        }

        /// <summary>
        /// Returns filePath if no file exists there, otherwise the first free name with (n) before
        /// the extension: if report.txt and report(1).txt exist, the result is report(2).txt. The
        /// chosen file is created empty inside the lock, so a later call in this process sees the
        /// name taken, and the caller receives an existing zero-length file.
        /// </summary>
        public static string getUniqueFileName(string filePath)
        {
            int i = 0;
            string directory = Path.GetDirectoryName(filePath);
            string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(filePath);
            string extension = Path.GetExtension(filePath);

            lock (mFileUtilsLock)
            {
                string finalFullPath = filePath;
                while (File.Exists(finalFullPath))
                {
                    i++;
                    string fileName = string.Format("{0}({1}){2}", fileNameWithoutExtension, i.ToString(),
                                                    extension);
                    finalFullPath = Path.Combine(directory, fileName);
                }

                //Create the file to "claim it" so the next thread won't get the same name
                using (var fs = new FileStream(finalFullPath, FileMode.Create))
                {
                    // Returning inside using still disposes the stream, so the file handle is
                    // closed before the caller gets the path.
                    return finalFullPath;
                }
            }
        }

        /// <summary>
        /// Like getUniqueFileName for directories, but without the lock and without creating
        /// anything: out becomes out(1), then out(2), and so on until a free name is found.
        /// </summary>
        public static string getUniqueDirectoryName(string dirName)
        {
            int dirNumber = 0;
            string finalDirName = string.Copy(dirName);
            while (Directory.Exists(finalDirName))
            {
                dirNumber++;
                finalDirName = string.Format("{0}({1})", dirName, dirNumber.ToString());
            }
            return finalDirName;
        }

        /// <summary>
        /// Returns the all-users Documents folder; the buffer holds 260 characters, the Windows
        /// MAX_PATH. fCreate is false, so a missing folder is not created.
        /// </summary>
        public static string getPublicDocsFolder()
        {
            StringBuilder path = new StringBuilder(260);
            SHGetSpecialFolderPath(IntPtr.Zero, path, CSIDL_COMMON_DOCUMENTS, false);
            return path.ToString();
        }

        /// <summary>
        /// Copies text while dropping NUL, vertical tab and form feed, turning some control and
        /// high characters into a space or hyphen, and making every line break CRLF. The buffer
        /// starts 10% larger to leave room for the added \r characters.
        /// </summary>
        public static string filterText(string text)
        {
            StringBuilder filteredText = new StringBuilder(text.Length + (text.Length / 10));
            int maxIndex = text.Length - 1;
            int minIndex = 0;
            for (int i = 0; i < text.Length; i++)
            {
                //Explanation: http://www.aivosto.com/vbtips/control-characters.html
                char currentChar = text[i];
                switch (currentChar)
                {
                    case (char)0x00: //NUL has been used as end characters inside the files
                        break;
                    case '\x0B': //^K, ^\?
                        break;
                    case '\x0C': //^L
                        break;
                    // A lone \n becomes \r\n, while the \n of an existing \r\n pair is copied as
                    // is; i == minIndex covers a \n at the very start, where text[i - 1] would be
                    // out of range.
                    case '\n':
                        {
                            // if anything else than \r before \n then insert
                            if (i == minIndex || text[i - 1] != '\r')
                            {
                                filteredText.Append('\r');
                                filteredText.Append('\n');
                            }
                            else
                            {
                                filteredText.Append(currentChar);
                            }
                        }
                        break;
                    // A \r not followed by \n becomes \r\n; one followed by \n is copied alone and
                    // the \n case adds its partner. Traced: "a\rb\nc\r\nd" yields
                    // "a\r\nb\r\nc\r\nd". i == maxIndex keeps text[i + 1] in range for a trailing
                    // \r.
                    case '\r':
                        {
                            // if anything else than \n after \r then insert, but optimise if this is last char 
                            if (i == maxIndex || text[i + 1] != '\n')
                            {
                                filteredText.Append('\r');
                                filteredText.Append('\n');
                            }
                            else
                            {
                                filteredText.Append(currentChar);
                            }
                        }
                        break;

                    case (char)0x1c: //^\ FS
                    case (char)0x1d: //^] GS
                    case (char)0x1f: //^_ US
                    // These two characters above 0x7F are also replaced by a space.
                    case '\xCC':
                    case '\xCF':
                        filteredText.Append(' ');
                        break;
                    case (char)0x1e: //^^ RS. Hyphen rendered as "not sign"
                        filteredText.Append('-');
                        break;
                    // The code points 0x8C and 0x9C are mapped to the characters Œ and œ.
                    case (char)0x8c: //Œ
                        filteredText.Append('Œ');
                        break;
                    case (char)0x9c: //œ
                        filteredText.Append('œ');
                        break;
                    default:
                        filteredText.Append(currentChar);
                        break;
                }
            }
            return filteredText.ToString();
        }


        /// <summary>
        /// Accepts tab, LF, CR, U+0020–U+D7FF and U+E000–U+FFFD. Surrogate code units and
        /// U+FFFE/U+FFFF are rejected, so a character outside the basic plane is dropped entirely
        /// when text is filtered one char at a time.
        /// </summary>
        public static bool isValidXmlCharacter(char c)
        {
            if (c == '\x0009' || c == '\x000A' || c == '\x000D') return true;
            else if (c < '\x0020' || c > '\xD7FF') return c >= '\xE000' && c <= '\xFFFD';
            else return true;
        }

        /// <summary>
        /// Writes a UTF-16 XML file next to the input and returns its path; an existing a.txt.sml
        /// leads to a.txt(1).sml. The layout is searchml, then document type=PLAIN_TEXT, then
        /// optional doc_properties with one doc_property per metadata entry, then doc_content
        /// type=body with one p element per input line.
        /// </summary>
        public static string convertTextFileToSearchMl(string file, Dictionary<string, string> metadata)
        {
            var reader = new StreamReader(file);

            // The name is claimed as an empty file before XmlWriter.Create, which then overwrites
            // it.
            var outputFilename = getUniqueFileName(file + ".sml");
            var settings = new XmlWriterSettings { Encoding = Encoding.Unicode }; 
            
            var writer = XmlWriter.Create(outputFilename, settings);

            try
            {
                writer.WriteStartDocument();
                newLine(writer);
                writer.WriteStartElement("searchml");
                newLine(writer);
                writer.WriteStartElement("document");
                writer.WriteAttributeString("type", "PLAIN_TEXT");
                newLine(writer);

                //Add metadata 
                if (metadata != null && metadata.Count > 0)
                {
                    // Skipped when metadata is null or empty, so no empty doc_properties element
                    // is written.
                    writer.WriteStartElement("doc_properties");

                    foreach (var item in metadata)
                    {
                        writer.WriteStartElement("doc_property");
                        writer.WriteAttributeString("type", item.Key);
                        writer.WriteString(item.Value);
                        writer.WriteEndElement(); //doc_property
                    }

                    writer.WriteEndElement(); //doc_properties

                }

                writer.WriteStartElement("doc_content");
                writer.WriteAttributeString("type", "body");

                while (!reader.EndOfStream)
                {
                    // ReadLine strips the line terminators, so line breaks survive only as
                    // separate p elements.
                    var text = reader.ReadLine();
                    //Remove all non-xml valid chars

                    var filteredText = new StringBuilder(text.Length);
                    writer.WriteStartElement("p");
                    for (int i = 0; i < text.Length; i++)
                    {
                        // XmlWriter rejects characters outside the XML ranges instead of escaping
                        // them, so they are removed here.
                        if (isValidXmlCharacter(text[i])) filteredText.Append(text[i]);
                    }
                    var line = filteredText.ToString();
                    writer.WriteString(line);
                    
                    writer.WriteEndElement(); //p
                }

                // newLine only adds layout whitespace around the closing tags; the p elements
                // themselves are written back to back.
                newLine(writer);
                writer.WriteEndElement(); //doc_content
                newLine(writer);
                writer.WriteEndElement(); //document
                newLine(writer);
                writer.WriteEndElement(); //searchml
            }
            finally
            {
                // Closing the writer flushes the buffered XML to the file.
                writer.Close();
                reader.Close();
            }
            return outputFilename;
        }

        private static void newLine(XmlWriter wr)
        {
            // WriteWhitespace emits the CRLF unchanged between elements.
            wr.WriteWhitespace("\r\n");
        }

        /// <summary>
        /// Copies stream into a new or truncated file in 4 KB chunks until Read returns 0, then
        /// closes both the file and the input stream, so the caller must not use stream afterwards.
        /// </summary>
        public static void serializeStream(string fileName, Stream stream)
        {
            FileStream fs = File.Open(fileName, FileMode.Create, FileAccess.Write);
            byte[] buf = new byte[1024 * 4];
            int read = 0;
            while ((read= stream.Read(buf,0,1024*4))>0)
            {
                fs.Write(buf,0,read);
            }
            fs.Close();
            stream.Close();
        }

        // Explanation: http://stackoverflow.com/questions/1509561/why-does-void-file-deletestring-path-not-delete-the-file
        public static string GetTempFileNameWithExtension(string extension)
        {
            // Returns the path of an existing empty temp file with the given extension.
            // Path.GetTempFileName creates an empty .tmp file, which is renamed to the new
            // extension; if that name is taken, the move throws IOException, the .tmp file is
            // deleted and another one is tried.
            string fileName = null;
            while (fileName == null)
            {
                string sTempFileName = Path.GetTempFileName();
                fileName = Path.ChangeExtension(sTempFileName, extension);
                try
                {
                    File.Move(sTempFileName, fileName);
                }
                catch (IOException)
                {
                    fileName = null;
                    File.Delete(sTempFileName);
                }
            }
            return fileName;
        }

        /// <summary>
        /// Overwrites path with a copy of tempPath and then deletes tempPath; if the copy throws,
        /// tempPath is left in place because the delete never runs.
        /// </summary>
        public static void ReplaceFile(string path, string tempPath)
        {
            File.Copy(tempPath, path, true);
            File.Delete(tempPath);
        }
    }
}
