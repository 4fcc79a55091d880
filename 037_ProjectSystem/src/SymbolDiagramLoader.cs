/*
 * Opens a stored symbol document of type T from the symbol editor database as a design tab. The
 * document is fetched by id and turned into a design by DiagramMsgPackLoaderSymbol, and its images
 * are loaded. Failing to load images is only reported, while a missing document or failed build
 * returns false.
 */
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Document.Symbol; (no file declares this namespace)
using AccessConfigService;
using CircuitDesignPackage.Misc;
// using CircuitDesignPresentor.Model; (no file declares this namespace)
using LocalizationPackage;
using NetDataPkg;
using CircuitDesignPresentor.Network;
using CommPackage;
using MongoRepository;

namespace ProjectSystem
{
    class SymbolDiagramLoader<T> : IProjectAction where T : class, IEntity, ISymbolNode
    {
        private readonly IApp _app;
        private readonly string _loadingId;

        public SymbolDiagramLoader(IApp app, string loadingId)
        {
            _app = app;
            _loadingId = loadingId;
        }

        public bool Do()
        {
            if (string.IsNullOrEmpty(_loadingId))
                return false;

            string dbName = DatabaseNames.GetName(AccessConfiguration.Domain, Apps.SymbolEditor.ToString());

            T item = NetObjGetter.FindDocument<T>(dbName, CollectionNames.SymbolDocument, _loadingId);

            if (item == null)
            {
                _app.AppendOutputTxt(MenuStrings.도면_불러오기_실패);
                return false;
            }

            var msgPackLoader = new DiagramMsgPackLoaderSymbol<T>(_app, item);
            var symDoc = msgPackLoader.Load();
            ICircuitDesign addedTab = symDoc;
            if (addedTab != null)
            {
                var imageLoader = new DiagramImageLoader(_app, addedTab);
                bool sucess = imageLoader.Load();
                if (!sucess)
                {
                    _app.AppendOutputTxt(MenuStrings.도면_불러오기_도면이미지_실패);
                }
            }
            else
            {
                _app.AppendOutputTxt(MenuStrings.도면_불러오기_실패_도면);
                return false;
            }

            _app.ActivateTab(addedTab, DiagramActions.FromDB);

            // Every path that reaches this line has a non-null tab, so a successful load returns
            // true.
            return addedTab != null;
        }
    }
}
