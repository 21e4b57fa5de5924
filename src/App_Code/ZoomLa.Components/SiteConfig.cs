/*
 * Holds constant site-wide settings.
 */
namespace ZoomLa.Components
{
    public class SiteConfig
    {
        public class SiteOption
        {
            /// <summary>
            /// 上传目录，站点根路径
            /// </summary>
            public const string UploadDir = "/UploadFiles";
        }
    }
}
