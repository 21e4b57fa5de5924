/*
 * Converts loosely typed values, such as data-row fields, to integers.
 */
using System;

namespace ZoomLa.Common
{
    public class DataConverter
    {
        /// <summary>
        /// 转为整数，不是数字时为0
        /// </summary>
        public static int CLng(object input)
        {
            int result;
            // Null, DBNull and text like "3.5" all leave result at 0, since the TryParse outcome
            // is not checked.
            int.TryParse(Convert.ToString(input), out result);
            return result;
        }
    }
}
