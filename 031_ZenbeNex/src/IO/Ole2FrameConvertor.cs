/*
 * Turns an OLE frame into an image figure sized by the frame's corners. It asks the entity for a
 * bitmap of that size. It also unpacks the raw OLE data as 32-bit integers into a pixel grid and
 * wraps that grid in a second bitmap. The figure is built from the entity's bitmap, the grid
 * dimensions and the frame's lower-left corner and size. Any exception makes Convert return null.
 */
using Lemonade;
namespace ZenbeNex.IO
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using ZenbeNex.Kernel;
    using ZenbeNex.Util;
    using Lemonade.Core;
    using WW.Cad.Model.Entities;

    public class Ole2FrameConvertor : ICadEntityConvertor
    {
        private Dictionary<string, Pair<string, System.Drawing.Image>> m_imgPool = new Dictionary<string, Pair<string, System.Drawing.Image>>();

        public unsafe IFigure Convert(DxfEntity entity, InsertTransformInfo iti, List<IFigure> dbgFigures)
        {
            try
            {
                DxfOle ole = entity as DxfOle;

                // Width runs from upper left to upper right and height from lower left to upper
                // left; both are truncated to int for the bitmap size.
                double width = ole.UpperRight.X - ole.UpperLeft.X;
                double height = ole.UpperLeft.Y - ole.LowerLeft.Y;

                Size bitmapSize = new Size((int)width, (int)height);
                System.Drawing.Bitmap bitmap = ole.CreateBitmap(bitmapSize);

                byte[] data = ole.OleData;
                // len counts whole 4-byte values, so up to three trailing bytes are ignored.
                int len = data.Length / 4;

                // Grid dimensions come from dividing that count by the truncated height and width.
                // E.g. 1200 values with width 40 and height 30 give intValueN 40 and intValueM 30.
                // A height or width that truncates to zero throws, and Convert returns null.
                int intValueN = len / (int)height;                 // 세로 픽셀(높이, OleFrame은 세로가 긴 픽셀)
                int intValueM = len / (int)width;                  // 가로 픽셀(넓이)

                // 행렬의 경우 stride가 4의 배수가 아닐 경우 잘못될 수 있다.
                int stride = intValueN * 4;
                int[,] pixels = new int[intValueN, intValueM];
                int index = 0;
                bool dataEnd = false;
                // Cells are filled column by column, four bytes each. Reading stops once the next
                // cell would run past the end of the data.
                for (int x = 0; x < intValueM && !dataEnd; x++)
                {
                    for (int y = 0; y < intValueN; y++)
                    {
                        byte[] tmp = { data[index], data[index + 1], data[index + 2], data[index + 3] };
                        pixels[y, x] = BitConverter.ToInt32(tmp, 0);
                        index += 4;

                        if ((index + 4) > data.Length)
                        {
                            dataEnd = true;
                            break;
                        }
                    }
                }

                // pixels[,] in managed memory
                Bitmap result;
                // Pinning the array keeps its address fixed while the bitmap is built over it.
                fixed (int* ptr = &pixels[0, 0])
                {
                    result = new Bitmap(intValueN, intValueM, stride, 
                        System.Drawing.Imaging.PixelFormat.Format32bppRgb, new System.IntPtr(ptr));
                }

                ImageFigure figure = new ImageFigure(bitmap, "", (double)intValueN, (double)intValueM
                    , ole.LowerLeft.X, ole.LowerLeft.Y, width, height);
                return figure;
            }
            catch
            {
                // Every exception, including a null entity or a failed bitmap creation, ends in
                // null.
                return null;
            }
        }
    }
}
