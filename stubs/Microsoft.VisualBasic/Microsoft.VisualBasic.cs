// Stand-in for the Visual Basic runtime (Microsoft.VisualBasic.dll), which Debian's Mono does not ship:
// only the members that NameAID calls, with VB's semantics. Used off Windows, in place of the framework's.
using System;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace Microsoft.VisualBasic
{
    public sealed class Interaction
    {
        /// <summary>
        /// Shows the prompt with an empty title and returns nothing, where VB's MsgBox titles the
        /// box with the application name and returns the button chosen as a MsgBoxResult.
        /// </summary>
        public static void MsgBox(object Prompt)
        {
            MessageBox.Show(Conversions.ToString(Prompt));
        }
    }

    public sealed class Strings
    {
        public static int Len(string Expression)
        {
            return Expression == null ? 0 : Expression.Length;
        }

        public static string Left(string str, int Length)
        {
            if (Length < 0)
            {
                throw new ArgumentException("Length");
            }
            return Length >= Len(str) ? (str ?? "") : str.Substring(0, Length);
        }

        public static string Right(string str, int Length)
        {
            if (Length < 0)
            {
                throw new ArgumentException("Length");
            }
            return Length >= Len(str) ? (str ?? "") : str.Substring(str.Length - Length);
        }

        public static string Mid(string str, int Start)
        {
            return str == null ? null : Mid(str, Start, str.Length);
        }

        public static string Mid(string str, int Start, int Length)
        {
            if (Start <= 0)
            {
                throw new ArgumentException("Start");
            }
            if (Length < 0)
            {
                throw new ArgumentException("Length");
            }
            if (Start > Len(str))
            {
                return "";
            }
            return str.Substring(Start - 1, Math.Min(Length, str.Length - Start + 1));
        }

        public static int InStr(string String1, string String2)
        {
            if (string.IsNullOrEmpty(String1))
            {
                return 0;
            }
            return string.IsNullOrEmpty(String2) ? 1 : String1.IndexOf(String2, StringComparison.Ordinal) + 1;
        }

        public static string StrDup(int Number, char Character)
        {
            if (Number < 0)
            {
                throw new ArgumentException("Number");
            }
            return new string(Character, Number);
        }

        public static string Trim(string str)
        {
            return str == null ? "" : str.Trim(' ', '\u3000');
        }

        public static string LCase(string Value)
        {
            return Value == null ? null : Value.ToLower();
        }
    }
}

namespace Microsoft.VisualBasic.CompilerServices
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class StandardModuleAttribute : Attribute
    {
    }

    public sealed class Conversions
    {
        public static string ToString(object Value)
        {
            return Value == null ? null : Convert.ToString(Value);
        }
    }

    public sealed class Operators
    {
        public static int CompareString(string Left, string Right, bool TextCompare)
        {
            Left = Left ?? "";
            Right = Right ?? "";
            int result = TextCompare
                ? CultureInfo.CurrentCulture.CompareInfo.Compare(Left, Right, CompareOptions.IgnoreCase | CompareOptions.IgnoreKanaType | CompareOptions.IgnoreWidth)
                : string.CompareOrdinal(Left, Right);
            return Math.Sign(result);
        }
    }

    public sealed class ProjectData
    {
        // VB keeps the exception for its Err object; NameAID never reads Err, so nothing is kept.
        public static void SetProjectError(Exception ex)
        {
        }

        public static void ClearProjectError()
        {
        }

        /// <summary>
        /// VB's EndApp first closes files opened through its FileSystem functions; this one only
        /// exits.
        /// </summary>
        public static void EndApp()
        {
            Environment.Exit(0);
        }
    }

    public sealed class NewLateBinding
    {
        // The empty name asks for the type's default member, as VB's late-bound index does.
        public static object LateIndexGet(object Instance, object[] Arguments, string[] ArgumentNames)
        {
            // ArgumentNames is ignored and arrays are not indexed directly, both of which VB's
            // late binder handles.
            return Instance.GetType().InvokeMember("", BindingFlags.GetProperty | BindingFlags.Public | BindingFlags.Instance, null, Instance, Arguments);
        }
    }
}
