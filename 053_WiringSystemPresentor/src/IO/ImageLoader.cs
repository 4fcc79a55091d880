/*
 * Restores the pictures of image figures after a design is loaded. Figures across the container,
 * including those nested in compound figures, are grouped by resource id. Each id is resolved
 * through a matcher record in the blob manager database to a GridFS file id. The file bytes are
 * read and decoded once, and that one Image object is then handed to every figure sharing the id.
 */
using System.Collections.Generic;
using MongoDB.Driver.GridFS;
using MongoDB.Bson;
using MongoDB.Driver.Builders;
using System.Windows.Forms;
using ZenbeNex;
using WiringSystem.Model.Foundation;
using System.Drawing;
// using WiringSystem.Model.HarnessModel; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
using DevExpress.XtraRichEdit.Model;

namespace WiringSystem.Presentor.IO
{
    /// <summary>
    /// 디자인로드 또는 이미지 삽입할때 이미지 툴박스를 비동기로 로딩하기 위한 클래스
    /// </summary>
    public class ImageLoader
    {
        private readonly IFigureContainer _fc;

        public ImageLoader(IFigureContainer fc) { _fc = fc; }

        public bool Load()
        {
            Dictionary<string, List<ImageFigure>> imgResourcePerImagesMap = StreamHelper.ExtractImageFiguresForLoad(_fc);

            Dictionary<string, Image> localImgFileMap = new Dictionary<string, Image>();

            foreach (string resourceId in imgResourcePerImagesMap.Keys)
            {
                GridFileMatcher gridFileMatcher = HarnessAppSettings.BlobManagerDB.Find<GridFileMatcher>(resourceId);

                // Ids without a matcher record, or whose GridFS file is not found, get no image,
                // and the second loop leaves their figures untouched.
                if (gridFileMatcher == null)
                    continue;

                string szImageFile = gridFileMatcher.FileId;

                MongoGridFSFileInfo info = HarnessAppSettings.BlobDB.GridFS.FindOne(Query.EQ("_id", new ObjectId(szImageFile)));

                if (info != null)
                    using (MongoGridFSStream stream = info.OpenRead())
                    {
                        byte[] bytes = StreamHelper.ReadToLength(stream);

                        Image image = Lemonade.ImageUtil.ByteArrayToImage(bytes);

                        localImgFileMap.Add(resourceId,image);
                    }
            }

            foreach (KeyValuePair<string, List<ImageFigure>> mapItem in imgResourcePerImagesMap)
            {
                string resourceId = mapItem.Key;

                if (localImgFileMap.ContainsKey(resourceId) == false) continue;

                Image image = localImgFileMap[resourceId];
                
                foreach (ImageFigure imf in mapItem.Value) imf.SetImgSrc(image, resourceId);
            }

            // Always returns true; skipped ids are not reported.
            return true;
        }
    }
}
