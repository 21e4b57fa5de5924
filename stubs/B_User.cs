// Stand-in for ZoomLa's sign-in (ZoomLa.BLL.B_User, ZoomLa.Model.M_UserInfo): the signed-in user is the
// number in the UserID cookie, which stubs/Login.html sets. Built into src/Bin/ by the Makefile.
using System.Web;

namespace ZoomLa.Model
{
    public class M_UserInfo
    {
        public int UserID;
    }
}

namespace ZoomLa.BLL
{
    public class B_User
    {
        /// <summary>
        /// 登录的用户，没有登录时UserID为0
        /// </summary>
        public ZoomLa.Model.M_UserInfo GetLogin()
        {
            ZoomLa.Model.M_UserInfo mu = new ZoomLa.Model.M_UserInfo();
            HttpCookie cookie = HttpContext.Current.Request.Cookies["UserID"];
            if (cookie != null)
            {
                int.TryParse(cookie.Value, out mu.UserID);
            }
            return mu;
        }
        public bool CheckLogin()
        {
            return GetLogin().UserID != 0;
        }
        /// <summary>
        /// 没有登录时转到登录页
        /// </summary>
        public void CheckIsLogin()
        {
            if (!CheckLogin())
            {
                HttpContext.Current.Response.Redirect("/User/Login.aspx");
            }
        }
    }
}
