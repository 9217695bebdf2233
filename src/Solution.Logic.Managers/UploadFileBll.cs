/*
 * Deletes an uploaded file given its site path, working both inside ASP.NET hosting and outside
 * it. A single instance is created on the first GetInstence call and then reused.
 */
using System;
using System.IO;
using System.Web.Hosting;

namespace Solution.Logic.Managers
{
    /// <summary>
    /// 上传文件业务逻辑类
    /// </summary>
    public class UploadFileBll : LogicBase
    {
        private static UploadFileBll _UploadFileBll = null;

        /// <summary>
        /// 获取UploadFileBll实例化对象
        /// </summary>
        /// <returns></returns>
        public static UploadFileBll GetInstence()
        {
            if (_UploadFileBll == null)
            {
                _UploadFileBll = new UploadFileBll();
            }
            return _UploadFileBll;
        }

        #region 删除上传的文件
        /// <summary>
        /// 删除上传的文件（网站路径，如 /UploadFile/x.jpg；在网站之外则以程序目录为根目录）
        /// </summary>
        /// <param name="filePath">文件的网站路径，为空或文件不存在时不做处理</param>
        public void Upload_OneDelPic(string filePath)
        {
            if (string.IsNullOrEmpty(filePath)) return;

            // Inside hosting, MapPath resolves the virtual path. Otherwise, leading ~ and / are
            // stripped so Path.Combine does not treat the path as rooted and drop the base
            // directory. For example, "/UploadFile/x.jpg" becomes BaseDirectory plus
            // "UploadFile/x.jpg".
            string file = HostingEnvironment.IsHosted
                ? HostingEnvironment.MapPath(filePath)
                : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, filePath.TrimStart('~', '/'));
            // A path that does not exist is ignored rather than raising an error.
            if (File.Exists(file))
            {
                File.Delete(file);
            }
        }
        #endregion
    }
}
