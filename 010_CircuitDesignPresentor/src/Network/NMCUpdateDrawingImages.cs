/*
 * Builds a message that uploads the current bitmap content of a diagram's image figures. IOHelper
 * picks the image figures from the figure container, and each becomes a binary update document in
 * the DrawingImage table, keyed by its image resource id and holding its blob. All images share
 * one update query, so a diagram without images still produces a message with one empty query.
 * Reverse produces no reverse message.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using AccessConfigService;
using NetDataPkg;
using NetDataAccess;
using CircuitDesignPresentor.IO;
using ZenbeNex;
using CommPackage;

namespace CircuitDesignPresentor.Network
{
    public class NMCUpdateDrawingImages : INetMessageCreator
    {
        private readonly ICircuitDesign _diagram;

        public NMCUpdateDrawingImages(ICircuitDesign diagram)
        {
            _diagram = diagram;
        }
        public NetMessage Create()
        {
            string appModule = AccessConfiguration.ActiveModule;
            NetMessage nm = new NetMessage(AccessConfiguration.User, appModule);
            NetQuery query = new NetQuery(Operations.Update);

            List<ImageFigure> imageFigs = IOHelper.ExtractImageFiguresForSave(_diagram.Presentor.FigureContainer);
            foreach (ImageFigure imgFig in imageFigs)
            {
                string tagID = imgFig.ImgResourceID;
                string id = imgFig.ImgResourceID;
                // The blob is placed in the document as-is; no size or null check happens here.
                byte[] blob = imgFig.ImgBlob;
                SzUpdateBinaryDoc doc = new SzUpdateBinaryDoc()
                {
                    Id = id, TableType = (int)Tables.DrawingImage, Content = blob
                };
                query.UpdateDocs.Add(doc);
            }

            nm.Queries.Add(query);
            return nm;
        }

        public NetMessage Reverse()
        {
            return null;
        }
    }
}
