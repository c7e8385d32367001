using System;
using System.Text;

namespace RhinoPolyhedra.Helpers
{
    internal static class ExtensionMethods
    {
        /// <summary>
        /// Compares two strings with runs of digits taken as numbers, so "a9" sorts before "a10".
        /// Spaces are dropped first. If either string is null or nothing but spaces, the result is
        /// 0.
        /// </summary>
        public static int StrCmpLogicalW(this string str0, string str1)
        {
            if (str0 != null 
                && str1 != null
                && (str0 = str0.Replace(" ", string.Empty)).Length > 0
                && (str1 = str1.Replace(" ", string.Empty)).Length > 0)
            {
                int i = 0, j = 0;

                while (i < str0.Length)
                {
                    if (j >= str1.Length)
                        return 1;

                    // At each position a digit sorts before any non-digit character, so "a1" comes
                    // before "ab".
                    if (char.IsDigit(str0[i]))
                    {
                        if (!char.IsDigit(str1[j]))
                            return -1;

                        StringBuilder sb1 = new StringBuilder();
                        while (i < str0.Length && char.IsDigit(str0[i]))
                            sb1.Append(str0[i++]);

                        StringBuilder sb2 = new StringBuilder();
                        while (j < str1.Length && char.IsDigit(str1[j]))
                            sb2.Append(str1[j++]);

                        long num1;

                        // A digit run too long for a long is treated as long.MaxValue, so two such
                        // runs compare equal.
                        try
                        {
                            num1 = Convert.ToInt64(sb1.ToString());
                        }
                        catch (OverflowException)
                        {
                            num1 = long.MaxValue;
                        }

                        long num2;

                        try
                        {
                            num2 = Convert.ToInt64(sb2.ToString());
                        }
                        catch (OverflowException)
                        {
                            num2 = long.MaxValue;
                        }

                        // Runs are compared by value, so leading zeros do not count: "x007y" and
                        // "x7y" compare equal.
                        if (num1 < num2)
                            return -1;

                        if (num1 > num2)
                            return 1;
                    }
                    else
                    {
                        if (char.IsDigit(str1[j]))
                            return 1;

                        // Non-digit characters are compared one at a time, ignoring case under the
                        // invariant culture.
                        int compare = string.Compare(str0[i].ToString(), str1[j].ToString(), StringComparison.InvariantCultureIgnoreCase);

                        if (compare > 0)
                            return 1;

                        if (compare < 0)
                            return -1;

                        i++;
                        j++;
                    }
                }
                // str0 ran out first while str1 still has characters, so the shorter prefix sorts
                // first.
                if (j < str1.Length)
                    return -1;
            }
            return 0;
        }    
    }
}
