/*
 * Shows one product's detail page. Page_Load passes the request's SortID and ID to the base
 * loaders, takes the page title from the category data, and renders the product body through
 * GetProductContent.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using evleren.sk;
namespace evleren.Template.web001.product
{
    public class ProductView : evleren.sk.PageBase
    {
        protected Literal LocateLiteral;
        protected Literal Literal1;
        protected Literal Literal2;

        protected void Page_Load(object sender, EventArgs e)
        {
            //获取产品信息;
            string SortID = Request["SortID"];
            string PID = Request["ID"];

            DataSet ProductSortDS = LoadProductSortPageData(SortID);//获取产品分类信息;
            DataSet ProductDS = LoadProductData(PID);//获取产品信息;

            Page.Title = SetPageTitle(ProductSortDS, "product");//读取页面标题;
            Literal1.Text = GetProductContent(ProductDS);//当前产品栏目内容;

            

  

        }
        /// <summary>
        /// 获取产品详细信息；
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public static string GetProductContent(DataSet ds)
        {


            //产品栏目列表;
            string OutWeb = "<div style='float:left;width:100%;height:auto;'>";

            // Each row's Content is appended as raw HTML inside one full-width div; with no
            // matching product the div stays empty, and the trailing div clears the float.
            foreach (DataRow myInfo in ds.Tables[0].Rows)
            {

                OutWeb += myInfo["Content"].ToString();


            }
            OutWeb += "</div>";
            OutWeb += "<div style='clear:both;'></div>";
            return OutWeb;
        }
    }
}
