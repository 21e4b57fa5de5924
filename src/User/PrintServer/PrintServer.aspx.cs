/*
 * Builds the design page for the print type named by the PID query string. The type's P_Ream XML
 * becomes a DataSet whose rows carry ShowType, ShowPic and ShowMask. Each row with all three
 * filled becomes a thumbnail that calls SetBG, and an obverse row, or else the first row, sets the
 * starting query string in js. SetImg also fills w, h and the hidden fields hfImg and hfMack. When
 * P_Mask is 2, the comma-separated P_MaskUrl list adds thumbnails that call SetMask, and the
 * installed font families fill ddlFontType.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ZoomLa.Common;
using ZoomLa.BLL;

public partial class User_PrintServer_PrintServer : System.Web.UI.Page
{
    B_PrintType bptbll = new B_PrintType();
    protected string js = "";
    protected string bl="";
    protected string w = "";
    protected string h = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.QueryString["PID"] != null)
        {
            ZoomLa.Model.M_PrintType mpt = bptbll.GetSelect(DataConverter.CLng(Request.QueryString["PID"].ToString()));
            DataSet ds = function.XmlToTable(mpt.P_Ream);
            bl = mpt.P_Proportion;
            #region 前台效果页面
            //前台效果页面
            StringBuilder sb4 = new StringBuilder();
            for (int m = 0; m < ds.Tables.Count; m++)
            {
                for (int i = 0; i < ds.Tables[m].Rows.Count; i++)
                {
                    if (ds.Tables[m].Rows[i]["ShowType"].ToString() == "obverse")
                    {
                        // Each obverse row overwrites js, so the last obverse row across all
                        // tables sets the starting view and the hidden fields.
                        js = SetImg(ds.Tables[m].Rows[i]["ShowPic"].ToString(), ds.Tables[m].Rows[i]["ShowMask"].ToString()) + "&mcOrient=obverse";
                    }
                    if (ds.Tables[m].Rows[i]["ShowType"].ToString() != "" && ds.Tables[m].Rows[i]["ShowPic"].ToString() != "" && ds.Tables[m].Rows[i]["ShowMask"].ToString() != "")
                    {
                        sb4.Append("<img src='" + ds.Tables[m].Rows[i]["ShowPic"].ToString() + "' onclick=\"SetBG('" + ds.Tables[m].Rows[i]["ShowPic"].ToString() + "','" + ds.Tables[m].Rows[i]["ShowMask"].ToString() + "','" + ds.Tables[m].Rows[i]["ShowType"].ToString() + "')\" style='cursor:pointer' width='100px' />&nbsp; &nbsp;");
                    }
                }
            }
            Label1.Text = sb4.ToString();

            // With no obverse row, the first row of the first table is used, and its own ShowType
            // is passed as mcOrient; Rows[0] needs that table to have at least one row.
            if (string.IsNullOrEmpty(js) && ds.Tables.Count > 0)
            {
                js = SetImg(ds.Tables[0].Rows[0]["ShowPic"].ToString(), ds.Tables[0].Rows[0]["ShowMask"].ToString()) + "&mcOrient=" + ds.Tables[0].Rows[0]["ShowType"].ToString();
            }
            #endregion
            #region 遮罩
            //遮罩
            StringBuilder sb = new StringBuilder();
            // Mask thumbnails appear only when P_Mask is 2; empty entries between commas are
            // dropped.
            if (mpt.P_Mask == 2)
            {
                string[] strName = (mpt.P_MaskUrl).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < strName.Length; i++)
                {
                    sb.Append("<img  src=\"" + strName[i].ToString() + "\" onclick=\"SetMask('" + strName[i].ToString() + "')\"  style='cursor:pointer' width='100px' >");
                }
            }
            Label2.Text = sb.ToString();
            #endregion 
            #region 绑定字体类型
            //绑定字体类型
            for (int j = 0; j < System.Drawing.FontFamily.Families.Length; j++)
            {
                this.ddlFontType.Items.Add(new ListItem(System.Drawing.FontFamily.Families[j].Name, System.Drawing.FontFamily.Families[j].Name));
            }
            #endregion
        }
    }
    /// <summary>
    /// 设置图片
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    private string SetImg(string str,string mask)
    {
        //获取图片宽度和高度
        if (!string.IsNullOrEmpty(str))
        {
            // The Replace collapses a backslash-slash pair into a slash. If the file is missing, w
            // and h keep whatever values they held before.
            string imgpath = Server.MapPath(str).Replace("\\/", "/");
            if (FileSystemObject.IsExist(imgpath, FsoMethod.File))
            {
                System.Drawing.Image img = System.Drawing.Image.FromFile(imgpath);
                w = img.Width.ToString();
                h = img.Height.ToString();
            }
        }
        // js holds only the Mask suffix here; the caller then overwrites js with the returned
        // string.
        js = "&Mask=" + mask;
        // Each hidden field holds one comma-separated record ended by a pipe, with the path in the
        // fifth field (index 4), the field ShowPrint reads as a layer path.
        hfMack.Value = "0,2,0,0," + mask + ",0,0|";
        hfImg.Value ="0,1,0,0,"+ str+",0,0|";
        // For str "/a.jpg", mask "/m.png" and a 300 by 200 image, this returns
        // "?Bottom=/a.jpg&h=200&w=300&Mask=/m.png".
        return "?Bottom=" + str + "&h=" + h + "&w=" + w + js;
    }
}
