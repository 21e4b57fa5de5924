/*
 * Thin wrappers over System.IO for testing whether a file exists and creating folders.
 */
using System.IO;
using System.Web;

namespace ZoomLa.Common
{
    public enum FsoMethod
    {
        File
    }
    public class FileSystemObject
    {
        public static bool IsExist(string path, FsoMethod method)
        {
            // Only files are tested, so a directory path returns false.
            return File.Exists(path);
        }
        /// <summary>
        /// 创建文件夹，返回其路径
        /// </summary>
        public static string CreateFileFolder(string path, HttpContext context)
        {
            // Missing parent folders are created too, and an existing folder is left as is.
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
