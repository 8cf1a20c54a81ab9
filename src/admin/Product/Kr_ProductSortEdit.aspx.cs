/*
 * Adds or edits one product category row in Kr_ProductSort. On the first load in Modify mode it
 * fills the name, sequence and editor fields from the row. It then builds an indented category
 * dropdown, preselecting that row's parent. UpdateButton_Click writes the fields back through the
 * page's one OleDb connection, as an UPDATE in Modify mode and otherwise as an INSERT. The display
 * radio list decides which option panel is shown and which value is saved as PLDisplayCS.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.OleDb;
using System.Drawing.Imaging;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using evleren.sk;


namespace evleren.admin.Product
{
    public partial class Kr_ProductSortEdit : AdminBase
    {
        public string DefaultSortId = "0";

        /// <summary>
        /// Read once, when the type is first used, so a missing connection string entry fails at
        /// that point for every request.
        /// </summary>
        public static string connString = System.Configuration.ConfigurationManager.ConnectionStrings["AConnectionString"].ConnectionString;
        private OleDbConnection conn = new OleDbConnection(connString);

        private void Page_Load(object sender, System.EventArgs e)
        {
            string SortID = System.Convert.ToString(Request["SortID"]);
            // With Act=Modify and no SortID, the value is null, which passes the != "" test, and
            // Convert.ToInt32 turns null into 0, so the error alert is shown; a non-numeric SortID
            // throws instead.
            if (Request["Act"]=="Modify" && SortID!="")
            {
                int i = System.Convert.ToInt32(SortID);
                if (i == 0)
                {
                    Response.Write("<script language='javascript'>alert('出错，请求的参数不正确！');history.back();</script>");
                    // Response.End stops the request here, so nothing below runs after the alert.
                    Response.End();
                }
            }
            if (!Page.IsPostBack)
            {
                if (Request["Act"]=="Modify")
                {
                    // TID is the ParentID of the edited row, so the dropdown preselects its
                    // parent; with no matching row it is "0".
                    string TID=GetSortEditInfo();
                    BindListder(System.Convert.ToInt32(TID));
                }
                else
                {
                    BindListder(0);
                }
                // Both option panels start hidden; only PDRadioButtonList_SelectedIndexChanged
                // shows one.
                PDCS1.Visible=false;
                PDCS2.Visible=false;
               
            }
        }
       

        public string GetSortEditInfo ()
        {
            string PID="0";

            // SortID is converted to an int before concatenation, so only a number reaches the SQL
            // text.
            string CommandText = "select * from Kr_ProductSort where SortID=" + System.Convert.ToInt32(Request["SortID"]);
            DataSet rs = sk.SqlHelper.CreateDataSet(CommandText);
            // If several rows match, the last one's values stay in the fields; if none match, the
            // fields keep their values and "0" is returned.
            foreach (System.Data.DataRow row in rs.Tables[0].Rows)
            {
                SortNameTextBox.Text = row["SortName"].ToString();
                SequenceTextBox.Text = row["SortSeq"].ToString();
                FCKeditor1.Value = row["Content"].ToString();
                PID = row["ParentID"].ToString();
            }
            return PID;  
        }

        //列出系统栏目菜单
        public bool BindListder(int SID)
        {
            Show(0, 0, SID);
            this.Page.DataBind();
            return true;
        }

        /// <summary>
        /// Each row is added before its children are queried, so children follow their parent. n is
        /// the depth: roots set n to 0 and get no padding, then Show(ID, 0, …) makes their children
        /// n=1 with one space and grandchildren n=2. The ParentID links must form a tree, or the
        /// recursion does not stop.
        /// </summary>
        private void Show(int nParentID, int n, int SID) //用递归
        {
            string CommandText = "Select SortName,SortID,ParentID From Kr_ProductSort where ParentID=" + nParentID + " Order By SortSeq";


            DataSet rs = sk.SqlHelper.CreateDataSet(CommandText);
            n++;
            foreach (System.Data.DataRow row in rs.Tables[0].Rows)
            {
                string Name = row.ItemArray[0].ToString();
                string ID = row.ItemArray[1].ToString();
                string PID = row.ItemArray[2].ToString();
                // This reset sets the padding of top-level rows to zero, whatever depth was passed
                // in.
                if (System.Convert.ToInt32(PID) == 0) {
                    n = 0;
                }

                string t = "";
                for (int i = 0; i < n; i++)
                {
                    t = t + "　"; //空格 
                }
                Name = t + "├" + row.ItemArray[0].ToString();

                ListItem items = new ListItem(Name, ID);
                // The item whose SortID equals SID is marked selected.
                if (System.Convert.ToInt32(row.ItemArray[1].ToString()) == SID)
                {
                    items.Selected = true;
                }
                SortIDDropDownList1.Items.Add(items);


                Show(System.Convert.ToInt32(ID), n, SID);
            }

            
        }


        protected void UpdateButton_Click(object sender, System.EventArgs e)
        {
            if (Request["act"] == "Modify")
            {

                int iSequence = 0;
                if (SequenceTextBox.Text.Trim() != string.Empty)
                {
                    iSequence = System.Convert.ToInt32(SequenceTextBox.Text);
                }
                OleDbCommand cmd = conn.CreateCommand();       
                // OleDb binds parameters by position, not by name, so the AddWithValue calls must
                // follow the placeholder order in this text.
                cmd.CommandText = "UPDATE Kr_ProductSort set SortName=@SortName,Content=@Content,SortSeq=@Sequence,PLDisplay=@PLDisplay,PLDisplayCS=@PLDisplayCS where SortID =" + System.Convert.ToInt32(Request["SortID"]);
                cmd.Parameters.AddWithValue("@SortName", SortNameTextBox.Text);

                cmd.Parameters.AddWithValue("@Content", FCKeditor1.Value);
                // The text itself is sent. Parsing it into iSequence above only makes a non-numeric,
                // non-empty value throw before anything is written.
                cmd.Parameters.AddWithValue("@Sequence", SequenceTextBox.Text);

                // ListControl.Text is the selected value, so PLDisplay stores "0", "1" or "2".
                cmd.Parameters.AddWithValue("@PLDisplay", PDRadioButtonList.Text);
                // Exactly one of these branches must add the fifth parameter, so SelectedValue has
                // to be 0, 1 or 2: 0 stores "0", 1 stores RadioButtonList1's value and 2 stores
                // RadioButtonList2's value.
                if (PDRadioButtonList.SelectedValue == "0")
                {
                    cmd.Parameters.AddWithValue("@PLDisplayCS", "0");
                }
                if (PDRadioButtonList.SelectedValue == "1")
                {
                    cmd.Parameters.AddWithValue("@PLDisplayCS", RadioButtonList1.Text);
                }
                if (PDRadioButtonList.SelectedValue == "2")
                {
                    cmd.Parameters.AddWithValue("@PLDisplayCS", RadioButtonList2.Text);
                }
                cmd.Connection = conn;

                conn.Open();
                int rows = cmd.ExecuteNonQuery();
                // No message is written when no row was affected, for example when no row has that
                // SortID.
                if (rows > 0)
                {
                    Response.Write("修改成功！");
                }


            }
            else
            {
                OleDbCommand cmd = conn.CreateCommand();
                cmd.CommandText = "insert into Kr_ProductSort (SortName,Content,SortSeq) values(@SortName,@Content,@Sequence) ";

                cmd.Parameters.AddWithValue("@SortName", SortNameTextBox.Text);

                cmd.Parameters.AddWithValue("@Content", FCKeditor1.Value);
                cmd.Parameters.AddWithValue("@Sequence", SequenceTextBox.Text);

                cmd.Connection = conn;

                conn.Open();
                int rows = cmd.ExecuteNonQuery();
                if (rows > 0)
                {
                    Response.Write("添加成功！");
                }

            }

            // 清理资源
            conn.Close();
            // After Dispose the field cannot be opened again by this page instance.
            conn.Dispose();
        }


        /// <summary>
        /// Every file posted with the request is passed to SaveAs, not only File1. The string it
        /// returns replaces BigPicTextBox's text.
        /// </summary>
        protected void Button3_Click1(object sender, System.EventArgs e)
        {
            UpLoad upLoad = new UpLoad();
            HttpFileCollection files = HttpContext.Current.Request.Files;
            //保存位置
            upLoad.Path = "/UpLoad/";
            //上传类型
            upLoad.FileType = "jpg|gif|jpeg|png";
            //限制大小
            upLoad.Sizes = 2000;
            //上传后得到的
            string filenames = upLoad.SaveAs(files);
            BigPicTextBox.Text = filenames;
        }

        protected void TitleTextBox_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The panel shown here matches the radio list that UpdateButton_Click reads for
        /// PLDisplayCS.
        /// </summary>
        protected void PDRadioButtonList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (PDRadioButtonList.SelectedValue == "0")
            {
                PDCS1.Visible = false;
                PDCS2.Visible=false;
            }
            if (PDRadioButtonList.SelectedValue == "1")
            {
                PDCS1.Visible=true;
                PDCS2.Visible =false;
            }
            if (PDRadioButtonList.SelectedValue == "2")
            {
                PDCS1.Visible =false;
                PDCS2.Visible=true;
            }

            
        }




    }
}
