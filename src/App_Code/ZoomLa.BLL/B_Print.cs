/*
 * Reads, inserts and deletes rows of the ZL_Print table through SqlHelper, and composes a JPEG
 * from image and text items on a white canvas. GetSelect builds on Select_Where and fills the
 * model only when a row matches. get_tphcMemo draws items in list order, so later items cover
 * earlier ones, and view_picture writes such bytes to disk.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using ZoomLa.Common;
using ZoomLa.Model;

namespace ZoomLa.BLL
{
    public class B_Print
    {
        public DataTable Select_Where(string where, string fields, string order)
        {
            // The three pieces are spliced into the statement as given, so each must be a complete
            // SQL fragment; for example where "P_ID=5", fields "*", order "P_ID" gives SELECT *
            // FROM ZL_Print WHERE P_ID=5 ORDER BY P_ID.
            return SqlHelper.ExecuteTable("SELECT " + fields + " FROM ZL_Print WHERE " + where + " ORDER BY " + order);
        }
        /// <summary>
        /// 没有该印刷品时返回空的模型
        /// </summary>
        public M_Print GetSelect(int id)
        {
            M_Print mp = new M_Print();
            DataTable dt = Select_Where("P_ID=" + id, "*", "P_ID");
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                // When no row matches, P_ID stays 0 and the strings stay empty, which is how
                // callers can tell the item was not found.
                mp.P_ID = id;
                mp.P_AddTime = Convert.ToDateTime(dr["P_AddTime"]);
                mp.P_Ream = dr["P_Ream"].ToString();
                // Null or non-numeric columns become 0 through CLng.
                mp.P_State = DataConverter.CLng(dr["P_State"]);
                mp.P_Type_ID = DataConverter.CLng(dr["P_Type_ID"]);
                mp.P_PrintUrl = dr["P_PrintUrl"].ToString();
                mp.P_UserID = DataConverter.CLng(dr["P_UserID"]);
                mp.P_PID = DataConverter.CLng(dr["P_PID"]);
            }
            return mp;
        }
        public void GetInsert(M_Print mp)
        {
            // Runs through ExecuteTable even though nothing is returned; the values bind to @0 to
            // @6 in column order.
            SqlHelper.ExecuteTable("INSERT INTO ZL_Print(P_AddTime,P_Ream,P_State,P_Type_ID,P_PrintUrl,P_UserID,P_PID) VALUES(@0,@1,@2,@3,@4,@5,@6)",
                mp.P_AddTime, mp.P_Ream, mp.P_State, mp.P_Type_ID, mp.P_PrintUrl, mp.P_UserID, mp.P_PID);
        }
        public void GetDelete(int id)
        {
            SqlHelper.ExecuteTable("DELETE FROM ZL_Print WHERE P_ID=@0", id);
        }
        /// <summary>
        /// 在白色画布上依次画出各项（图片或文字），返回JPEG
        /// </summary>
        /// <param name="pictures">各项的图片数据，文字项不用</param>
        /// <param name="items">各项：类型,层,x,y,图片或文字,宽或字体,高或字号</param>
        public byte[] get_tphcMemo(ArrayList pictures, ArrayList items, int width, int height)
        {
            using (Bitmap bmp = new Bitmap(width, height))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                for (int i = 0; i < items.Count; i++)
                {
                    string[] item = (string[])items[i];
                    // Index 0 is the type, 2 and 3 the position, 5 the width or font name, 6 the
                    // height or font size; for text items, a parses the font name and ends up 0.
                    int x = DataConverter.CLng(item[2]), y = DataConverter.CLng(item[3]), a = DataConverter.CLng(item[5]), b = DataConverter.CLng(item[6]);
                    // Only type "2" is text; any other value is drawn as an image.
                    if (item[0] == "2")
                    {
                        // b is the font size in points, the default unit of this Font constructor.
                        using (Font font = new Font(item[5], b))
                        {
                            g.DrawString(item[4], font, Brushes.Black, x, y);
                        }
                    }
                    else
                    {
                        // pictures is indexed in step with items, so it needs an entry at the
                        // index of each image item.
                        Image img = Image.FromStream(new MemoryStream((byte[])pictures[i]));
                        // A zero width or height stretches the image over the whole canvas and
                        // ignores x and y; for example width "0" on an 800×600 canvas draws it at
                        // 0,0 as 800×600.
                        if (a == 0 || b == 0)
                        {
                            g.DrawImage(img, 0, 0, width, height);
                        }
                        else
                        {
                            g.DrawImage(img, x, y, a, b);
                        }
                        img.Dispose();
                    }
                }
                MemoryStream ms = new MemoryStream();
                bmp.Save(ms, ImageFormat.Jpeg);
                return ms.ToArray();
            }
        }
        public void view_picture(string folder, string name, byte[] bytes)
        {
            // The folder and name are joined directly, so folder needs its trailing separator; an
            // existing file is overwritten.
            File.WriteAllBytes(folder + name + ".jpg", bytes);
        }
    }
}
