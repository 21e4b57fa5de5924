/*
 * Plain data holder for one ZL_PrintType row, filled by B_PrintType.GetSelect; its strings default
 * to empty.
 */
namespace ZoomLa.Model
{
    /// <summary>
    /// 印刷类型
    /// </summary>
    public class M_PrintType
    {
        public string P_Ream = "";
        public string P_Proportion = "";
        public int P_Mask;
        public string P_MaskUrl = "";
    }
}
