/*
 * Composes a print image from the layers posted in hfImg and lets a logged-in user save it as a
 * print record. The last non-empty ShowMask in the type's P_Ream gives the canvas size. Each
 * layer's bytes and fields go to B_Print, which writes a JPEG into the upload folder. Page_Load
 * stores pid, item, dir and imgName in fields, and Button1_Click reads them later in the same
 * postback.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;
using ZoomLa.Common;
using ZoomLa.BLL;
using System.IO; 
public partial class User_PrintServer_ShowPrint : System.Web.UI.Page
{
    B_PrintType bptbll = new B_PrintType();
    protected void Page_Load(object sender, EventArgs e)
    {
        //判断传过来的ID是否合法
        if (Request.QueryString["PID"] != null && Request.QueryString["Item"] != null&&hfImg.Value!="")
        {//分配属性数组
            B_PrintType pt = new B_PrintType();
            string maskUrl = "";
            ZoomLa.Model.M_PrintType mpt=pt.GetSelect(Convert.ToInt32(Request.QueryString["PID"].ToString()));
            MatchCollection matches;
            // The lazy group captures each ShowMask's text, and the loop keeps the last non-empty
            // one.
            string pattern = "<ShowMask>(?<name>.*?)</ShowMask>";
            matches = Regex.Matches(mpt.P_Ream, pattern, RegexOptions.IgnoreCase);
            foreach (Match match in matches)
            {
                if (match.Groups["name"].ToString().Length > 0)  //判读有无匹配到值
                {
                    maskUrl = match.Groups["name"].ToString();
                    }
            }
            if (maskUrl.Length>0)
            {
                string strPath = Server.MapPath(maskUrl);
                FileStream fs = new FileStream(strPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                System.Drawing.Image img = System.Drawing.Image.FromStream(fs);
                // A visitor who is not logged in still gets the preview, but Button1 is hidden.
                if (!buser.CheckLogin())
                {
                    Button1.Visible = false;
                    Label2.Text= "请先<a href='javascript:void{}' onclick='javascript:window.open(\"/user/Login.aspx\"); window.close();'>登陆</a>，才能保存图片";
                }
                string valueField = hfImg.Value;
                // For example, "0,1,0,0,/a.jpg,0,0|" gives one record; the empty entry after the
                // trailing pipe is dropped.
                string[] Pimg = valueField.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                pid = Request.QueryString["PID"].ToString();
                item = Request.QueryString["Item"].ToString() ;
                ArrayList ImgSpec = new ArrayList();
                ArrayList ItemSpec = new ArrayList();
                for (int j = 0; j < Pimg.Length; j++)
                {
                    string[] itemoImg = Pimg[j].Split(',');
                    ItemSpec.Add(itemoImg);
                    // Records whose first field is 2 get a placeholder object in ImgSpec, so
                    // ImgSpec and ItemSpec stay index-aligned.
                    if (itemoImg[0].ToString() != "2")
                    {
                        ImgSpec.Add(setPhotoByte((Request.PhysicalApplicationPath + itemoImg[4]).Replace("\\/", "\\")));
                    }
                    else
                    {
                        ImgSpec.Add(new object());
                    }
                }
                imgName = DataSecurity.MakeFileRndName();
                // The JPEG is written to FlashImgUpload/type/ under the configured upload
                // directory, with a random file name.
                dir = VirtualPathUtility.AppendTrailingSlash(ZoomLa.Components.SiteConfig.SiteOption.UploadDir) + "FlashImgUpload/type/";
                foldername = FileSystemObject.CreateFileFolder((Request.PhysicalApplicationPath + dir).Replace("\\/", "\\"), HttpContext.Current);
                FileSystemObject.CreateFileFolder(foldername, HttpContext.Current);
                tphc(foldername, imgName, ImgSpec, ItemSpec, img.Width, img.Height);
                img.Dispose();
                fs.Close();
            }
        }
    }
    //合成图片
    string foldername = "", dir = "", imgName = "",pid="",item="";
    /// <summary>
    /// Passes the layer bytes and their field arrays to B_Print for composing, then writes the
    /// bytes into the folder. The preview URL is built from the dir and imgName fields, not from
    /// the arguments.
    /// </summary>
    public void tphc(string fileFoldUrl, string fileName, ArrayList _alMemo, ArrayList _alMemo2, int _width, int _height)
    {
        byte[] bytPhoto = bpbll.get_tphcMemo(_alMemo, _alMemo2, _width, _height);

        bpbll.view_picture(fileFoldUrl, fileName,bytPhoto);
     
        Label1.Text = "<img src='" + dir + imgName + ".jpg' />";
    }
    /// <summary>
    /// 路径
    /// </summary>
    /// <param name="photoPath"></param>
    /// <returns></returns>
    private byte[] setPhotoByte(string photoPath)
    {
        //获得图片大小并转换成二进制，只读站点目录内的文件
        string strPath = Path.GetFullPath(photoPath);
        // GetFullPath resolves ".." segments before the ordinal prefix test, and a path outside
        // the site root throws HTTP 400.
        if (!strPath.StartsWith(Request.PhysicalApplicationPath, StringComparison.Ordinal))
        {
            throw new HttpException(400, "图片不在站点目录内");
        }
        FileStream fs = new FileStream(strPath, FileMode.Open, FileAccess.Read);
        byte[] PhotoByte = new byte[fs.Length];
        fs.Read(PhotoByte, 0, PhotoByte.Length);
        fs.Close();
        return PhotoByte;
    }
    
    B_User buser = new B_User();
    B_Print bpbll = new B_Print();
    protected void Button1_Click(object sender, EventArgs e)
    {
        //验证是否登陆，如果没登录则到登录页面
        buser.CheckIsLogin();
        //判断传过来的ID是否合法,如果合法，则添加
        if(Request.QueryString["PID"] != null)
        {
            // If Page_Load composed nothing in this postback, pid, item, dir and imgName are still
            // empty strings.
            ZoomLa.Model.M_Print mp = new ZoomLa.Model.M_Print();
            mp.P_AddTime = DateTime.Now;
            mp.P_Ream = hfImg.Value;
            mp.P_State = 1;
            mp.P_Type_ID = DataConverter.CLng(pid);
            mp.P_PrintUrl =dir+imgName + ".jpg";
            mp.P_UserID = buser.GetLogin().UserID;
            mp.P_PID = DataConverter.CLng(item);
            bpbll.GetInsert(mp);

            //向父级页面输入值
            string thisresult = "{'P_AddTime':'" + mp.P_AddTime + "'" +
                              ",'P_Ream':'" + HttpUtility.JavaScriptStringEncode(mp.P_Ream) + "'" +
                              ",'P_State':'" + mp.P_State + "'" +
                              ",'P_Type_ID':'" + mp.P_Type_ID + "'" +
                              ",'P_PrintUrl':'" + mp.P_PrintUrl + "'" +
                              ",'P_UserID':'" + mp.P_UserID + "'" +
                              ",'P_PID':'" + mp.P_PID + "'}";
            Response.Write("<script> window.onload = function(){ shoImg(" + thisresult + "); } </script>");
         }
    }
}
