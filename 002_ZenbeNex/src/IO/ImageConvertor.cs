/*
 * Turns a DXF image entity into an ImageFigure, placing it at the insertion point, rotating it by
 * the direction of the entity's X axis and scaling it by axis length over default pixel size.
 * Bitmaps are cached by file name, so later entities that use the same file reuse the cached Image
 * and resource ID instead of reading the file again. Returns null when the entity has no image
 * definition.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using WW.Cad.Model.Entities;
using Lemonade;
using Lemonade.Mathmatics;
using ZenbeNex.Kernel;
using ZenbeNex.Util;

namespace ZenbeNex.IO
{
    public class ImageConvertor : ICadEntityConvertor
    {
        /// <summary>
        /// Keyed by image file name; each pair holds the figure's resource ID and the loaded Image.
        /// </summary>
        Dictionary<string, Pair<string, Image>> m_imgPool = new Dictionary<string, Pair<string, Image>>();

        public IFigure Convert(WW.Cad.Model.Entities.DxfEntity entity, InsertTransformInfo iti, List<IFigure> dbgFigures)
        {
            DxfImage dxfImage = entity as DxfImage;

            var vecAxis = dxfImage.XAxis;
            var yAxis = dxfImage.YAxis;

            if (dxfImage.ImageDef == null) { return null; }
            double pixSizeX = dxfImage.ImageDef.DefaultPixelSize.X;
            double pixSizeY = dxfImage.ImageDef.DefaultPixelSize.Y;

            double x = dxfImage.InsertionPoint.X, y = dxfImage.InsertionPoint.Y;
            string fileName = dxfImage.ImageDef.Filename;

            // The rotation is the direction of the X axis vector measured from the origin.
            double angle = GeometryUtil.GetAngle(0, 0, vecAxis.X, vecAxis.Y);

            double axisLengthX = Vector2D.GetLength(new Vector2D(vecAxis.X, vecAxis.Y));
            double axisLengthY = Vector2D.GetLength(new Vector2D(yAxis.X, yAxis.Y));
            // Scale is axis length per pixel size; for example an X axis of (3, 4) has length 5,
            // and with a pixel size of 0.5 this gives 10.
            double xCoCadEntitySize = axisLengthX / pixSizeX;
            double yCoCadEntitySize = axisLengthY / pixSizeY;

            string imgId = string.Empty;
            Image img = null;
            // A cache hit yields a non-empty resource ID, which later stops a second entry for the
            // same file from being added.
            if (m_imgPool.ContainsKey(fileName))
            {
                img = m_imgPool[fileName].SecondItem;
                imgId = m_imgPool[fileName].FirstItem;
            }
            else
            {
                // When the file is missing the figure is built with a null Image, and that null
                // Image is still cached under the file name below.
                if (File.Exists(fileName))
                {
                    img = Image.FromFile(fileName);
                }
            }

            ImageFigure imgFigure = new ImageFigure(img, fileName,
                dxfImage.Size.X, dxfImage.Size.Y, x, y, xCoCadEntitySize, yCoCadEntitySize);
            // Rotation and bound-box recalculation happen only for a positive angle; otherwise the
            // figure stays as constructed.
            if (angle > 0)
            {
                imgFigure.RotationAngle = angle;
                imgFigure.SetBoundBoxes();
            }

            if (string.IsNullOrEmpty(imgId))
            {
                m_imgPool.Add(fileName, new Pair<string, Image>(imgFigure.ImgResourceID, img));
            }

            return imgFigure;
        }
    }
}
