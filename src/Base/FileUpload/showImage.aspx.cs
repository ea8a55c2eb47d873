/*
 * Shows one uploaded image of a form, table and parent record, and links to the previous and next
 * images in the same set. On the first request it reads the query values, loads the matching
 * upload rows in record-number order, finds the requested row, builds the image path from that
 * row's columns and caps the displayed height. The row's position in the ordered set then decides
 * which navigation links are enabled.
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

public class Base_FileUpload_showImage : System.Web.UI.Page
{
    protected System.Web.UI.WebControls.Image Image1;
    protected HyperLink HyperLink1;
    protected HyperLink HyperLink2;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            string iRecNo = (Request["iRecNo"] == null) ? "" : Request["iRecNo"].ToString();
            string iTableRecNo = (Request["iTableRecNo"] == null) ? "" : Request["iTableRecNo"].ToString();
            string tablename = Request["tablename"].ToString();
            string iformid = Request["iformid"].ToString();
            long tableRecNoValue;
            // A missing or non-numeric value becomes NULL, and "iTableRecNo=NULL" matches no rows
            // under standard SQL null comparison, so no image is shown and both links end up
            // disabled.
            string sqlTableRecNo = long.TryParse(iTableRecNo, out tableRecNoValue) ? tableRecNoValue.ToString() : "NULL";
            sysBaseDAL.common.sqlHelper sqlHelperCenter = new sysBaseDAL.common.sqlHelper(ConfigurationManager.ConnectionStrings["SysBase"].ConnectionString);
            DataTable dt = sqlHelperCenter
                .getTableData("select iRecNo,sYearMonth,iFormID,sTableName,iTableRecNo,sImageID,sFileName,sFileShowName from FileUplad where iFormID='" + iformid.Replace("'", "''") + "' and sTableName='" + tablename.Replace("'", "''") + "' and isnull(sImageID,'')<>'' and iTableRecNo=" + sqlTableRecNo+" order by iRecNo asc");
            if (dt.Rows.Count > 0)
            {
                // Looks up the requested row in the already loaded set; if it is absent, no image
                // URL is assigned.
                DataRow[] row = dt.Select("irecno='" + iRecNo.Replace("'", "''") + "'");
                if (row.Length > 0)
                {
                    string imageUrl = "../imageUpload/images//" + row[0]["sYearMonth"].ToString() + "//"+row[0]["iFormID"].ToString()+"_" + row[0]["sTableName"].ToString() + "_" + row[0]["iTableRecNo"].ToString() + "_" + row[0]["sImageID"].ToString() + "_" + row[0]["sFileName"].ToString();
                    // The bitmap is opened only to read its size, and disposing it releases the
                    // file.
                    using (System.Drawing.Bitmap image = new System.Drawing.Bitmap(Server.MapPath(imageUrl)))
                    {
                        int width = image.Width;
                        int height = image.Height;
                        // Only tall images are scaled, keeping the aspect ratio with integer
                        // division: 1400 wide by 2100 high gives 700 high and 700*1400/2100 = 466
                        // wide.
                        if (height > 700)
                        {
                            Image1.Height = 700;
                            Image1.Width = 700 * width / height;
                        }
                    }
                    Image1.ImageUrl = imageUrl;
                }
            }
            // If the requested record is not found, j stays 0, so the links behave as if the first
            // row were current.
            int j = 0;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i]["iRecNo"].ToString() == iRecNo)
                {
                    j = i;
                    break;
                }
            }
            // The raw iTableRecNo is passed on so the next page runs the same query.
            if (j < dt.Rows.Count - 1)
            {
                HyperLink2.NavigateUrl = "showImage.aspx?iformid=" + HttpUtility.UrlEncode(iformid) + "&tablename=" + HttpUtility.UrlEncode(tablename) + "&iRecNo=" + HttpUtility.UrlEncode(dt.Rows[j + 1]["iRecNo"].ToString()) + "&iTableRecNo=" + HttpUtility.UrlEncode(iTableRecNo);
            }
            else 
            { HyperLink2.Enabled = false; }
            if (j > 0)
            {
                HyperLink1.NavigateUrl = "showImage.aspx?iformid=" + HttpUtility.UrlEncode(iformid) + "&tablename=" + HttpUtility.UrlEncode(tablename) + "&iRecNo=" + HttpUtility.UrlEncode(dt.Rows[j - 1]["iRecNo"].ToString()) + "&iTableRecNo=" + HttpUtility.UrlEncode(iTableRecNo);
            }
            else { HyperLink1.Enabled = false; }
        }
    }
}
