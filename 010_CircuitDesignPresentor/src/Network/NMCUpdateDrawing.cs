/*
 * Builds the network message that saves a diagram's drawing. Create first asks whether a drawing
 * with the diagram's id exists for the app id. If that check does not succeed, Create returns
 * null, so no message is built. Otherwise the drawing document goes into a create query when it is
 * new or an update query when it exists, image documents are added against the known image ids,
 * and both queries go into the message, create first.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ZenbeNex;
using CommPackage;
using NetDataPkg;
using NetDataAccess;
using AccessConfigService;
using CircuitDesignPackage.Document;
// using LogHelper.Kernel; (no file declares this namespace)
// using LogHelper; (no file declares this namespace)

namespace CircuitDesignPresentor.Network
{
    public class NMCUpdateDrawing : INetMessageCreator
    {
        private readonly IApp _app;
        private readonly ICircuitDesign _diagram;
        private readonly string _appId;

        public NMCUpdateDrawing(IApp app, ICircuitDesign diagram, string appId)
        {
            _app = app;
            _diagram = diagram;
            _appId = appId;
        }

        public NetMessage Create()
        {
            
            Handshakes dbHandShakes = Handshakes.Unknown;
            bool hasDrawing = NetObjBool.HasDrawing(_diagram.Id, _appId, out dbHandShakes);
            // The handshake is checked before hasDrawing is used, since hasDrawing means nothing
            // when the check did not succeed.
            if(dbHandShakes != Handshakes.Ok)
                    return null;

            NetQuery query = NetQuery.CreateQuery();
            NetQuery update = NetQuery.UpdateQuery();
            NetMessage nm = new NetMessage(AccessConfiguration.User, _appId);
            BasicFigureContainer container = _diagram.Presentor.FigureContainer as BasicFigureContainer;

            #region DrawingDoc

            // A category is needed only when a new drawing document is created; updates leave it
            // unset.
            AppDrawingCatgs catg;
            
            if (!hasDrawing)
            {
                catg = ConvertDrawingCatgs();
                NetObjAdder.AddCreateDrawingDoc(container, _diagram.Id, catg, query);
            }
            else
            {
                NetObjAdder.AddUpdateDrawingDoc(container, _diagram.Id, update);
            }
            #endregion

            #region image opt

            List<string> imageIds = NetObjGetter.ExistImageIds(_appId);
            // A null id list is replaced with an empty list so image documents are still added;
            // the error is logged only when a logger exists.
            if (imageIds == null)
            {
                imageIds = new List<string>();
                if(_app.Logger!=null)
                _app.Logger.Error("Has none of image ids!");
            }
            NetObjAdder.AddImageDoc(container, imageIds,query );

            #endregion

            nm.Queries.Add(query);
            nm.Queries.Add(update);

            return nm;
        }

        public NetMessage Reverse()
        {
            return null;
        }

        /// <summary>
        /// Project maps to CircuitProject and MFC maps to MFG; Marking and any other app id map to
        /// Marking.
        /// </summary>
        private AppDrawingCatgs ConvertDrawingCatgs()
        {
            if (_appId == CommPackage.Apps.LmdProject.ToString())
                return AppDrawingCatgs.CircuitProject;
            else if (_appId == CommPackage.Apps.LmdMFC.ToString())
                return AppDrawingCatgs.MFG;
            else if (_appId == CommPackage.Apps.LmdMarking.ToString())
                return AppDrawingCatgs.Marking;
            else return AppDrawingCatgs.Marking;
        }
    }
}
