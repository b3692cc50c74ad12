// Stand-in for the CalrivexZero framework's string helpers, which no registry serves.
using System;

namespace CalrivexZero.ToolCommon.StringModel
{
    public static class StringHelper
    {
        /// <summary>
        /// The number's digits padded on the left with pad to length, e.g. (7, 3, "0") gives "007".
        /// </summary>
        public static string LeftPad(int value, int length, string pad)
        {
            return value.ToString().PadLeft(length, pad[0]);
        }

        public static bool IsNotEmpty(this string value)
        {
            return !string.IsNullOrEmpty(value);
        }
    }

    public static class EnumHelper
    {
        public static int ToInt(Enum value)
        {
            return Convert.ToInt32(value);
        }
    }
}
