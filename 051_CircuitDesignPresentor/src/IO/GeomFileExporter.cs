/*
 * Turns a drawing's figures into a binary export by sending each figure to a writer chosen by its
 * integer category. The constructor fills a category-to-writer table with the default figure
 * writers, then adds writers for the application named by the id. AddExporter can extend the table
 * and GetExporter looks entries up. ToByteArray() writes only the figure list given at
 * construction, while the container overload writes a header, figure definitions, layers, dash
 * patterns and hidden ids. Both append to one byte buffer that is never cleared.
 */
using CircuitDesignPackage;
using CircuitDesignPresentor.ExtendFigure;
using CircuitDesignPresentor.ExtendLayer;
using CommPackage;
using ZenbeNex;
// using Lemonade.Geometry; (no file declares this namespace)
using MongoDB.Bson;
using MongoDB.Bson.Serialization;
using MsgPack.Serialization;
using System;
using System.Collections.Generic;

using System.Linq;

namespace CircuitDesignPresentor.IO
{
    public class GeomFileExporter
    {
        /// <summary>
        /// Figures exported by the parameterless ToByteArray. The list is held by reference, so
        /// changes made to it before that call are seen.
        /// </summary>
        private List<IFigure> _fs;
        /// <summary>
        /// Output buffer shared by both ToByteArray overloads and every writer they call. It grows
        /// across calls, so a second call returns the earlier bytes again, followed by the new
        /// ones.
        /// </summary>
        private List<byte> _bs;
        /// <summary>
        /// Writers keyed by figure category. Several categories share a writer class, but each
        /// entry gets its own instance.
        /// </summary>
        private Dictionary<int, ExpBasic> _exps;

        public GeomFileExporter(List<IFigure> fs, string appId)
        {
            _fs = fs;
            _bs = new List<byte>();
            _exps = new Dictionary<int, ExpBasic>();

            #region Default Exporter
            // Dictionary.Add throws ArgumentException on a repeated key, so no two registrations
            // may resolve to the same integer, including members of different category enums and
            // the literal keys below.
            _exps.Add((int)DefaultLayerFigureCatg.ARC, new ExpArc(this));
            _exps.Add((int)DefaultLayerFigureCatg.BEZIER_SPLINE, new ExpBezierSpline(this));
            _exps.Add((int)DefaultLayerFigureCatg.CIRCLE, new ExpCircle(this));
            _exps.Add((int)DefaultLayerFigureCatg.ELLIPSE, new ExpEllipse(this));
            _exps.Add((int)DefaultLayerFigureCatg.FILLED_ELLIPSE, new ExpFillEllipse(this));
            _exps.Add((int)DefaultLayerFigureCatg.FILLED_CIRCLE, new ExpFillCircle(this));
            _exps.Add((int)DefaultLayerFigureCatg.IMAGE, new ExpImage(this));
            _exps.Add((int)DefaultLayerFigureCatg.POLYLINE, new ExpPolyline(this));
            _exps.Add((int)DefaultLayerFigureCatg.FILLED_POLYLINE, new ExpFillPolyline(this));
            _exps.Add((int)DefaultLayerFigureCatg.RECT, new ExpRect(this));
            _exps.Add((int)DefaultLayerFigureCatg.FILLED_RECT, new ExpFillRect(this));
            _exps.Add((int)DefaultLayerFigureCatg.SEGMENT, new ExpSegment(this));

            _exps.Add((int)DefaultLayerFigureCatg.TABLE, new ExpTable(this));
            _exps.Add((int)DefaultLayerFigureCatg.TEXT, new ExpText(this));
            _exps.Add((int)DefaultLayerFigureCatg.BACKFILL_TEXT, new ExpBackFillText(this));
            _exps.Add((int)DefaultLayerFigureCatg.BLOCK, new ExpBlock(this));
            _exps.Add((int)DefaultLayerFigureCatg.PIXELCIRCLE, new ExpPixelCircle(this));
            _exps.Add((int)DefaultLayerFigureCatg.ALIGNBOX_TEXT, new ExpAlignBoxText(this));
            #endregion


            // appId is compared as a string with Apps member names, so it must match the enum name
            // exactly, case included. An id matching no branch leaves only the default writers.
            if (appId == Apps.Logic.ToString() || appId == Apps.SymbolEditor.ToString())
            {
                #region CircuitApp Exporter

                // Symbol lines and node figures reuse the segment writer, so they are emitted with
                // the same marker byte as a plain segment.
                _exps.Add((int)CircuitLayerFigureCatg.SYMBOL_LINE, new ExpSegment(this));
                _exps.Add((int)CircuitLayerFigureCatg.NODE_FIGURE, new ExpSegment(this));
                _exps.Add((int)CircuitLayerFigureCatg.NODE_LINE, new ExpConductor(this));
                _exps.Add((int)CircuitLayerFigureCatg.PIN, new ExpPin(this));
                _exps.Add((int)CircuitLayerFigureCatg.COMPONENT_SYMBOL, new ExpBlock(this));
                _exps.Add((int)CircuitLayerFigureCatg.COMPONENT_COMPONENT_NAME, new ExpBlock(this));
                _exps.Add((int)CircuitLayerFigureCatg.PROP_SYMBOL, new ExpBlock(this));
                _exps.Add((int)CircuitLayerFigureCatg.PROP_COMPONENT_NAME, new ExpBlock(this));
                _exps.Add((int)CircuitLayerFigureCatg.TAG_SYMBOL, new ExpBlock(this));
                _exps.Add((int)CircuitLayerFigureCatg.TAG_COMPONENT_NAME, new ExpBlock(this));
                _exps.Add((int)CircuitLayerFigureCatg.BACKGROUND_IMAGE, new ExpBlock(this));
                _exps.Add((int)CircuitLayerFigureCatg.BACKGROUND_FIGURE, new ExpBlock(this));
                // Splice nodes go to ExpSplice, which picks a fill-circle or fill-polyline writer
                // by runtime type.
                _exps.Add((int)CircuitLayerFigureCatg.NODE_SYMBOL_NODE, new ExpSplice(this));
                _exps.Add((int)CircuitLayerFigureCatg.NODE_SYMBOL_FIGURE, new ExpFillCircle(this));
                _exps.Add((int)CircuitLayerFigureCatg.NODE_SYMBOL_LINE, new ExpFillPolyline(this));


                _exps.Add((int)CircuitLayerFigureCatg.SHEET, new ExpBlock(this));
                _exps.Add((int)CircuitLayerFigureCatg.BOARD, new ExpBlock(this));
                _exps.Add((int)CircuitLayerFigureCatg.ANNOTATION, new ExpAnnotation(this));
                _exps.Add((int)CircuitLayerFigureCatg.GRID, new ExpRect(this));
                _exps.Add((int)CircuitLayerFigureCatg.NODE_NET_PIN, new ExpPin(this));
                _exps.Add((int)CircuitLayerFigureCatg.RULER_ANGLE_VALUE, new ExpAnnotation(this));
                _exps.Add((int)CircuitLayerFigureCatg.RULER_DISTANCE_VALUE, new ExpAnnotation(this));
                #endregion
            }
            else if (appId == Apps.Wiring.ToString() || appId == Apps.Mfg.ToString())
            {
                #region WiringApp Exporter
                // These categories are registered as literal integers. Several share one writer
                // class; for example -6000, -9997 and -9999 all use ExpText.
                _exps.Add(-1000, new ExpAnnotation(this));
                _exps.Add(-7000, new ExpFillCircle(this));
                _exps.Add(-6999, new ExpSegment(this));
                _exps.Add(-6000, new ExpText(this));
                _exps.Add(-9997, new ExpText(this));
                _exps.Add(5003, new ExpAnnotation(this));
                _exps.Add(-7998, new ExpBlock(this));
                _exps.Add(-7997, new ExpBlock(this));
                _exps.Add(-8000, new ExpBlock(this));
                _exps.Add(-7996, new ExpRect(this));
                _exps.Add(-7999, new ExpRect(this));
                _exps.Add(-7995, new ExpBlock(this));
                _exps.Add(-9989, new ExpBlock(this));
                _exps.Add(-9988, new ExpBlock(this));
                _exps.Add(-9987, new ExpBlock(this));
                _exps.Add(-9990, new ExpBlock(this));
                _exps.Add(-9991, new ExpBlock(this));
                _exps.Add(-8993, new ExpBlock(this));
                _exps.Add(-9996, new ExpBlock(this));
                _exps.Add(-9000, new ExpBlock(this));
                _exps.Add(-8999, new ExpBlock(this));
                _exps.Add(-8998, new ExpBlock(this));
                _exps.Add(-8997, new ExpBlock(this));
                _exps.Add(-8996, new ExpBlock(this));
                _exps.Add(-8995, new ExpBlock(this));
                _exps.Add(-9999, new ExpText(this));
                _exps.Add(-9998, new ExpBlock(this));
                _exps.Add(-2000, new ExpBlock(this));
                _exps.Add(-12000, new ExpBlock(this));
                _exps.Add(-11999, new ExpText(this));
                _exps.Add(-7993, new ExpBlock(this));
                _exps.Add(-7994, new ExpBlock(this));
                _exps.Add(-8994, new ExpPolyline(this));
                _exps.Add(800, new ExpBlock(this));
                #endregion
            }

            else if (appId == Apps.BundleCable.ToString())
            {
                #region BundleCableApp Exporter
                // BundleCable adds only these four entries, the same four that close the Logic and
                // SymbolEditor branch.
                _exps.Add((int)CircuitLayerFigureCatg.GRID, new ExpRect(this));
                _exps.Add((int)CircuitLayerFigureCatg.NODE_NET_PIN, new ExpPin(this));
                _exps.Add((int)CircuitLayerFigureCatg.RULER_ANGLE_VALUE, new ExpAnnotation(this));
                _exps.Add((int)CircuitLayerFigureCatg.RULER_DISTANCE_VALUE, new ExpAnnotation(this));
                #endregion
            }
        }

        /// <summary>
        /// Takes the application id from the active module in the access configuration, so the
        /// registered writers depend on that setting at construction time.
        /// </summary>
        public GeomFileExporter(List<IFigure> fs)
            : this(fs, AccessConfigService.AccessConfiguration.ActiveModule)
        {
        }

        /// <summary>
        /// Returns null rather than throwing for an unregistered category, so callers must check
        /// the result.
        /// </summary>
        public ExpBasic GetExporter(int catg)
        {
            if (_exps.ContainsKey(catg))
                return _exps[catg];
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Never replaces an existing writer: it returns false and keeps the old one when the
        /// category is taken, and true after adding.
        /// </summary>
        public bool AddExporter(int catg, ExpBasic exp)
        {
            if (!_exps.ContainsKey(catg))
            {
                _exps.Add(catg, exp);
                return true;
            }
            else
                return false;
        }

        public byte[] ToByteArray()        
        {
            foreach (var f in _fs)
            {
                // Figures whose category has no writer are skipped silently. With an unmatched app
                // id, only default-category figures reach the output.
                if (!_exps.ContainsKey(f.Category))
                    continue;
                ExpBasic exp = _exps[f.Category];
                exp.Write(_bs, f);
            }
            return _bs.ToArray();
        }

        //Exmpand Export Layer
        public byte[] ToByteArray(BasicFigureContainer bfc, Dictionary<int, int> filter = null)
        {
            //write file header(magic, version, type)
            ExpFile expFile = new ExpFile();
            // The header goes first, followed by figure definitions, layers, dash patterns and
            // hidden ids, in this fixed order.
            expFile.Write(_bs, 1, 0, 0);
            //Write DefaultLayerDefines;
            ExpDefaultFigures defs = new ExpDefaultFigures(this, filter);
            // The optional filter is passed on to the definition writer; its default is null.
            defs.Write(_bs, bfc);
            //Write DefaultLayer
            ExpDefaultLayer defLayer = new ExpDefaultLayer(this);
            //Write CircuitGridLayer
            ExpCircuitGridLayer cirlayer = new ExpCircuitGridLayer(this);

            // Layers are written in container order. Null entries and the layer named after
            // SymbolLayerCategory.Library are left out.
            foreach (var l in bfc.Layers)
            {
                if (l == null)
                    continue;
                if (l.Name.Equals(SymbolLayerCategory.Library.ToString()))
                {
                    continue;
                }
                // A layer that is neither a DefaultLayer nor a CircuitGridLayer is skipped without
                // output.
                DefaultLayer dl = l as DefaultLayer;
                if (dl != null)
                {
                    defLayer.Write(_bs, dl);                    
                }
                else
                {
                    CircuitGridLayer cgl = l as CircuitGridLayer;
                    if (cgl != null)
                    {
                        cirlayer.Write(_bs, cgl);
                    }
                }
            }            
            ExpDashPatterns exp = new ExpDashPatterns();
            exp.Write(_bs, bfc.DashPatterns);            
            
            ExpUnvisibleFigures exuf = new ExpUnvisibleFigures();
            // Hidden ids come last and add nothing when the map is null or empty.
            exuf.Write(_bs, bfc.UnvisibleFigureIds);
            return _bs.ToArray();
        }        
    }
}
