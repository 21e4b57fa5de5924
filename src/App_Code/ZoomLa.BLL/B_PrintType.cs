/*
 * Loads one ZL_PrintType row by P_ID into an M_PrintType, returning the empty defaults when no row
 * matches.
 */
using System.Data;
using ZoomLa.Common;
using ZoomLa.Model;

namespace ZoomLa.BLL
{
    public class B_PrintType
    {
        public M_PrintType GetSelect(int id)
        {
            M_PrintType mpt = new M_PrintType();
            // The id is bound as parameter @0.
            DataTable dt = SqlHelper.ExecuteTable("SELECT * FROM ZL_PrintType WHERE P_ID=@0", id);
            if (dt.Rows.Count > 0)
            {
                mpt.P_Ream = dt.Rows[0]["P_Ream"].ToString();
                mpt.P_Proportion = dt.Rows[0]["P_Proportion"].ToString();
                mpt.P_Mask = DataConverter.CLng(dt.Rows[0]["P_Mask"]);
                mpt.P_MaskUrl = dt.Rows[0]["P_MaskUrl"].ToString();
            }
            return mpt;
        }
    }
}
