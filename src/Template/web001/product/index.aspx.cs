/*
 * Renders a product category page. Page_Load turns the SortID query value into an integer string
 * and loads the category row to set the title. It writes that category's Content HTML into
 * Literal1. LoadProductlist then reads the category's PLDisplay and PLDisplayCS columns and picks
 * one of three HTML builders, whose output goes into Literal2. Each builder queries Kr_Product for
 * the category and concatenates inline style blocks with list items that link to ProductView.aspx.
 * The two grid builders also append the products of the direct child categories. PageBase.OnInit
 * runs before Page_Load, so on a non-postback request a closed site ends the response before any
 * of this code runs.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace evleren.Template.web001.product
{
    /// <summary>
    /// Every builder returns one HTML string. The product, child-category and Content values are
    /// concatenated into it without encoding.
    /// </summary>
    public class index : evleren.sk.PageBase
    {
        protected Literal LocateLiteral;
        /// <summary>
        /// Holds the category's Content HTML, set on every load and not only on the first request.
        /// </summary>
        protected Literal Literal1;
        /// <summary>
        /// Holds the product listing. It stays unset when the category's PLDisplay is not 1, 2 or
        /// 3.
        /// </summary>
        protected Literal Literal2;

        protected void Page_Load(object sender, EventArgs e)
        {
            // ToSqlInt maps a missing or non-numeric value to "0", so the concatenated queries
            // below always get an integer literal. For example "12" gives "12", " 7" gives "7" and
            // "abc" gives "0".
            string SortID = ToSqlInt(Request["SortID"]);
            //获取要信息并提示相关信息
            DataSet ds = LoadProductSortPageData(SortID);
            // With PageType "product" the title is built from SortName. A SortID with no matching
            // row leaves the title empty.
            this.Page.Title = SetPageTitle(ds, "product");

            // This resolves to the static string overload in this class, not the DataSet overload
            // in PageBase, so it runs its own query.
            Literal1.Text = GetPageContent(SortID);//PageType
            LoadProductlist(SortID);
        }

        #region LoadProductlist 加载产品列表
        /// <summary>
        /// Maps the category's PLDisplay value to a layout. A value of 1 gives an image grid with
        /// 1, 3 or 4 per row, 2 gives an image-and-abstract grid with 1 or 2 per row, and 3 gives a
        /// table. Any other value, or no matching row, renders nothing.
        /// </summary>
        public void LoadProductlist(string SortID)
        {
            int PLDisplay = 0;
            string PLDisplayCS = "";
            string strRes = "Select * From Kr_ProductSort where SortID=" + SortID;
            DataSet dsRes = evleren.sk.SqlHelper.CreateDataSet(strRes);
            foreach (DataRow drRes in dsRes.Tables[0].Rows)
            {
                // When several rows match, the last row's value is kept. Trimming lets a stored "
                // 3" match "3".
                PLDisplayCS = drRes["PLDisplayCS"].ToString();
                PLDisplayCS = PLDisplayCS.Trim();
                // Values are summed, so a single matching row gives exactly its PLDisplay. An
                // empty or non-numeric column makes Convert.ToInt16 throw FormatException.
                PLDisplay = PLDisplay + Convert.ToInt16(drRes["PLDisplay"].ToString());
            }
            if (PLDisplay == 1)
            {
                // && binds tighter than ||, so this reads (not "3" and not "4") or empty. Any
                // other value, such as "2" or "", falls back to one item per row.
                if (PLDisplayCS != "3" && PLDisplayCS != "4" || string.IsNullOrEmpty(PLDisplayCS))
                {
                    Literal2.Text = BuildProductGrid(SortID, 1);
                }
                if (PLDisplayCS == "3")
                {
                    Literal2.Text = BuildProductGrid(SortID, 3);
                }
                if (PLDisplayCS == "4")
                {
                    Literal2.Text = BuildProductGrid(SortID, 4);
                }
            }
            if (PLDisplay == 2)
            {
                // Any value other than "1" or "2", including empty, gives the single-column
                // layout, the same result as an explicit "1".
                if (PLDisplayCS != "1" && PLDisplayCS != "2" || string.IsNullOrEmpty(PLDisplayCS))
                {
                    Literal2.Text = BuildProductDescGrid(SortID, 1);
                }
                if (PLDisplayCS == "1")
                {
                    Literal2.Text = BuildProductDescGrid(SortID, 1);
                }
                if (PLDisplayCS == "2")
                {
                    Literal2.Text = BuildProductDescGrid(SortID, 2);
                }
            }
            if (PLDisplay == 3)
            {
                // The table layout ignores PLDisplayCS.
                Literal2.Text = BuildProductTable(SortID);
            }
        }
        #endregion 

        #region GetPageContent 页面内容信息提取
        /// <summary>
        /// Concatenates the Content of every matching category row, in SortSeq order, inside a
        /// full-width floated div. No rows gives an empty wrapper. SortID is concatenated as is, so
        /// callers pass an integer string, as Page_Load does.
        /// </summary>
        public static string GetPageContent(string SortID)
        {
            string OutWeb = "<div style='float:left;width:100%;height:auto;'>";
            string strRes = "Select * From Kr_ProductSort where SortID=" + SortID + " Order By SortSeq";
            DataSet dsRes = evleren.sk.SqlHelper.CreateDataSet(strRes);
            foreach (DataRow drRes in dsRes.Tables[0].Rows)
            {
                OutWeb += drRes["Content"].ToString();
            }
            OutWeb += "</div>";
            // The clearing div makes later markup start below the floated wrapper instead of
            // beside it.
            OutWeb += "<div style='clear:both;'></div>";
            return OutWeb;
        }
        #endregion


        #region BuildProductGrid
        /// <summary>
        /// BuildProductGrid
        /// </summary>
        /// <param name="SortID">栏目ID</param>
        /// <param name="RowsN">每行显示几个</param>
        /// <returns></returns>
        public static string BuildProductGrid(string SortID, int RowsN)
        {
            // Only RowsN 3 and 4 emit a style block. RowsN 1 emits none and leaves item sizing to
            // other styles.
            string OutWeb = "";
            if (RowsN == 3)
            {
                OutWeb = "<style>";
                // Three items of 215px plus two 21px gaps take 687px, because the third item of
                // each row drops its margin.
                OutWeb += ".productlist li{float:left;margin:0px 21px 30px 0px;list-style-type:none;text-align:center;line-height:20px;width:215px;height:215px;border: dotted 0px #f00;}";
                OutWeb += ".productlist li img{max-width:215px;max-height:215px;border: dotted 1px #ddd;} ";
                OutWeb += ".productlist li a:hover img{max-width:215px;border: dotted 1px #aaa;} ";
                OutWeb += "</style>";
            }
            if (RowsN == 4)
            {
                OutWeb = "<style>";
                // Four items of 160px plus three 17px gaps take 691px. Here the images are forced
                // to 160x140, while the 3-per-row layout only caps them.
                OutWeb += ".productlist li{float:left;margin:0px 17px 30px 0px;list-style-type:none;text-align:center;line-height:20px;width:160px;height:180px;border: dotted 0px #f00;}";
                OutWeb += ".productlist li img{width:160px;height:140px;border: dotted 1px #ddd;} ";
                OutWeb += ".productlist li a:hover img{width:160px;height:140px;border: dotted 1px #aaa;} ";
                OutWeb += "</style>";
            }
            OutWeb += "<div class=\"productlist\" style=\"position:relative;float:left;margin-top:20px;width:100%;border: dotted 0px #f00;\">";
            // Products are numbered in id order, and that numbering drives the row-end test below.
            string strRes = "Select * From Kr_Product where SortID=" + SortID + " Order By id";
            DataSet dsRes = evleren.sk.SqlHelper.CreateDataSet(strRes);
            int SN = 0;
            foreach (DataRow drRes in dsRes.Tables[0].Rows)
            {
                // SN starts at 1. With RowsN 3, items 3, 6 and 9 take the zero right margin, and
                // with RowsN 1 every item does.
                SN++;
                // The last item of a row drops its right margin so that the row fits the width.
                if (SN % RowsN == 0)
                {
                    OutWeb += "<li style=\"margin-right:0px;\"><a href=\"ProductView.aspx?SortID=" + drRes["SortID"].ToString() + "&ID=" + drRes["ID"].ToString() + "\"><img src=\"" + drRes["SmallPic"].ToString() + "\" /><br/>" + drRes["ProductName"].ToString() + "</a></li>";
                }
                else
                {
                    OutWeb += "<li><a href=\"ProductView.aspx?SortID=" + drRes["SortID"].ToString() + "&ID=" + drRes["ID"].ToString() + "\"><img src=\"" + drRes["SmallPic"].ToString() + "\" /><br/>" + drRes["ProductName"].ToString() + "</a></li>";
                }
            }

            // Only direct children are included, in SortID order, and their items go into the same
            // container. SN does not carry into GetProductlist_1z, so child items never get the
            // row-end margin override.
            string strRs = "Select * From Kr_ProductSort where ParentID=" + SortID + " Order By SortID";
            DataSet dsRs = evleren.sk.SqlHelper.CreateDataSet(strRs);
            foreach (DataRow drRs in dsRs.Tables[0].Rows)
            {
                OutWeb += GetProductlist_1z(drRs["SortID"].ToString());
            }

            OutWeb += "</div>";
            OutWeb += "<div style='clear:both;'></div>";
            return OutWeb;
        }
        #endregion

        #region GetProductlist_1z
        /// <summary>
        /// Returns plain li items for one category with no container and no style block. It relies
        /// on the caller's productlist div for layout and returns "" when the category has no
        /// products.
        /// </summary>
        public static string GetProductlist_1z(string SortID)
        {
            string OutWeb = "";
            string strRes = "Select * From Kr_Product where SortID=" + SortID + " Order By ID";
            DataSet dsRes = evleren.sk.SqlHelper.CreateDataSet(strRes);
            foreach (DataRow drRes in dsRes.Tables[0].Rows)
            {
                OutWeb += "<li><a href=\"ProductView.aspx?SortID=" + drRes["SortID"].ToString() + "&ID=" + drRes["ID"].ToString() + "\"><img src=\"" + drRes["SmallPic"].ToString() + "\" /><br/>" + drRes["ProductName"].ToString() + "</a></li>";
            }
            return OutWeb;
        }
        #endregion


        #region BuildProductDescGrid
        /// <summary>
        /// BuildProductDescGrid
        /// </summary>
        /// <param name="SortID"></param>
        /// <param name="RowsN">排列列数如1,2</param>
        /// <returns></returns>
        public static string BuildProductDescGrid(string SortID, int RowsN)
        {
            string OutWeb = "";
            // RowsN 1 gives 600px items with a 440px text column floated right. RowsN 2 gives
            // 340px items with a 185px text column, so two items plus one 15px gap take 695px.
            if (RowsN == 1)
            {
                OutWeb = "<style>";
                OutWeb += ".productlist li{float:left;margin:0px 15px 30px 0px;list-style-type:none;text-align:center;line-height:20px;width:600px;height:140px;border: dotted 0px #f00;}";
                OutWeb += ".productlist li img{max-width:140px;max-height:140px;border: dotted 1px #ddd;} ";
                OutWeb += ".productlist li .txt{float:right;text-align:left;width:440px;} ";
                OutWeb += ".productlist li a:hover img{max-width:140px;border: dotted 1px #aaa;} ";
                OutWeb += ".productlist li a{font-weight:bold;} ";
                OutWeb += "</style>";
            }
            // Other RowsN values emit no style block, but the item markup is still produced.
            if (RowsN == 2)
            {
                OutWeb = "<style>";
                OutWeb += ".productlist li{float:left;margin:0px 15px 30px 0px;list-style-type:none;text-align:center;line-height:20px;width:340px;height:140px;border: dotted 0px #f00;}";
                OutWeb += ".productlist li img{max-width:140px;max-height:140px;border: dotted 1px #ddd;} ";
                OutWeb += ".productlist li .txt{float:right;text-align:left;width:185px;border: dotted 0px #ddd;} ";
                OutWeb += ".productlist li a:hover img{max-width:140px;border: dotted 1px #aaa;} ";
                OutWeb += ".productlist li a{font-weight:bold;} ";
                OutWeb += "</style>";
            }
            OutWeb += "<div class=\"productlist\" style=\"position:relative;float:left;margin-top:20px;width:100%;border: dotted 0px #f00;\">";
            string strRes = "Select * From Kr_Product where SortID=" + SortID + " Order By id";
            DataSet dsRes = evleren.sk.SqlHelper.CreateDataSet(strRes);
            int SN = 0;
            foreach (DataRow drRes in dsRes.Tables[0].Rows)
            {
                SN++;
                // Same row-end rule as the image grid. With RowsN 1 every item drops its right
                // margin.
                if (SN % RowsN == 0)
                {
                    // The image and the name link to the same ProductView URL. Only "\r\n" pairs
                    // in Abstract become <br>, so a lone "\n" stays as is.
                    OutWeb += "<li style=\"margin-right:0px;\"><div style='float:left;'><a href=\"ProductView.aspx?SortID=" + drRes["SortID"].ToString() + "&ID=" + drRes["ID"].ToString() + "\"><img src=\"" + drRes["SmallPic"].ToString() + "\" /></a></div><div class='txt'><a href=\"ProductView.aspx?SortID=" + drRes["SortID"].ToString() + "&ID=" + drRes["ID"].ToString() + "\">" + drRes["ProductName"].ToString() + "</a><br>" + drRes["Abstract"].ToString().Replace("\r\n", "<br>") + "</div></li>";
                }
                else
                {
                    OutWeb += "<li><div style='float:left;'><a href=\"ProductView.aspx?SortID=" + drRes["SortID"].ToString() + "&ID=" + drRes["ID"].ToString() + "\"><img src=\"" + drRes["SmallPic"].ToString() + "\" /></a></div><div class='txt'><a href=\"ProductView.aspx?SortID=" + drRes["SortID"].ToString() + "&ID=" + drRes["ID"].ToString() + "\">" + drRes["ProductName"].ToString() + "</a><br>" + drRes["Abstract"].ToString().Replace("\r\n", "<br>") + "</div></li>";
                }
            }

            // Appends the products of direct child categories through GetProductlist_2z, again
            // without row-end numbering.
            string strRs = "Select * From Kr_ProductSort where ParentID=" + SortID + " Order By SortID";
            DataSet dsRs = evleren.sk.SqlHelper.CreateDataSet(strRs);
            foreach (DataRow drRs in dsRs.Tables[0].Rows)
            {
                OutWeb += GetProductlist_2z(drRs["SortID"].ToString());
            }

            OutWeb += "</div>";
            OutWeb += "<div style='clear:both;'></div>";
            return OutWeb;
        }
        #endregion

        #region GetProductlist_2z
        /// <summary>
        /// Produces the same image-plus-text markup as BuildProductDescGrid for one category,
        /// without the margin override. It returns "" when the category has no products.
        /// </summary>
        public static string GetProductlist_2z(string SortID)
        {
            string OutWeb = "";
            string strRes = "Select * From Kr_Product where SortID=" + SortID + " Order By ID";
            DataSet dsRes = evleren.sk.SqlHelper.CreateDataSet(strRes);
            foreach (DataRow drRes in dsRes.Tables[0].Rows)
            {
                OutWeb += "<li style=\"\"><div style='float:left;'><a href=\"ProductView.aspx?SortID=" + drRes["SortID"].ToString() + "&ID=" + drRes["ID"].ToString() + "\"><img src=\"" + drRes["SmallPic"].ToString() + "\" /></a></div><div class='txt'><a href=\"ProductView.aspx?SortID=" + drRes["SortID"].ToString() + "&ID=" + drRes["ID"].ToString() + "\">" + drRes["ProductName"].ToString() + "</a><br>" + drRes["Abstract"].ToString().Replace("\r\n", "<br>") + "</div></li>";
            }
            return OutWeb;
        }
        #endregion


        #region BuildProductTable
        /// <summary>
        /// BuildProductTable
        /// </summary>
        /// <param name="SortID"></param>
        /// <returns></returns>
        public static string BuildProductTable(string SortID)
        {
            // The cell widths 140+140+120+120+102 plus four 2px left margins add up to 630px, the
            // li width, so header and rows line up on one line.
            string OutWeb = "<style>";
            OutWeb += ".productlist li{float:left;margin:0px 25px 15px 0px;list-style-type:none;text-align:center;line-height:20px;width:630px;height:110px;border-bottom: solid 1px #aaa;}";
            OutWeb += ".productlist li img{width:140px;height:110px;border: dotted 0px #ddd;} ";
            OutWeb += ".productlist li a:hover img{width:140px;height:110px;border: dotted 0px #aaa;} ";
            OutWeb += ".productlist li a{font-weight:bold;} ";
            OutWeb += "</style>";
            OutWeb += "<div class=\"productlist\" style=\"position:relative;float:left;width:100%;border: dotted 0px #f00;\">";
            //标题部分

            OutWeb += "<div>";
            OutWeb += "<div style='float:left;width:140px;height:20px;background:#ccc;'>图片</div>";
            OutWeb += "<div style='float:left;text-align:left;width:140px;height:20px;margin-left:2px;background:#ccc;'>名称/说明</div>";
            OutWeb += "<div style='float:left;text-align:left;width:120px;height:20px;margin-left:2px;background:#ccc;'>字段一</div>";
            OutWeb += "<div style='float:left;text-align:left;width:120px;height:20px;margin-left:2px;background:#ccc;'>字段二</div>";
            OutWeb += "<div style='float:left;text-align:left;width:102px;height:20px;margin-left:2px;background:#ccc;'>字段三</div>";
            OutWeb += "</div>";
            // Unlike the grids, the table does not include child categories.
            string strRes = "Select * From Kr_Product where SortID=" + SortID + " Order By id";
            DataSet dsRes = evleren.sk.SqlHelper.CreateDataSet(strRes);
            foreach (DataRow drRes in dsRes.Tables[0].Rows)
            {
                OutWeb += "<li>";
                OutWeb += "<div style='float:left;'><a href=\"\"><img src=\"images/p1.jpg\" /></a></div>";
                OutWeb += "<div style='float:left;text-align:left;width:140px;height:110px;margin-left:2px;background:#efefef;'><a href=\"\">" + drRes["ProductName"].ToString() + "</a><br>" + drRes["Abstract"].ToString().Replace("\r\n", "<br>") + "</div>";
                // CS1, CS2 and CS3 fill the three extra columns under the last three captions,
                // with "\r\n" turned into <br>.
                OutWeb += "<div style='float:left;text-align:left;width:120px;height:110px;margin-left:2px;background:#efefef;'>" + drRes["CS1"].ToString().Replace("\r\n", "<br>") + "</div>";
                OutWeb += "<div style='float:left;text-align:left;width:120px;height:110px;margin-left:2px;background:#efefef;'>" + drRes["CS2"].ToString().Replace("\r\n", "<br>") + "</div>";
                OutWeb += "<div style='float:left;text-align:left;width:102px;height:110px;margin-left:2px;background:#efefef;'>" + drRes["CS3"].ToString().Replace("\r\n", "<br>") + "</div>";
                OutWeb += "</li>";
            }
            OutWeb += "</div>";
            OutWeb += "<div style='clear:both;'></div>";
            return OutWeb;
        }
        #endregion
    }
}
