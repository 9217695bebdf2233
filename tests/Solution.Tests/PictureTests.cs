/*
 * Checks that deleting a class's big or small picture removes the file it points to and empties
 * only that column, both in the table and in the cache. When the file is already missing, the
 * column is still cleared.
 */
using System.IO;
using System.Web.Hosting;
using System.Web.UI;
using Xunit;
using Solution.Logic.Managers;
using DataModel = Solution.DataAccess.DataModel;

/// <summary>Removing a class picture.</summary>
public class PictureTests
{
    [Fact]
    public void Removing_a_picture_deletes_its_file_and_clears_only_its_column()
    {
        Site.Run(() =>
        {
            // The files go under the site root, where the stored paths are mapped when they are
            // deleted.
            Directory.CreateDirectory(HostingEnvironment.MapPath("/UploadFile"));
            File.WriteAllText(HostingEnvironment.MapPath("/UploadFile/big.jpg"), "big");
            File.WriteAllText(HostingEnvironment.MapPath("/UploadFile/small.jpg"), "small");
            var bll = InformationClassBll.GetInstence();
            var model = new DataModel.InformationClass { Name = "图片", BigPicImg = "/UploadFile/big.jpg", SmallPicImg = "/UploadFile/small.jpg" };
            bll.Save(new Page(), model);

            bll.DelBigPicImg(new Page(), model.Id);
            Assert.False(File.Exists(HostingEnvironment.MapPath("/UploadFile/big.jpg")));
            // Only the big picture's file goes; the small one stays.
            Assert.True(File.Exists(HostingEnvironment.MapPath("/UploadFile/small.jpg")));
            Assert.Equal("", bll.GetModel(model.Id, false).BigPicImg);
            Assert.Equal("", bll.GetModel(model.Id).BigPicImg);
            // The other picture column is untouched in the cache too.
            Assert.Equal("/UploadFile/small.jpg", bll.GetModel(model.Id).SmallPicImg);

            bll.DelSmallPicImg(new Page(), model.Id);
            Assert.False(File.Exists(HostingEnvironment.MapPath("/UploadFile/small.jpg")));
            Assert.Equal("", bll.GetModel(model.Id, false).SmallPicImg);
            Assert.Equal("", bll.GetModel(model.Id).SmallPicImg);

            // the file is gone already: the column is still cleared, nothing fails
            bll.UpdateValue(new Page(), model.Id, "BigPicImg", "/UploadFile/gone.jpg");
            bll.DelBigPicImg(new Page(), model.Id);
            Assert.Equal("", bll.GetModel(model.Id, false).BigPicImg);
            Assert.Empty(ErrorLogBll.GetInstence().GetList(false));
        });
    }
}
