/*
 * Plain data holder for one ZL_Print row, filled by B_Print.GetSelect and written by GetInsert.
 */
using System;

namespace ZoomLa.Model
{
    /// <summary>
    /// 印刷品
    /// </summary>
    public class M_Print
    {
        public int P_ID;
        public DateTime P_AddTime;
        /// <summary>
        /// Strings start empty, so an unfilled model gives empty text instead of null.
        /// </summary>
        public string P_Ream = "";
        public int P_State;
        public int P_Type_ID;
        public string P_PrintUrl = "";
        public int P_UserID;
        public int P_PID;
    }
}
