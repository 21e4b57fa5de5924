/*
 * Lists the logged-in user's saved print items in the EGV grid, newest first by P_AddTime, and
 * deletes one when a row raises the del2 command. Page_Load requires a login and binds only on the
 * first request. Paging and deleting both rebind from the database, so the grid shows the current
 * rows.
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

public partial class User_PrintServer_ImageList : System.Web.UI.Page
{
    B_Print bpbll = new B_Print();
    B_User bubll = new B_User();
    B_PrintType bptbll = new B_PrintType();
    protected void Page_Load(object sender, EventArgs e)
    {
        bubll.CheckIsLogin();
        if (!IsPostBack)
        {
            Bind();
        }
    }
    private void Bind()
    {
        //绑定这个人的数据
        DataTable dt = bpbll.Select_Where(" P_UserID=" + bubll.GetLogin().UserID, "*", "P_AddTime desc");
        this.EGV.DataSource = dt;
        EGV.DataBind();
    }
    protected void EGV_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        EGV.PageIndex = e.NewPageIndex;
        Bind();
    }
    protected void EGV_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // CommandName is lower-cased, so del2 matches in any case, and CommandArgument is read as
        // the item's numeric ID.
        switch (e.CommandName.ToLower())
        {
            case "del2":
                bpbll.GetDelete(DataConverter.CLng(e.CommandArgument));
                Bind();
                break;
        }

            }
}
