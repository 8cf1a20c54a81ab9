/*
 * Saves the first acceptable file of a posted collection under the web folder Path and returns its
 * web path, or a message when no file is saved. Files are tried in order. Empty ones are skipped,
 * then the extension is matched case-insensitively against the pipe-separated FileType list, then
 * the size is checked against Sizes kilobytes. Each rejection overwrites the message and moves on,
 * so the returned text reports the last rejected file.
 */
using System;
using System.IO;
using System.Web;

namespace evleren.sk
{
    /// <summary>
    /// 文件上传：Path 保存目录，FileType 允许的类型（如 jpg|gif），Sizes 最大大小（KB）
    /// </summary>
    public class UpLoad
    {
        public string Path = "/UpLoad/";
        public string FileType = "jpg|gif|jpeg|png";
        public int Sizes = 500;

        #region SaveAs 保存上传文件，返回文件路径或提示信息
        public string SaveAs(HttpFileCollection oFiles)
        {
            string sMessage = "请选择要上传的文件！";
            for (int i = 0; i < oFiles.Count; i++)
            {
                HttpPostedFile oFile = oFiles[i];
                if (oFile == null || oFile.ContentLength == 0)
                {
                    continue;
                }
                string sExt = System.IO.Path.GetExtension(oFile.FileName).TrimStart('.').ToLower();
                if (Array.IndexOf(FileType.ToLower().Split('|'), sExt) < 0)
                {
                    sMessage = "不允许上传此类型的文件（" + FileType + "）！";
                    continue;
                }
                // Sizes is in kilobytes, so the default 500 admits up to 512000 bytes.
                if (oFile.ContentLength > Sizes * 1024)
                {
                    sMessage = "文件大小不能超过" + Sizes + "KB！";
                    continue;
                }
                string sFolder = HttpContext.Current.Server.MapPath(Path);
                Directory.CreateDirectory(sFolder);
                // The name is the current time down to milliseconds plus the lowercased extension,
                // so it is made only of digits and that extension.
                string sName = DateTime.Now.ToString("yyyyMMddHHmmssfff") + "." + sExt;
                oFile.SaveAs(System.IO.Path.Combine(sFolder, sName));
                return Path + sName;
            }
            return sMessage;
        }
        #endregion
    }
}
