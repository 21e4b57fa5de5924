/*
 * Shows one saved print item, chosen by the PID query string, with previous and next links through
 * the logged-in user's items, newest first. ImgUrl is filled only when the item belongs to that
 * user; otherwise it stays empty. Without PID, pid stays 0.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ZoomLa.Common;
using ZoomLa.BLL;

public partial class User_PrintServer_ShowImage : System.Web.UI.Page
{
    B_Print bpbll = new B_Print();
    B_User bubll = new B_User();

    protected string ImgUrl = "";
    int pid;
    protected void Page_Load(object sender, EventArgs e)
    {
        if(Request.QueryString["PID"]!=null)
        {
            pid = DataConverter.CLng(Request.QueryString["PID"]);
        }
       GetCurrentPic();
    }
    private void GetCurrentPic()
    {
        ZoomLa.Model.M_Print mp = bpbll.GetSelect(pid);
        //只显示自己的印刷品
        ImgUrl = mp.P_UserID == bubll.GetLogin().UserID ? mp.P_PrintUrl : "";
        DataTable dt =bpbll.Select_Where(" P_UserID=" + bubll.GetLogin().UserID, "*", "P_AddTime desc");
        int i = 0;
       for (i=0;i<dt.Rows.Count;i++ )
       {
           if (dt.Rows[i]["P_ID"].ToString()==pid.ToString())
           {
               break;
           }
       }
           // After the loop, i is the item's position. If pid isn't in the list, i equals the row
           // count, so only a previous link, to the last row, is shown.
           if (i-1>=0)
           {
               tdUp.InnerHtml = "<a href='?PID=" + dt.Rows[i - 1]["P_ID"].ToString() + "'>上一张</a>";
           }
           if (i+1<dt.Rows.Count)
           {
               tdDown.InnerHtml = "<a href='?PID=" + dt.Rows[i + 1]["P_ID"].ToString() + "'>下一张</a>";
           }
    }
}
