/*
 * Turns a DXF raster image entity into an ImageFigure, caching by filename so each image file is
 * read from disk at most once per converter. Scale factors are the lengths of the entity's axis
 * vectors divided by the definition's default pixel size. Rotation comes from the direction of the
 * X axis.
 */
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using WW.Cad.Model.Entities;

namespace ZenbeNex.IO
{
    public class ImageConvertor : ICadEntityConvertor
    {
        /// <summary>
        /// Keyed by filename, it holds the figure's image resource id and the loaded image. The
        /// image is null when the file was missing at first lookup, so missing files are not
        /// retried.
        /// </summary>
        private Dictionary<string, Pair<string, Image>> m_imgPool
            = new Dictionary<string, Pair<string, Image>>();

        #region ICadEntityConvertor 成员

        public IFigure Convert(DxfEntity entity, InsertTransformInfo iti, List<IFigure> dbgFigures)
        {
            var e = entity as DxfImage;
            var xVector = e.XAxis;
            var yVector = e.YAxis;
            if (e.ImageDef == null)
            {
                return null;
            }
            double pla = e.ImageDef.DefaultPixelSize.X;
            double plb = e.ImageDef.DefaultPixelSize.Y;
            double a = e.InsertionPoint.X;
            double b = e.InsertionPoint.Y;
            var filename = e.ImageDef.Filename;
            var angle = GeometryUtil.GetAngle(0, 0, xVector.X, xVector.Y);
            var xLength = Vector2D.GetLength(new Vector2D(xVector.X, xVector.Y));
            var yLength = Vector2D.GetLength(new Vector2D(yVector.X, yVector.Y));
            // Example: an X axis vector of length 0.2 with a default pixel size of 0.1 gives a
            // wFactor of 2.
            double wFactor = xLength / pla;
            double hFactor = yLength / plb;
            var imgId = "";
            Image image = null;
            if (m_imgPool.ContainsKey(filename))
            {
                image = m_imgPool[filename].SecondItem;
                imgId = m_imgPool[filename].FirstItem;
            }
            else
            {
                if (File.Exists(filename))
                {
                    image = Image.FromFile(filename);
                }
            }
            ImageFigure fig = new ImageFigure(
                image,
                filename,
                e.Size.X,
                e.Size.Y,
                a,
                b,
                wFactor,
                hFactor);
            // Rotation is set, and bound boxes recomputed, only for angles above zero. Zero and
            // negative angles leave the figure unrotated.
            if (angle > 0)
            {
                fig.RotationAngle = angle;

                fig.SetBoundBoxes();
            }
            // A filename seen for the first time is cached with the id of the figure just built.
            // Later images from the same file reuse the cached image.
            if (string.IsNullOrEmpty(imgId) && !m_imgPool.ContainsKey(filename))
            {
                m_imgPool.Add(filename, new Pair<string, Image>(fig.ImgResourceID, image));
            }
            return fig;
        }

        #endregion
    }
}
