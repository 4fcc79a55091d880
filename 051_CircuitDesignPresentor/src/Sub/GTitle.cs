/*
 * Builds the title strip for a wire insert drawing as one compound figure. The constructor
 * collects the header values: the part number, or "ALL" when no part is given, the insert count
 * and the group. CreateFigure then lays them out on a 410 by 17 rectangle. Along the strip it
 * places a crimson logo at the left, a second block of figures and the title text beside it,
 * labelled Partnumber, Insert and Group fields at fixed x positions, and a QR slot at the right
 * end.
 */
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Document.Presentor; (no file declares this namespace)
// using CircuitDesignPackage.Wiring; (no file declares this namespace)
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Sub;
using ZenbeNex;
using ZenbeNex.Kernel;
// using ZenbeNex.Solid; (no file declares this namespace)
using ZenbeNex.View;
// using Lemonade.Math3d; (no file declares this namespace)
using Lemonade.Mathmatics;
// using Lemonade.Utility; (no file declares this namespace)
// using Lemonade.Utility.Shell; (no file declares this namespace)
using MongoDB.Bson;
using System;
using System.Collections.Generic;
using System.Drawing;
using CircuitDesignPackage.Report;
using System.Linq;

namespace CircuitDesignPresentor.Sub
{
    public class GTitle
    {
        IApp _app;
        ICircuitDesign _design;
        string _title;
        MFGPartNumberData _part;
        string fontName = "Arial";

        string _strProduct;
        string _strPn;
        string _group;
        string _insert;

        bool _qrCode;

        /// <summary>
        /// The casts of Project.PDB to CircuitDocument throw if the project document is another
        /// type. gData and part may be null; each has its own fallback value.
        /// </summary>
        public GTitle(IApp app, string title, MFGPartNumberData part, string group, GroupDetailData gData, bool qrCode = false)
        {
            _app = app;
            _design = _app.ActiveDesign;
            _part = part;
            _group = group;
            _title = title;
            _qrCode = qrCode;
            string productType = ((CircuitDocument)_design.Project.PDB).Name;
            string componetName = _design.Name;
            string productRevision = ((CircuitDocument)_design.Project.PDB).Revision;
            // For example, document name "AB", design name "X1" and revision "R2" give "AB_X1_R2".
            _strProduct = productType + "_" + componetName + "_" + productRevision;
            _strPn = _part == null ? "ALL" : _part.PartNumber;

            // With Insert 2 and Total 5 this gives "2 / 5"; a null gData leaves the Insert field
            // blank.
            _insert = gData == null ? "" : gData.Insert + " / " + gData.Total;
        }

        public IFigure CreateFigure()
        {
            List<IFigure> figs = new List<IFigure>();
            // This handler is only used to measure text through FigureItemUtil.GetTextBoundBox, so
            // that each text's FitBox is valid before it is used for placement.
            ViewHandler vh = new ViewHandler(Math.Max(500, 500));

            // The strip's frame has its origin at the lower left, 410 wide and 17 high. Every
            // other position in this method is in the same local frame, and the returned compound
            // is not moved.
            PointD[] points1 =
            {
                new PointD (0 , 0),
                new PointD (410 , 0),
                new PointD (410, 17),
                new PointD (0 , 17)
            };

            PolylineFigure blackBox = new PolylineFigure(points1, true);
            blackBox.StrokeColor = Color.White;

            figs.Add(blackBox);

            _qrCode = false;

            if (!_qrCode)
            {
                PointD[] Qpoints =
                {
                    new PointD (395 , 2),
                    new PointD (395 , 15),
                    new PointD (408,15),
                    new PointD (408 , 2)
                };
                PolylineFigure QBox = new PolylineFigure(Qpoints, true);
                QBox.StrokeColor = Color.Crimson;
                figs.Add(QBox);

                TextFigure textQ = new TextFigure("QR", fontName, new PointD(0, 0), 5);
                textQ.FillColor = Color.Crimson;
                textQ.FontStyle = System.Drawing.FontStyle.Bold;
                textQ.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(textQ, vh));
                // The text is built at the origin, measured, then shifted by the difference of
                // centers, so "QR" sits centered in the 13 by 13 box at x 395 to 408.
                textQ.Move(new Vector2D(QBox.FitBox.CenterX - textQ.FitBox.CenterX, QBox.FitBox.CenterY - textQ.FitBox.CenterY));
                figs.Add(textQ);
            }
            else
            {

                QRCoder.QRCodeGenerator qrGenerator = new QRCoder.QRCodeGenerator();
                var qrData = qrGenerator.CreateQrCode(@"http://203.0.113.10:3238/mongodb/%23CADTEAM_library/jPDF/work.pdf", QRCoder.QRCodeGenerator.ECCLevel.Q);
                QRCoder.QRCode qrCode = new QRCoder.QRCode(qrData);
                Bitmap qrcodeImage = qrCode.GetGraphic(20);

                ImageFigure qrfig = new ImageFigure(qrcodeImage, "qrTest", qrcodeImage.Width, qrcodeImage.Height, 394, 1, qrcodeImage.Width, qrcodeImage.Height);
                double ratio = 15 / qrfig.FitBox.Width;

                qrfig = qrfig.ScaleAt(ratio, new PointD(394, 1)) as ImageFigure;
                qrfig.SetBoundBoxes();
                figs.Add(qrfig);
            }

            IFigure compound2 = new CompoundFigure(SubHelper.GetCADvizorFs(Color.Crimson));
            compound2.SetBoundBoxes();
            // ScaleAt returns a new figure, so the result is reassigned and its bound boxes
            // recomputed. The factor makes the logo 75% of the strip height. For example, a logo
            // 34 units high gets 17 / 34 * 0.75 = 0.375 and ends up 12.75 high.
            compound2 = compound2.ScaleAt(blackBox.FitBox.Height / compound2.FitBox.Height * 0.75, new PointD(0, 0));
            compound2.SetBoundBoxes();
            // Shifts the logo so its left edge is 5 units inside the strip and its center lines up
            // with the strip's vertical center.
            compound2.Move(new Vector2D(blackBox.FitBox.Left + 5 - compound2.FitBox.Left, blackBox.FitBox.CenterY - compound2.FitBox.CenterY));
            figs.Add(compound2);

            IFigure compound = new CompoundFigure(SubHelper.GetWorkFs());
            compound.SetBoundBoxes();
            // Places this block 3 units right of the logo with its bottom edge on the logo's
            // bottom edge, so it depends on compound2 having been placed first.
            compound.Move(new Vector2D(compound2.FitBox.Right + 3 - compound.FitBox.Left, compound2.FitBox.Bottom - compound.FitBox.Bottom));
            figs.Add(compound);

            // The title starts 5 units right of the previous block at that block's bottom, so its
            // x moves with the widths of both logo figures.
            TextFigure textTitle = new TextFigure(_title, fontName, new PointD(compound.FitBox.Right + 5, compound.FitBox.Bottom), 4);
            textTitle.FillColor = Color.White;
            textTitle.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(textTitle, vh));
            figs.Add(textTitle);

            // The three labels sit at fixed x values 200, 290 and 350, each at y 2. Each value
            // starts 2 units after its label's measured right edge. Nothing limits a value's
            // width, so the next label stays at its fixed x however long the value is.
            TextFigure textLabelName = new TextFigure("Partnumber : ", fontName, new PointD(200, 2), 6);
            textLabelName.FillColor = Color.White;
            textLabelName.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(textLabelName, vh));
            figs.Add(textLabelName);

            TextFigure textPn = new TextFigure(_strPn, fontName, new PointD(textLabelName.FitBox.Right + 2, 2), 6);
            textPn.FillColor = Color.White;
            textPn.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(textPn, vh));
            figs.Add(textPn);

            TextFigure textLabelName2 = new TextFigure("Insert : ", fontName, new PointD(290, 2), 6);
            textLabelName2.FillColor = Color.White;
            textLabelName2.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(textLabelName2, vh));
            figs.Add(textLabelName2);

            TextFigure textInsert = new TextFigure(_insert, fontName, new PointD(textLabelName2.FitBox.Right + 2, 2), 6);
            textInsert.FillColor = Color.White;
            textInsert.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(textInsert, vh));
            figs.Add(textInsert);

            TextFigure textLabelName3 = new TextFigure("Group : ", fontName, new PointD(350, 2), 6);
            textLabelName3.FillColor = Color.White;
            textLabelName3.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(textLabelName3, vh));
            figs.Add(textLabelName3);

            TextFigure textGroup = new TextFigure(_group, fontName, new PointD(textLabelName3.FitBox.Right + 2, 2), 6);
            textGroup.FillColor = Color.White;
            textGroup.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(textGroup, vh));
            figs.Add(textGroup);

            return new CompoundFigure(figs);
        }
    }
}
