/*
 * Produces random names from a new GUID.
 */
using System;

namespace ZoomLa.Common
{
    public class DataSecurity
    {
        /// <summary>
        /// 随机文件名
        /// </summary>
        public static string MakeFileRndName()
        {
            // The "N" format gives 32 hex digits with no hyphens.
            return Guid.NewGuid().ToString("N");
        }
    }
}
