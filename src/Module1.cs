/*
 * Provides shared helpers for the forms: INI file read and write through the Windows profile API,
 * path and file-name trimming, a recursive file search that fills a list box on Form2, an input
 * character filter, and machine-code builders. The machine-code builders query WMI for the
 * processor ID and total physical memory, pick characters from them into the shared Machno array,
 * and show the joined code in Form2's TextBox6. It also renders a Code 39 barcode as HTML div
 * cells, does a case-insensitive backward byte search, and wraps DES and AES string encryption as
 * Base64.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using NameAID.My;
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace NameAID
{
    [StandardModule]
    internal sealed class Module1
    {
        /// <summary>
        /// ANSI entry points, so strings are converted through the system code page. VBByRefStr
        /// passes each string as a writable buffer, which lets the API fill lpReturnedString in
        /// place.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileStringA", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        private static extern long GetPrivateProfileString([MarshalAs(UnmanagedType.VBByRefStr)] ref string lpApplicationName, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpKeyName, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpDefault, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpReturnedString, int nSize, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpFileName);

        [DllImport("kernel32", EntryPoint = "GetWindowsDirectoryA", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        private static extern long GetWindowsDirectory([MarshalAs(UnmanagedType.VBByRefStr)] ref string lpBuffer, long nSize);

        /// <summary>
        /// Differs from the overload above only in the width of nSize; ReadOneString passes an int
        /// literal, so it binds to the int overload.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileStringA", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        private static extern long GetPrivateProfileString([MarshalAs(UnmanagedType.VBByRefStr)] ref string lpApplicationName, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpKeyName, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpDefault, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpReturnedString, long nSize, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpFileName);

        [DllImport("kernel32", EntryPoint = "WritePrivateProfileStringA", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        private static extern int WritePrivateProfileString([MarshalAs(UnmanagedType.VBByRefStr)] ref string lpApplicationName, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpKeyName, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpString, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpFileName);

        /// <summary>
        /// Shared output buffer for both code generators, one character per slot. GeneraterSN fills
        /// and joins slots 0 to 13, and GeneraterSN20200603 fills and joins all 18. Values persist
        /// between calls.
        /// </summary>
        public static string[] Machno = new string[18];

        public static long pcMemoryB = 100L;

        public static int Flag1 = 0;

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static object PathGet(string xcStr1)
        {
            if (Operators.CompareString(xcStr1, "", TextCompare: false) == 0)
            {
                Interaction.MsgBox("文件名及路径不能为空！");
                ProjectData.EndApp();
            }
            if (Strings.InStr(xcStr1, "\\") == 0)
            {
                return "";
            }
            string stringX;
            // Removes one character at a time from the end, and stops right after the last
            // backslash has been removed.
            do
            {
                stringX = Strings.Right(xcStr1, 1);
                xcStr1 = Strings.Left(xcStr1, checked(Strings.Len(xcStr1) - 1));
            }
            while (Operators.CompareString(stringX, "\\", TextCompare: false) != 0);
            // Puts back the backslash that the loop consumed.
            xcStr1 += "\\";
            return xcStr1;
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static object StrTrim(string xcStr2)
        {
            if (Operators.CompareString(xcStr2, "", TextCompare: false) == 0)
            {
                Interaction.MsgBox("文件名及路径不能为空！");
                ProjectData.EndApp();
            }
            int num = 1;
            // Each pass cuts the string just after its first backslash. For "C:\a\data_v1.xlsx":
            // num is 4, giving "a\data_v1.xlsx"; then num is 3, giving "data_v1.xlsx"; then InStr
            // returns 0, so num becomes 1 and is decremented to 0, which ends the loop.
            while (num != 0)
            {
                xcStr2 = Strings.Mid(xcStr2, num);
                num = checked(Strings.InStr(xcStr2, "\\") + 1);
                if (num == 1)
                {
                    num--;
                }
            }
            // "data_v1.xlsx" has 12 characters, so 5 are kept and the result is "data_".
            int length = checked(Strings.Len(xcStr2) - 7);
            return Strings.Mid(xcStr2, 1, length);
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static object StrTrimX(string xcStr2)
        {
            if (Operators.CompareString(xcStr2, "", TextCompare: false) == 0)
            {
                Interaction.MsgBox("文件名及路径不能为空！");
                ProjectData.EndApp();
            }
            int num = 1;
            while (num != 0)
            {
                xcStr2 = Strings.Mid(xcStr2, num);
                num = checked(Strings.InStr(xcStr2, "\\") + 1);
                if (num == 1)
                {
                    num--;
                }
            }
            return xcStr2;
        }

        public static long WriteOneString(string section, string key, string value, string filename)
        {
            string text = Strings.StrDup(1000, ' ');
            // Appends a NUL terminator to the value that the ANSI API writes.
            text = value + "\0";
            // Returns -1 when the API reports success (non-zero) and 0 on failure.
            return (WritePrivateProfileString(ref section, ref key, ref text, ref filename) != 0) ? -1 : 0;
        }

        public static string ReadOneString(string section, string key, string Filename)
        {
            // A 1000-character buffer that the API overwrites with the value plus a NUL; a missing
            // key yields the empty default.
            string text = Strings.StrDup(1000, ' ');
            string lpDefault = "";
            GetPrivateProfileString(ref section, ref key, ref lpDefault, ref text, 1000, ref Filename);
            // Only the text before the first NUL is the value; the rest of the buffer is leftover
            // padding, which is why the result is cut and trimmed.
            int num = Strings.InStr(text, "\0");
            return Strings.Trim(Strings.Left(text, checked(num - 1)));
        }

        public static long GetAllFiles(string FilePath, string Format1)
        {
            if (FilePath != null)
            {
                DirectoryInfo directory = new DirectoryInfo(FilePath);
                try
                {
                    // The wildcard is only a coarse pre-filter, since Windows also matches longer
                    // extensions for a three-letter pattern (for example "*.xls" also matches
                    // "a.xlsx"). The exact suffix test below removes such files.
                    FileInfo[] files = directory.GetFiles("*" + Format1);
                    foreach (FileInfo fileInfo in files)
                    {
                        // Skips names whose first three characters contain "~$", so
                        // "~$report.docx" is left out. The suffix is compared against the
                        // lower-cased name, so only a lower-case Format1 can match.
                        if (Strings.InStr(Strings.Mid(fileInfo.Name, 1, 3), "~$") == 0 && Operators.CompareString(Strings.LCase(Strings.Right(fileInfo.Name, Strings.Len(Format1))), Format1, TextCompare: false) == 0)
                        {
                            MyProject.Forms.Form2.ListBox5.Items.Add(fileInfo.FullName);
                        }
                    }
                    DirectoryInfo[] directories = directory.GetDirectories();
                    foreach (DirectoryInfo directoryInfo in directories)
                    {
                        // Descends into each subdirectory; its return value is ignored.
                        GetAllFiles(directoryInfo.FullName, Format1);
                    }
                    return 1L;
                }
                catch (DirectoryNotFoundException ex)
                {
                    ProjectData.SetProjectError(ex);
                    Debug.Print("目录没找到：" + ex.Message);
                    ProjectData.ClearProjectError();
                }
                catch (UnauthorizedAccessException ex)
                {
                    ProjectData.SetProjectError(ex);
                    ProjectData.ClearProjectError();
                }
            }
            return 0L;
        }

        public static string Filter(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }
            value = value.Replace(";", string.Empty);
            value = value.Replace("'", string.Empty);
            value = value.Replace("&", string.Empty);
            // Removing "%20" as a whole comes before removing "%", so "a%20b" becomes "ab"; in the
            // reverse order the "20" would remain as "a20b".
            value = value.Replace("%20", string.Empty);
            value = value.Replace("--", string.Empty);
            value = value.Replace("==", string.Empty);
            value = value.Replace("<", string.Empty);
            value = value.Replace(">", string.Empty);
            value = value.Replace("%", string.Empty);
            value = value.Replace("~", string.Empty);
            value = value.Replace("`", string.Empty);
            value = value.Replace("!", string.Empty);
            value = value.Replace("@", string.Empty);
            value = value.Replace("#", string.Empty);
            value = value.Replace("$", string.Empty);
            value = value.Replace("%", string.Empty);
            value = value.Replace("^", string.Empty);
            value = value.Replace("&", string.Empty);
            value = value.Replace("*", string.Empty);
            value = value.Replace("(", string.Empty);
            value = value.Replace(")", string.Empty);
            value = value.Replace("[", string.Empty);
            value = value.Replace("]", string.Empty);
            value = value.Replace("{", string.Empty);
            value = value.Replace("}", string.Empty);
            value = value.Replace(",", string.Empty);
            value = value.Replace(".", string.Empty);
            value = value.Replace("。", string.Empty);
            value = value.Replace("，", string.Empty);
            value = value.Replace("、", string.Empty);
            value = value.Replace("\\", string.Empty);
            value = value.Replace("/", string.Empty);
            value = value.Replace("-", string.Empty);
            value = value.Replace("+", string.Empty);
            value = value.Replace("=", string.Empty);
            value = value.Replace("|", string.Empty);
            value = value.Replace(":", string.Empty);
            value = value.Replace("‘", string.Empty);
            value = value.Replace("\"", string.Empty);
            value = value.Replace("\"", string.Empty);
            value = value.Replace(" ", string.Empty);
            return value;
        }

        public static void GeneraterSN()
        {
            string text = "";
            string processorId = "";
            ManagementObjectCollection.ManagementObjectEnumerator enumerator = new ManagementObjectSearcher("SELECT * FROM Win32_Processor").Get().GetEnumerator();
            try
            {
                // Only the last processor enumerated keeps its ID.
                while (enumerator.MoveNext())
                {
                    ManagementObject managementObject = (ManagementObject)enumerator.Current;
                    processorId = Conversions.ToString(managementObject["ProcessorId"]);
                }
            }
            finally
            {
                enumerator.Dispose();
            }
            string totalMemory = "";
            ManagementObjectCollection.ManagementObjectEnumerator enumerator2 = new ManagementObjectSearcher("select * from Win32_ComputerSystem").Get().GetEnumerator();
            try
            {
                while (enumerator2.MoveNext())
                {
                    object managementBaseObject = enumerator2.Current;
                    // Read late-bound by name; the value is converted to its decimal string form.
                    totalMemory = Conversions.ToString(NewLateBinding.LateIndexGet(managementBaseObject, new object[1] { "TotalPhysicalMemory" }, null));
                }
            }
            finally
            {
                enumerator2.Dispose();
            }
            Machno[1] = "o";
            Machno[4] = "E";
            if (Operators.CompareString(processorId, "", TextCompare: false) != 0)
            {
                int idLength = Strings.Len(processorId);
                checked
                {
                    // Picks characters by offset from the end, so an ID shorter than five
                    // characters throws IndexOutOfRangeException.
                    Machno[13] = Conversions.ToString(processorId[idLength - 1]);
                    Machno[3] = Conversions.ToString(processorId[idLength - 3]);
                    Machno[5] = Conversions.ToString(processorId[idLength - 5]);
                    Machno[10] = Conversions.ToString(processorId[idLength - 4]);
                }
            }
            else
            {
                Machno[13] = "z";
                Machno[3] = "v";
                Machno[5] = "j";
                Machno[10] = "R";
            }
            Machno[2] = "Z";
            Machno[6] = "A";
            Machno[9] = "W";
            Machno[11] = "8";
            if (Operators.CompareString(totalMemory, "", TextCompare: false) != 0)
            {
                int memoryLength = Strings.Len(totalMemory);
                checked
                {
                    // For a total memory of "8589934592": index 9 gives '2' in slot 12, index 7
                    // gives '5' in slot 7, index 5 gives '3' in slot 0, and index 4 gives '9' in
                    // slot 8. The text needs at least six characters.
                    Machno[12] = Conversions.ToString(totalMemory[memoryLength - 1]);
                    Machno[7] = Conversions.ToString(totalMemory[memoryLength - 3]);
                    Machno[0] = Conversions.ToString(totalMemory[memoryLength - 5]);
                    Machno[8] = Conversions.ToString(totalMemory[memoryLength - 6]);
                }
            }
            else
            {
                Machno[12] = "M";
                Machno[7] = "P";
                Machno[0] = "Q";
                Machno[8] = "9";
            }

            int num3 = 0;
            checked
            {
                do
                {
                    // Joins slots 0 to 13 in index order, which differs from the order in which
                    // they were filled.
                    text += Machno[num3];
                    num3++;
                }
                while (num3 <= 13);
                MyProject.Forms.Form2.TextBox6.Text = text;
            }
        }

        public static void GeneraterSN20200603()
        {
            string text = "";
            string processorId = "";
            ManagementObjectCollection.ManagementObjectEnumerator enumerator = new ManagementObjectSearcher("SELECT * FROM Win32_Processor").Get().GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    ManagementObject managementObject = (ManagementObject)enumerator.Current;
                    processorId = Conversions.ToString(managementObject["ProcessorId"]);
                }
            }
            finally
            {
                enumerator.Dispose();
            }
            string totalMemory = "";
            ManagementObjectCollection.ManagementObjectEnumerator enumerator2 = new ManagementObjectSearcher("select * from Win32_ComputerSystem").Get().GetEnumerator();
            try
            {
                while (enumerator2.MoveNext())
                {
                    object managementBaseObject = enumerator2.Current;
                    totalMemory = Conversions.ToString(NewLateBinding.LateIndexGet(managementBaseObject, new object[1] { "TotalPhysicalMemory" }, null));
                }
            }
            finally
            {
                enumerator2.Dispose();
            }
            if (Operators.CompareString(processorId, "", TextCompare: false) != 0)
            {
                int idLength = Strings.Len(processorId);
                checked
                {
                    Machno[1] = Conversions.ToString(processorId[idLength - 6]);
                    Machno[4] = Conversions.ToString(processorId[idLength - 9]);
                    Machno[13] = Conversions.ToString(processorId[idLength - 1]);
                    Machno[3] = Conversions.ToString(processorId[idLength - 3]);
                    Machno[5] = Conversions.ToString(processorId[idLength - 5]);
                    Machno[10] = Conversions.ToString(processorId[idLength - 4]);
                }
            }
            else
            {
                Machno[1] = "o";
                Machno[4] = "E";
                Machno[13] = "z";
                Machno[3] = "v";
                Machno[5] = "j";
                Machno[10] = "R";
            }
            if (Operators.CompareString(totalMemory, "", TextCompare: false) != 0)
            {
                int memoryLength = Strings.Len(totalMemory);
                checked
                {
                    // Memory offsets used here are 1 to 8 from the end; with "8589934592", slot 2
                    // gets '9' and slot 11 gets '8'.
                    Machno[2] = Conversions.ToString(totalMemory[memoryLength - 2]);
                    Machno[6] = Conversions.ToString(totalMemory[memoryLength - 7]);
                    Machno[9] = Conversions.ToString(totalMemory[memoryLength - 4]);
                    Machno[11] = Conversions.ToString(totalMemory[memoryLength - 8]);
                    Machno[12] = Conversions.ToString(totalMemory[memoryLength - 1]);
                    Machno[7] = Conversions.ToString(totalMemory[memoryLength - 3]);
                    Machno[0] = Conversions.ToString(totalMemory[memoryLength - 5]);
                    Machno[8] = Conversions.ToString(totalMemory[memoryLength - 6]);
                }
            }
            else
            {
                Machno[2] = "Z";
                Machno[6] = "A";
                Machno[9] = "W";
                Machno[11] = "8";
                Machno[12] = "M";
                Machno[7] = "P";
                Machno[0] = "Q";
                Machno[8] = "9";
            }
            Machno[14] = "N";
            Machno[15] = "a";
            Machno[16] = "m";
            Machno[17] = "e";
            int num3 = 0;
            checked
            {
                do
                {
                    text += Machno[num3];
                    num3++;
                }
                while (num3 <= 17);
                MyProject.Forms.Form2.TextBox6.Text = text;
            }
        }

        public static int BytesLastIndexOf(byte[] buffer, int length, string Search)
        {
            if (buffer == null)
            {
                return -1;
            }
            if (!(buffer.Length > 0))
            {
                return -1;
            }
            // The pattern is upper-cased once and encoded with the system code page; buffer bytes
            // are upper-cased one by one through ByteUpper.
            byte[] bytes = Encoding.Default.GetBytes(Search.ToUpper());
            checked
            {
                // Starts at the last position where the whole pattern fits and moves left. With
                // buffer "abcABC", length 6 and search "bc", i starts at 4, and 'B','C' match, so
                // the result is 4.
                int i = length - bytes.Length;
                while (i >= 0)
                {
                    bool flag = true;
                    for (int j = 0; j < bytes.Length; j++)
                    {
                        if (ByteUpper(buffer[i + j]) != bytes[j])
                        {
                            flag = false;
                            break;
                        }
                    }
                    if (flag)
                    {
                        return i;
                    }
                    i--;
                }
            }
            return -1;
        }

        public static byte ByteUpper(byte byteValue)
        {
            char value = Convert.ToChar(byteValue);
            // CompareString with TextCompare false compares ordinally, so this is a plain range
            // test on the character code.
            if (Operators.CompareString(Conversions.ToString(value), "a", TextCompare: false) < 0 | Operators.CompareString(Conversions.ToString(value), "z", TextCompare: false) > 0)
            {
                return byteValue;
            }
            // Lower-case ASCII letters sit 32 above their upper-case forms, so 'a' (97) becomes
            // 'A' (65).
            return Convert.ToByte(checked(byteValue - 32));
        }

        public static string CODE39(string str, int W, int H)
        {
            Hashtable hashtable = new Hashtable();
            hashtable.Add('A', "110101001011");
            hashtable.Add('B', "101101001011");
            hashtable.Add('C', "110110100101");
            hashtable.Add('D', "101011001011");
            hashtable.Add('E', "110101100101");
            hashtable.Add('F', "101101100101");
            hashtable.Add('G', "101010011011");
            hashtable.Add('H', "110101001101");
            hashtable.Add('I', "101101001101");
            hashtable.Add('J', "101011001101");
            hashtable.Add('K', "110101010011");
            hashtable.Add('L', "101101010011");
            hashtable.Add('M', "110110101001");
            hashtable.Add('N', "101011010011");
            hashtable.Add('O', "110101101001");
            hashtable.Add('P', "101101101001");
            hashtable.Add('Q', "101010110011");
            hashtable.Add('R', "110101011001");
            hashtable.Add('S', "101101011001");
            hashtable.Add('T', "101011011001");
            hashtable.Add('U', "110010101011");
            hashtable.Add('V', "100110101011");
            hashtable.Add('W', "110011010101");
            hashtable.Add('X', "100101101011");
            hashtable.Add('Y', "110010110101");
            hashtable.Add('Z', "100110110101");
            hashtable.Add('0', "101001101101");
            hashtable.Add('1', "110100101011");
            hashtable.Add('2', "101100101011");
            hashtable.Add('3', "110110010101");
            hashtable.Add('4', "101001101011");
            hashtable.Add('5', "110100110101");
            hashtable.Add('6', "101100110101");
            hashtable.Add('7', "101001011011");
            hashtable.Add('8', "110100101101");
            hashtable.Add('9', "101100101101");
            hashtable.Add('+', "100101001001");
            hashtable.Add('-', "100101011011");
            hashtable.Add('*', "100101101101");
            hashtable.Add('/', "100100101001");
            hashtable.Add('%', "101001001001");
            hashtable.Add('$', "100100100101");
            hashtable.Add('.', "110010101101");
            hashtable.Add(' ', "100110101101");
            // Adds the start and stop character to both ends; lower-case input is upper-cased
            // first.
            str = "*" + str.ToUpper() + "*";
            string text = "";
            try
            {
                int i = 0;
                while (i < str.Length)
                {
                    char key = str[i];
                    // A character missing from the table gives null, so ToString throws and the
                    // catch returns the error message.
                    text += hashtable[key].ToString();
                    checked
                    {
                        // A "0" after each character's pattern leaves one white module as the gap
                        // between characters.
                        text += "0";
                        i++;
                    }
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                string error = "错误:不能存在中文或不予许的字符";
                ProjectData.ClearProjectError();
                return error;
            }
            string text3 = "";
            checked
            {
                for (int j = 0; j < text.Length; j++)
                {
                    char c = text[j];
                    // Each '0' becomes a white cell and each '1' a black cell.
                    string text5 = ((c == '0') ? "#FFFFFF" : "#000000");
                    text3 = text3 + "<div style=\"width:" + Conversions.ToString(W) + "px;height:" + Conversions.ToString(H) + "px;float:left;background:" + text5 + ";\"></div>";
                }
                text3 += "<div style=\"clear:both\"></div>";
                // Every pattern has the same width, so each label cell spans that width plus the
                // gap: with W = 2, that is 2 × (12 + 1) = 26 px, lining it up under its bars.
                int length = hashtable['*'].ToString().Length;
                for (int k = 0; k < str.Length; k++)
                {
                    char c2 = str[k];
                    text3 = text3 + "<div style=\"width:" + Conversions.ToString(W * (length + 1)) + "px;float:left;color:#000000;text-align:center;\">" + Conversions.ToString(c2) + "</div>";
                }
                // The font size grows with the module width: W = 2 gives 20 px.
                return "<div style=\"background:#FFFFFF;padding:5px;font-size:" + Conversions.ToString(W * 10) + "px;font-family:'楷体';\">" + text3 + "</div>";
            }
        }

        public static string EncryptDes(string SourceStr, string myKey = "", string myIV = "")
        {
            if (string.IsNullOrEmpty(myKey))
            {
                throw new ArgumentNullException("myKey");
            }
            if (string.IsNullOrEmpty(myIV))
            {
                myIV = "IV__8CHR";
            }
            DESCryptoServiceProvider dESCryptoServiceProvider = new DESCryptoServiceProvider();
            byte[] bytes = Encoding.Default.GetBytes(SourceStr);
            dESCryptoServiceProvider.Key = Encoding.UTF8.GetBytes(myKey);
            dESCryptoServiceProvider.IV = Encoding.UTF8.GetBytes(myIV);
            MemoryStream memoryStream = new MemoryStream();
            CryptoStream stream = new CryptoStream(memoryStream, dESCryptoServiceProvider.CreateEncryptor(), CryptoStreamMode.Write);
            StreamWriter streamWriter = new StreamWriter(stream);
            // The StreamWriter encodes the text as UTF-8 into the encrypting stream.
            streamWriter.Write(SourceStr);
            streamWriter.Flush();
            // Writes the last padded block; without it the output would be short and could not be
            // decrypted.
            stream.FlushFinalBlock();
            memoryStream.Flush();
            // GetBuffer may be longer than the data, so only Length bytes are encoded.
            return Convert.ToBase64String(memoryStream.GetBuffer(), 0, checked((int)memoryStream.Length));
        }

        public static string DecryptDes(string SourceStr, string myKey = "", string myIV = "")
        {
            string text;
            if (string.IsNullOrEmpty(SourceStr))
            {
                text = SourceStr;
            }
            else if (Operators.CompareString(SourceStr, "", TextCompare: false) == 0)
            {
                text = SourceStr;
            }
            else
            {
                if (string.IsNullOrEmpty(myKey))
                {
                    throw new ArgumentNullException("myKey");
                }
                if (string.IsNullOrEmpty(myIV))
                {
                    myIV = "IV__8CHR";
                }
                DESCryptoServiceProvider dESCryptoServiceProvider = new DESCryptoServiceProvider();
                dESCryptoServiceProvider.Key = Encoding.UTF8.GetBytes(myKey);
                dESCryptoServiceProvider.IV = Encoding.UTF8.GetBytes(myIV);
                byte[] buffer = Convert.FromBase64String(SourceStr);
                MemoryStream stream = new MemoryStream(buffer);
                CryptoStream stream2 = new CryptoStream(stream, dESCryptoServiceProvider.CreateDecryptor(), CryptoStreamMode.Read);
                StreamReader streamReader = new StreamReader(stream2);
                text = streamReader.ReadToEnd();
            }
            return text;
        }

        public static string AESEncrypt(string sText, string sKey, string sIV)
        {
            if (sText == null || sText.Length <= 0)
            {
                throw new ArgumentNullException("sText");
            }
            if (sKey == null || sKey.Length <= 0)
            {
                throw new ArgumentNullException("sKey");
            }
            if (sIV == null || sIV.Length <= 0)
            {
                throw new ArgumentNullException("sIV");
            }
            byte[] array;
            using (RijndaelManaged rijndaelManaged = new RijndaelManaged())
            {
                using (MD5CryptoServiceProvider mD5CryptoServiceProvider = new MD5CryptoServiceProvider())
                {
                    rijndaelManaged.Key = mD5CryptoServiceProvider.ComputeHash(Encoding.UTF8.GetBytes(sKey));
                    rijndaelManaged.IV = mD5CryptoServiceProvider.ComputeHash(Encoding.UTF8.GetBytes(sIV));
                    ICryptoTransform transform = rijndaelManaged.CreateEncryptor(rijndaelManaged.Key, rijndaelManaged.IV);
                    using (MemoryStream memoryStream = new MemoryStream())
                    {
                        using (CryptoStream stream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write))
                        {
                            using (StreamWriter streamWriter = new StreamWriter(stream))
                            {
                                // Disposing the writer closes the CryptoStream, which writes the
                                // final padded block; that is why the array is taken only after
                                // this block ends.
                                streamWriter.Write(sText);
                            }
                            // ToArray still works after the stream is closed and returns only the
                            // written bytes.
                            array = memoryStream.ToArray();
                        }
                    }
                }
            }
            return Convert.ToBase64String(array);
        }

        public static string AESDecrypt(string sWord, string sKey, string sIV)
        {
            if (sWord == null || sWord.Length <= 0)
            {
                throw new ArgumentNullException("sWord");
            }
            if (sKey == null || sKey.Length <= 0)
            {
                throw new ArgumentNullException("sKey");
            }
            if (sIV == null || sIV.Length <= 0)
            {
                throw new ArgumentNullException("sIV");
            }
            string result = null;
            using (RijndaelManaged rijndaelManaged = new RijndaelManaged())
            {
                using (MD5CryptoServiceProvider mD5CryptoServiceProvider = new MD5CryptoServiceProvider())
                {
                    rijndaelManaged.Key = mD5CryptoServiceProvider.ComputeHash(Encoding.UTF8.GetBytes(sKey));
                    rijndaelManaged.IV = mD5CryptoServiceProvider.ComputeHash(Encoding.UTF8.GetBytes(sIV));
                    ICryptoTransform transform = rijndaelManaged.CreateDecryptor(rijndaelManaged.Key, rijndaelManaged.IV);
                    using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(sWord)))
                    {
                        using (CryptoStream stream2 = new CryptoStream(stream, transform, CryptoStreamMode.Read))
                        {
                            using (StreamReader streamReader = new StreamReader(stream2))
                            {
                                result = streamReader.ReadToEnd();
                            }
                        }
                    }
                }
            }
            return result;
        }
    }
}
