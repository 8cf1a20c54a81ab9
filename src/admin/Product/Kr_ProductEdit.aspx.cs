/*
 * Admin form for adding or editing a Kr_Product record; act=Modify in the query string selects
 * editing. On the first request, edit mode fills the controls from the record through GetEditInfo.
 * BindListder then fills the category drop-down from Kr_ProductSort as an indented tree, with the
 * record's category selected. UpdateButton_Click writes the form back with a parameterised UPDATE
 * or INSERT over the page's own OleDb connection, while all reads go through SqlHelper. The four
 * upload buttons save posted files through UpLoad and put its result into a text box, which the
 * next save stores.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using evleren.sk;
namespace evleren.admin.Product
{
    public class Kr_ProductEdit : AdminBase
    {
        public string DefaultChannel = "0";
        /// <summary>
        /// Static fields are initialised before any instance exists, so connString is ready here
        /// even though it is declared below; each page instance gets its own connection object.
        /// </summary>
        private OleDbConnection conn = new OleDbConnection(connString);
        /// <summary>
        /// Read from the AConnectionString entry; if that entry is missing the indexer returns null
        /// and type initialisation fails.
        /// </summary>
        public static string connString = ConfigurationManager.ConnectionStrings["AConnectionString"].ConnectionString;

        protected HtmlHead Head2;
        protected HtmlForm form1;
        protected Label IDLabel1;
        protected CheckBox viewFlagCheckBox;
        protected CheckBox CheckBox1;
        protected CheckBox CheckBox2;
        protected CheckBox CommendCheckBox;
        protected TextBox TitleTextBox;
        protected DropDownList SortIDDropDownList1;
        protected TextBox SmallPicTextBox;
        protected HtmlInputFile File2;
        protected Button Button1;
        protected TextBox BigPicTextBox;
        protected HtmlInputFile File3;
        protected Button Button2;
        protected TextBox CpsmsTextBox;
        protected HtmlInputFile File1;
        protected Button Button3;
        protected TextBox CpcsTextBox;
        protected HtmlInputFile File4;
        protected Button Button4;
        protected TextBox SequenceTextBox;
        protected TextBox AbstractTextBox;
        protected FredCK.FCKeditorV2.FCKeditor FCKeditor1;
        protected Button UpdateButton;
        protected Button CancelButton;

        private void Page_Load(object sender, EventArgs e)
        {
            // Convert.ToString leaves a missing ID as null, which passes the != "" test and
            // converts to 0 below.
            string requestId = Convert.ToString(Request["ID"]);
            if (Request["act"] == "Modify" && requestId != "")
            {
                int ID = Convert.ToInt32(requestId);
                // An ID of 0, including an absent ID, ends the response with an alert and a
                // browser back step. A non-numeric ID makes Convert.ToInt32 throw instead, and an
                // empty ID skips this check.
                if (ID == 0)
                {
                    Response.Write("<script language='javascript'>alert('出错，请求的参数不正确！');history.back();</script>");
                    Response.End();

                }
            }

            // The form is filled only on the first request. Show appends items, so running it
            // again on a postback would add the whole tree a second time to the items already kept
            // in view state.
            if (!this.IsPostBack)
            {            
                if (Request["act"] == "Modify")
                {

                    string sortId = GetEditInfo();
                    // GetEditInfo returns "0" when no record matches, and that value is passed on
                    // as the category to select.
                    BindListder(Convert.ToInt32(sortId));
                }
                else
                {
                    // Add mode passes 0 as the category to select.
                    BindListder(0);
                }

            }
            
        }

        /// <summary>
        /// 获取并填充管理列表信息
        /// </summary>
        /// <returns>返回排序ID</returns>
        public string GetEditInfo()
        {
            // Stays "0" when the ID matches no row, which leaves the controls empty.
            string sortId = "0";
            int editId;
            // A non-numeric ID parses to 0, and only that number is spliced into the SQL.
            int.TryParse(Convert.ToString(Request["ID"]), out editId);
            string sql = "select * from Kr_Product where id=" + editId;
            DataSet ds = SqlHelper.CreateDataSet(sql);
            foreach (DataRow dt in ds.Tables[0].Rows)
            {
                // viewFlag and Commend are read through their string form, so Convert.ToBoolean
                // needs "True" or "False"; a null column gives an empty string and throws.
                viewFlagCheckBox.Checked = Convert.ToBoolean(dt["viewFlag"].ToString());
                CommendCheckBox.Checked = Convert.ToBoolean(dt["Commend"].ToString());
                TitleTextBox.Text = dt["ProductName"].ToString();
                SmallPicTextBox.Text = dt["SmallPic"].ToString();
                BigPicTextBox.Text = dt["BigPic"].ToString();
                CpsmsTextBox.Text = dt["t1"].ToString();
                CpcsTextBox.Text = dt["t2"].ToString();
                SequenceTextBox.Text = dt["Sequence"].ToString();
                AbstractTextBox.Text = dt["Abstract"].ToString();
                FCKeditor1.Value = dt["Content"].ToString();
                sortId = dt["SortID"].ToString();
            }
            return sortId;
        }

        /// <summary>
        /// 绑定下拉树
        /// </summary>
        /// <param name="SID"></param>
        /// <returns></returns>
        public bool BindListder(int SID)
        {
            // Starts the tree at the top-level categories (ParentID 0) with depth 0; DataBind then
            // evaluates the page's binding expressions.
            Show(0, 0, SID);
            this.Page.DataBind();
            return true;
        }


        /// <summary>
        /// 递归绑定下拉树
        /// </summary>
        /// <param name="nParentID">父ID</param>
        /// <param name="n">深度</param>
        /// <param name="SID">类别ID</param>
        private void Show(int nParentID, int n, int SID) //id标示节点名称,nParentId标示节点的父结点，n标示缩进空格数
        {
            String strSQL;
            // Each call runs one query that fetches the children of nParentID in SortSeq order.
            strSQL = "Select SortName,SortID,ParentID From Kr_ProductSort where ParentID=" + nParentID + " Order By SortSeq";
            DataSet ds = SqlHelper.CreateDataSet(strSQL);
            // This is the depth for this level's rows: the root call turns 0 into 1, but top-level
            // rows reset it to 0 below.
            n = n + 1;
            foreach (DataRow dw in ds.Tables[0].Rows)
            {
                string name = dw.ItemArray[0].ToString();
                string sortId = dw.ItemArray[1].ToString();
                string parentId = dw.ItemArray[2].ToString();
                // Top-level rows get no indent. As a trace, the root call makes n 1, then 0 for a
                // top-level row; its children are fetched with n 0, which becomes 1 and gives one
                // full-width space; grandchildren get two.
                if (Convert.ToInt32(parentId) == 0)
                {
                    n = 0;
                }
                // Concatenating onto null yields plain text, so at depth 0 the label is just "├"
                // plus the name.
                string blank = null;
                for (int x = 0; x < n; x++)
                {
                    blank += "　";
                }
                name = blank + "├" + dw.ItemArray[0].ToString();
                // Items are added pre-order, so each category sits directly above its subtree; the
                // ParentID links must form a tree, since a cycle would recurse without end.
                ListItem item = new ListItem(name, sortId);
                // Selects the category whose SortID equals SID.
                if (Convert.ToInt32(dw.ItemArray[1].ToString()) == SID)
                {
                    item.Selected = true;
                }
                //将节点加入到一个树节点中，
                this.SortIDDropDownList1.Items.Add(item);
                //through the function call ,recursion function the node 
                Show(Convert.ToInt32(sortId), n, SID);
            }
        }

        /// <summary>
        /// 更新及新增记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void UpdateButton_Click(object sender, EventArgs e)
        {
            int iSequence;
            // act=Modify updates the record named by ID; any other value inserts a new record.
            if (Request["act"] == "Modify")
            {
                iSequence = 0;
                // A blank Sequence is stored as 0, while non-numeric text makes Convert.ToInt32
                // throw.
                if (SequenceTextBox.Text.Trim() != string.Empty)
                {
                    iSequence = Convert.ToInt32(SequenceTextBox.Text);
                }
                int editId;
                // An unparsable ID becomes 0, so the UPDATE matches no row and no success text is
                // written.
                int.TryParse(Convert.ToString(Request["ID"]), out editId);
            OleDbCommand comm = conn.CreateCommand();
            // OleDb binds parameters by position, not by name, so the AddWithValue calls below
            // must keep the placeholders' order, with @ID last.
            comm.CommandText = "UPDATE Kr_Product set viewFlag=@viewFlag,Commend=@Commend,ProductName=@ProductName,SortID=@SortID,SmallPic=@SmallPic,BigPic=@BigPic,t1=@t1,t2=@t2,Sequence=@Sequence,Abstract=@Abstract,Content=@Content where ID =@ID";
                comm.Parameters.AddWithValue("@viewFlag", viewFlagCheckBox.Checked);
                comm.Parameters.AddWithValue("@Commend", CommendCheckBox.Checked);
                comm.Parameters.AddWithValue("@ProductName", TitleTextBox.Text);
                // DropDownList.Text returns the selected item's value, which is the chosen SortID.
                comm.Parameters.AddWithValue("@SortID", SortIDDropDownList1.Text);
                comm.Parameters.AddWithValue("@SmallPic", SmallPicTextBox.Text);
                comm.Parameters.AddWithValue("@BigPic", BigPicTextBox.Text);
                comm.Parameters.AddWithValue("@t1", CpsmsTextBox.Text);
                comm.Parameters.AddWithValue("@t2", CpcsTextBox.Text);
                comm.Parameters.AddWithValue("@Sequence", iSequence);
                comm.Parameters.AddWithValue("@Abstract", AbstractTextBox.Text);
                comm.Parameters.AddWithValue("@Content", FCKeditor1.Value);
                comm.Parameters.AddWithValue("@ID", editId);
                comm.Connection = conn;
                conn.Open();
                int rows = comm.ExecuteNonQuery();
                if (rows > 0)
                {
                    // The text is written straight into the response, and the form is rendered
                    // again without a redirect.
                    Response.Write("修改成功！");
                }
            }
            else
            {
                iSequence = 0;
                if (SequenceTextBox.Text.Trim() != string.Empty)
                {
                    iSequence = Convert.ToInt32(SequenceTextBox.Text);
                }
                OleDbCommand comm = conn.CreateCommand();
                // Parameters follow the same column order as the UPDATE, with AddTime added last.
                comm.CommandText = "insert into Kr_Product (viewFlag,Commend,ProductName,SortID,SmallPic,BigPic,t1,t2,Sequence,Abstract,Content,AddTime) values(@viewFlag,@Commend,@ProductName,@SortID,@SmallPic,@BigPic,@t1,@t2,@Sequence,@Abstract,@Content,@AddTime) ";
                comm.Parameters.AddWithValue("@viewFlag", viewFlagCheckBox.Checked);
                comm.Parameters.AddWithValue("@Commend", CommendCheckBox.Checked);
                comm.Parameters.AddWithValue("@ProductName", TitleTextBox.Text);
                comm.Parameters.AddWithValue("@SortID", SortIDDropDownList1.Text);
                comm.Parameters.AddWithValue("@SmallPic", SmallPicTextBox.Text);
                comm.Parameters.AddWithValue("@BigPic", BigPicTextBox.Text);
                comm.Parameters.AddWithValue("@t1", CpsmsTextBox.Text);
                comm.Parameters.AddWithValue("@t2", CpcsTextBox.Text);
                comm.Parameters.AddWithValue("@Sequence", iSequence);
                comm.Parameters.AddWithValue("@Abstract", AbstractTextBox.Text);
                comm.Parameters.AddWithValue("@Content", FCKeditor1.Value);
                // AddTime is sent as the current time, formatted as a string in the server's
                // culture.
                comm.Parameters.AddWithValue("@AddTime", System.DateTime.Now.ToString());
                comm.Connection = conn;
                conn.Open();
                int rows = comm.ExecuteNonQuery();
                if (rows > 0)
                {
                    message("添加成功！", "Kr_Product.aspx");
                }
            }
            // Reached after either branch; the connection was opened in whichever branch ran.
            conn.Close();
            conn.Dispose();
        }


        protected void TitleTextBox_TextChanged(object sender, EventArgs e)
        {

        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // The small-picture upload hands UpLoad every posted file in the request, not just
            // File2. It accepts only the listed image types, with Sizes set to 500, and the text
            // returned by SaveAs goes into SmallPicTextBox for the next save.
            UpLoad upLoad = new UpLoad();
            HttpFileCollection oFiles = HttpContext.Current.Request.Files;
            upLoad.Path = "/UpLoad/pic/";
            upLoad.FileType = "jpg|gif|jpeg|png";
            upLoad.Sizes = 500;
            string sMessage = upLoad.SaveAs(oFiles);
            SmallPicTextBox.Text = sMessage;
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // Same as Button1_Click, but with Sizes set to 5000 and filling BigPicTextBox.
            UpLoad upLoad = new UpLoad();
            HttpFileCollection oFiles = HttpContext.Current.Request.Files;
            upLoad.Path = "/UpLoad/pic/";
            upLoad.FileType = "jpg|gif|jpeg|png";
            upLoad.Sizes = 5000;
            string sMessage = upLoad.SaveAs(oFiles);
            BigPicTextBox.Text = sMessage;
        }

        protected void Button3_Click1(object sender, EventArgs e)
        {
            // Uploads rar, doc, pdf or zip files to /UpLoad/files/ with Sizes set to 500, filling
            // CpsmsTextBox, which is saved as column t1.
            UpLoad upLoad = new UpLoad();
            HttpFileCollection oFiles = HttpContext.Current.Request.Files;
            upLoad.Path = "/UpLoad/files/";
            upLoad.FileType = "rar|doc|pdf|zip";
            upLoad.Sizes = 500;
            string sMessage = upLoad.SaveAs(oFiles);
            CpsmsTextBox.Text = sMessage;
        }

        protected void Button4_Click1(object sender, EventArgs e)
        {
            // Same as Button3_Click1, but with Sizes set to 5000 and filling CpcsTextBox, which is
            // saved as column t2.
            UpLoad upLoad = new UpLoad();
            HttpFileCollection oFiles = HttpContext.Current.Request.Files;
            upLoad.Path = "/UpLoad/files/";
            upLoad.FileType = "rar|doc|pdf|zip";
            upLoad.Sizes = 5000;
            string sMessage = upLoad.SaveAs(oFiles);
            CpcsTextBox.Text = sMessage;
        }
    }
}
