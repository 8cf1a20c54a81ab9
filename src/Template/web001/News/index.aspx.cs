/*
 * Renders one news category as an HTML list followed by numbered page links. Page_Load reads
 * SortID from the request, defaulting to 1. It loads page record 18 for the title and location
 * trail, then asks GetNewsList for the body. GetNewsList fetches one page of Kr_News rows through
 * GetPage, then calls GetPage again with a large page size to count the category's rows and work
 * out the page count. GetPage builds Jet SQL text that uses TOP and a subquery to skip earlier
 * pages, and hands it to SqlHelper.CreateDataSet.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using evleren.sk;
using System.Text;
namespace evleren.Template.web001.News
{
    public class index : evleren.sk.PageBase
    {
        protected Literal LocateLiteral;
        protected Literal Literal1;

        public static string ConnString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + HttpContext.Current.Server.MapPath(ConfigurationManager.AppSettings["DBConnectionString"]);

        protected void Page_Load(object sender, EventArgs e)
        {
            //获取新闻分类ID;
            string SortID = Request["SortID"];
            if (string.IsNullOrEmpty(SortID))
            {
                // A missing or empty SortID falls back to category 1, and the page links below
                // reuse this value.
                SortID = "1";//默认读取第一个栏目;
            }
            string PageID = "18";//请定义静态显示的页面ID;

            // The page record drives both the title and the location trail, so it is loaded once
            // and shared.
            DataSet ds = LoadPageData(PageID);
            Page.Title = SetPageTitle(ds, "page");//读取页面标题;
            LocateLiteral.Text = SetLocate(ds, "product");//设置当前位置;
            Literal1.Text = GetNewsList(SortID);//当前新闻栏目内容;



        }

        /// <summary>
        /// 获取分页
        /// </summary>
        /// <param name="pagesize">每页记录数</param>
        /// <param name="pageindex">当前页码</param>
        /// <param name="field">数据集合获取的栏目数</param>
        /// <param name="tablename">所查询的表名</param>
        /// <param name="orderfield">排序的字段</param>
        /// <param name="taxis">True升序排列 False降序排列</param>
        /// <param name="condition">查询的条件</param>
        /// <returns></returns>
        public DataSet GetPage(int pagesize, int pageindex, string field, string tablename, string orderfield, bool taxis, string condition)
        {

            string direction = "";
            if (taxis == true)
            {
                direction = "asc";
            }
            else
            {
                direction = "desc";
            }
            // Page 1 needs no skipping, so a plain TOP query is enough; the WHERE clause is added
            // only when the condition is non-empty.
            if (pageindex == 1)
            {
                string sql = "";
                if (condition == "")
                {
                    sql = "select top " + pagesize + " " + field + " from " + tablename + " order by " + orderfield + " " + direction;
                }
                else
                {
                    sql = "select top " + pagesize + " " + field + " from " + tablename + " where " + condition + " order by " + orderfield + " " + direction;
                }
                return SqlHelper.CreateDataSet(sql);


            }
            else
            {
                // pageindex is reused as the number of rows to skip: with pagesize 5 and page 3 it
                // becomes 10.
                pageindex = (pageindex - 1) * pagesize;
                string sql = "";
                if (condition == "")
                {
                    if (taxis == true)
                    {
                        // Ascending order keeps rows whose key is greater than every key among the
                        // first pageindex rows, so page 3 of size 5 starts after the 10th id. This
                        // assumes orderfield values are unique, because rows tied with a skipped
                        // key are left out too.
                        sql = "select top " + pagesize + " " + field + " from " + tablename + " where " + orderfield + ">all" +
                            "(select top " + pageindex + " " + orderfield + " from " + tablename + " order by " + orderfield + " " + direction + ") order by " + orderfield + " " + direction;
                    }
                    else
                    {
                        // Descending order mirrors this with <all, keeping only keys smaller than
                        // every skipped key.
                        sql = "select top " + pagesize + " " + field + " from " + tablename + " where " + orderfield + "<all" +
                            "(select top " + pageindex + " " + orderfield + " from " + tablename + " order by " + orderfield + " " + direction + ") order by " + orderfield + " " + direction;
                    }
                    return SqlHelper.CreateDataSet(sql);
                }
                else
                {

                    if (taxis == true)
                    {
                        // The condition is repeated inside the subquery so that the skipped rows
                        // are counted within the filtered set rather than the whole table.
                        sql = "select top " + pagesize + " " + field + " from " + tablename + " where " + condition + " and " + orderfield + ">all" +
                            "(select top " + pageindex + " " + orderfield + " from " + tablename + " where " + condition + " order by " + orderfield + " " + direction + ") order by " + orderfield + " " + direction;
                    }
                    else
                    {
                        sql = "select top " + pagesize + " " + field + " from " + tablename + " where " + condition + " and " + orderfield + "<all" +
                            "(select top " + pageindex + " " + orderfield + " from " + tablename + " where " + condition + " order by " + orderfield + " " + direction + ") order by " + orderfield + " " + direction;
                    }
                    return SqlHelper.CreateDataSet(sql);
                }
            }
        }
        /// <summary>
        /// 获取新闻分类的新闻列表;
        /// </summary>
        /// <param name="SortID">新闻分类ID；</param>
        /// <returns></returns>
        public string GetNewsList(string SortID)
        {
            // Five rows per page; the page count further down is derived from this same value.
            int PageSize = 5;//默认新闻每页显示掉数量；

            #region 定义分页变量

            //获取当前页码;

            int Page_index = 1;

            //定义查询字段

            string Field = "*";
            //定义查询表名
            string TableName = "Kr_News";
            //定义排序字段
            string OrderField = "id";
            //定义排序方式：Ture:升序、False：降序
            bool ascending = true;
            //定义查询条件
            int sortIdValue;
            // A SortID that is not an integer parses to 0, so the condition becomes SortID=0 and
            // only a number reaches the SQL text.
            int.TryParse(SortID, out sortIdValue);
            string Condition = "SortID=" + sortIdValue;

            #endregion

            if (Request["page"] != null)
            {
                // A non-numeric page, or one below 1, falls back to page 1; a page past the end
                // simply returns no rows.
                if (!int.TryParse(Request["page"], out Page_index) || Page_index < 1)
                {
                    Page_index = 1;
                }
            }

            string UrlTxt = "";

            System.Data.DataSet NewsListDS = GetPage(PageSize, Page_index, Field, TableName, OrderField, ascending, Condition);

            UrlTxt = UrlTxt + "<link href=" + SiteDir + "/News/css/News.css rel=\"stylesheet\" type=\"text/css\">\r\n";
            UrlTxt += "<ul class='newslist'>\r\n";

            // Each row becomes a list item linking to NewsView.aspx with its ID and SortID, with
            // AddTime shown as yyyy-MM-dd; AddTime must convert to a date or Convert.ToDateTime
            // throws.
            foreach (DataRow my in NewsListDS.Tables[0].Rows)
            {
                string dt = string.Format("{0:yyyy-MM-dd}", Convert.ToDateTime(my["AddTime"].ToString()));
                UrlTxt += "<li>\r\n";
                UrlTxt += "<div style='float:left;'><a href=NewsView.aspx?ID=" + my["ID"].ToString() + "&SortID=" + my["SortID"].ToString() + ">" + my["Title"].ToString() + "</a></div>\r\n";
                UrlTxt = UrlTxt + "<div style='float:right;'><font color=#999999>(" + dt + ")</font></div>\r\n";
                UrlTxt += "</li>\r\n";

            }

            UrlTxt += "</ul>\r\n";
            int PageNum = 0;//分页数字

            // Counting reuses GetPage as page 1 with TOP 10000, so the count never exceeds 10000
            // rows.
            DataSet PageListds = GetPage(10000, 1, Field, TableName, OrderField, ascending, Condition);
            int NewsCounts = PageListds.Tables[0].Rows.Count;

            // This is ceiling division: 12 rows give Num 2, and since 12 is not 10 there are 3
            // pages; 10 rows give exactly 2; 0 rows give 0 pages and no links.
            int Num = NewsCounts / PageSize;
            if (NewsCounts == (PageSize * Num))
            {
                PageNum = Num;
            }
            else
            {
                PageNum = Num + 1;
            }

            UrlTxt += "<div style=\"text-align:right;\">";
            StringBuilder SB = new StringBuilder();
            // The links carry the raw SortID, URL-encoded and then attribute-encoded so that it
            // stays inside the single-quoted href.
            string SortIDParam = HttpUtility.HtmlAttributeEncode(HttpUtility.UrlEncode(SortID));
            for (int i = 1; i <= PageNum; i++)
            {
                // The current page's number is shown in bold; the other numbers are plain links.
                if (i == Page_index)
                {
                    SB.Append("[<a href='?SortID=");
                    SB.Append(SortIDParam);
                    SB.Append("&page=");
                    SB.Append(i);
                    SB.Append("'><b>");
                    SB.Append(i);
                    SB.Append("</b></a>] ");
                }
                else
                {
                    SB.Append("[<a href='?SortID=");
                    SB.Append(SortIDParam);
                    SB.Append("&page=");
                    SB.Append(i);
                    SB.Append("'>");
                    SB.Append(i);
                    SB.Append("</a>] ");
                }

            }

            UrlTxt += SB;
            UrlTxt += "</div>";
            return UrlTxt;
        }

    }
}
