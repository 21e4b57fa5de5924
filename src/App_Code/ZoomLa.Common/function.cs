/*
 * Parses an XML string into a DataSet, inferring its tables from the elements.
 */
using System.Data;
using System.IO;

namespace ZoomLa.Common
{
    public class function
    {
        /// <summary>
        /// XML字符串转为DataSet
        /// </summary>
        public static DataSet XmlToTable(string xml)
        {
            DataSet ds = new DataSet();
            // Null or empty input gives a DataSet with no tables instead of a parse error.
            if (!string.IsNullOrEmpty(xml))
            {
                ds.ReadXml(new StringReader(xml));
            }
            return ds;
        }
    }
}
