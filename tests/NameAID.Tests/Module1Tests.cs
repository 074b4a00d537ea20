/*
 * Checks Module1 through xUnit, from the machine code on Form2 to file listing, path and INI
 * helpers, filtering, byte search, Code 39 HTML and DES and AES round trips. All tests share the
 * one Form2 kept by MyProject.Forms, so output lands in its controls and persists between tests.
 */
using NameAID.My;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace NameAID.Tests
{
    public class Module1Tests
    {
        [Fact]
        public void MachineCodeShowsOnLoadInTheFullerFormAndTheOlderOne()
        {
            // Load fires on the first Show of this shared form and writes the 18-character code;
            // GeneraterSN then overwrites TextBox6 with the 14-character one.
            MyProject.Forms.Form2.Show();
            string code = MyProject.Forms.Form2.TextBox6.Text;
            Assert.Equal(18, code.Length);
            Assert.EndsWith("Name", code);
            Assert.All(new[] { 0, 7, 8, 12 }, i => Assert.True(char.IsDigit(code[i]), code));
            Module1.GeneraterSN();
            code = MyProject.Forms.Form2.TextBox6.Text;
            Assert.Equal(14, code.Length);
            // Six characters of the older form are fixed.
            Assert.Equal("oZEAW8", "" + code[1] + code[2] + code[4] + code[6] + code[9] + code[11]);
            Assert.All(new[] { 0, 7, 8, 12 }, i => Assert.True(char.IsDigit(code[i]), code));
        }

        [Fact]
        public void FileListTakesTheExtensionUnderTheFolderButNotLockFiles()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(folder, "sub"));
            foreach (string name in new[] { "a.xlsx", "sub/b.xlsx", "~$a.xlsx", "c.txt" })
            {
                File.WriteAllText(Path.Combine(folder, name), "");
            }
            // Items left by earlier calls on the shared form would break the comparison below.
            MyProject.Forms.Form2.ListBox5.Items.Clear();
            Assert.Equal(1, Module1.GetAllFiles(folder, ".xlsx"));
            Assert.Equal(0, Module1.GetAllFiles(Path.Combine(folder, "none"), ".xlsx"));
            // Both .xlsx files are listed, top folder before subfolder, while the ~$ lock file and
            // c.txt are skipped; the missing folder added nothing.
            Assert.Equal(new[] { Path.Combine(folder, "a.xlsx"), Path.Combine(folder, "sub", "b.xlsx") }, MyProject.Forms.Form2.ListBox5.Items.Cast<string>());
            Directory.Delete(folder, true);
        }

        [Fact]
        public void PathHelpersSplitAWindowsPath()
        {
            const string path = @"C:\data\names\list2020.xlsx";
            // PathGet keeps the trailing backslash, so PathGet plus StrTrimX gives the full path
            // back.
            Assert.Equal(@"C:\data\names\", Module1.PathGet(path));
            Assert.Equal("list2020.xlsx", Module1.StrTrimX(path));
            Assert.Equal("list20", Module1.StrTrim(path));
        }

        [Fact]
        public void IniSettingsAreWrittenReplacedAndReadBack()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".ini");
            Module1.WriteOneString("Paths", "Folder", @"C:\data", file);
            Module1.WriteOneString("Names", "Last", "list2020.xlsx", file);
            // Writing Folder again replaces its value instead of adding a second key, and the
            // Names section between is kept.
            Module1.WriteOneString("Paths", "Folder", @"D:\names", file);
            Assert.Equal(@"D:\names", Module1.ReadOneString("Paths", "Folder", file));
            Assert.Equal("list2020.xlsx", Module1.ReadOneString("Names", "Last", file));
            Assert.Equal("", Module1.ReadOneString("Names", "First", file));
            File.Delete(file);
        }

        [Fact]
        public void FilterStripsPunctuationAndSpaces()
        {
            // Punctuation, spaces and the whole (%20) are dropped; letters and Chinese characters
            // stay.
            Assert.Equal("ab张三c", Module1.Filter("a;b' 张三，c--(%20)"));
            Assert.Equal("", Module1.Filter(null));
        }

        [Fact]
        public void BytesLastIndexOfFindsTheLastMatchInAnyCase()
        {
            byte[] buffer = Encoding.ASCII.GetBytes("xNAMEyyName");
            // In xNAMEyyName the last match is Name at 7; with a length of 7 only bytes 0 to 6 are
            // searched, leaving NAME at 1.
            Assert.Equal(7, Module1.BytesLastIndexOf(buffer, buffer.Length, "name"));
            Assert.Equal(1, Module1.BytesLastIndexOf(buffer, 7, "NaMe"));
            Assert.Equal(-1, Module1.BytesLastIndexOf(buffer, buffer.Length, "aid"));
        }

        [Fact]
        public void Code39DrawsTheBarsOrTellsOfABadCharacter()
        {
            string html = Module1.CODE39("a", 2, 30);
            string bars = "";
            foreach (Match match in Regex.Matches(html, "background:(#[0-9A-F]{6});\"></div>"))
            {
                bars += match.Groups[1].Value == "#000000" ? "1" : "0";
            }
            // Each div is one module, black read as 1: start '*', then A, then stop '*', each 12
            // modules plus a one-module gap, so lower-case a is encoded as A.
            Assert.Equal("1001011011010" + "1101010010110" + "1001011011010", bars);
            Assert.Contains(">A</div>", html);
            Assert.StartsWith("错误", Module1.CODE39("名", 2, 30));
        }

        [Fact]
        public void DesRoundTripsWithAGivenKeyAndRefusesNoKey()
        {
            string secret = Module1.EncryptDes("NameAID 名单", "12345678");
            Assert.NotEqual("NameAID 名单", secret);
            Assert.Equal("NameAID 名单", Module1.DecryptDes(secret, "12345678"));
            // The same explicit third argument must be given to both calls; without a key either
            // call throws ArgumentNullException.
            Assert.Equal("list", Module1.DecryptDes(Module1.EncryptDes("list", "12345678", "abcdefgh"), "12345678", "abcdefgh"));
            Assert.Throws<ArgumentNullException>(() => Module1.EncryptDes("NameAID 名单"));
            Assert.Throws<ArgumentNullException>(() => Module1.DecryptDes(secret));
        }

        [Fact]
        public void AesRoundTripsAndRefusesAnEmptyArgument()
        {
            // Even keys as short as key and iv are accepted.
            string secret = Module1.AESEncrypt("NameAID 名单", "key", "iv");
            Assert.Equal("NameAID 名单", Module1.AESDecrypt(secret, "key", "iv"));
            Assert.Throws<ArgumentNullException>(() => Module1.AESEncrypt("", "key", "iv"));
            Assert.Throws<ArgumentNullException>(() => Module1.AESDecrypt(secret, "key", ""));
        }
    }
}
