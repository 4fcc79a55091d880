/*
 * Turns a figure list, or a whole figure container, into one byte array by giving each figure to a
 * writer chosen by its integer category. The constructor fills a category-to-writer table with a
 * shared base set, plus extra codes that depend on the active application module. GetExporter
 * reads that table and AddExporter extends it. Both ToByteArray overloads append to the same
 * internal byte list, which nothing clears, so bytes from an earlier call on the same instance
 * stay in front of later output.
 */
using System;
using System.Collections.Generic;
using ZenbeNex;

using CircuitDesignPackage;
using CircuitDesignPresentor.ExtendLayer;

namespace CircuitDesignPresentor.IO
{
    public class GeomFileExporter
    {
        private List<IFigure> _fs;
        private List<byte> _bs;
        /// <summary>
        /// Maps a category code to its writer. Several codes use the same writer class, such as
        /// ExpBlock, but each code gets its own instance holding a reference back to this exporter.
        /// </summary>
        Dictionary<int, ExpBasic> _exps;

        public GeomFileExporter(List<IFigure> fs)
        {
            _fs = fs;
            _bs = new List<byte>();
            _exps = new Dictionary<int, ExpBasic>();

            // Dictionary.Add throws on a repeated key. A new code must not clash with any base
            // code or with any code in the module branch it is added to.
            _exps.Add(-93, new ExpArc(this));
            _exps.Add(-87, new ExpBezierSpline(this));
            _exps.Add(-96, new ExpCircle(this));
            _exps.Add(-94, new ExpEllipse(this));
            _exps.Add(-79, new ExpFillEllipse(this));
            _exps.Add(-95, new ExpFillCircle(this));
            _exps.Add(-84, new ExpImage(this));
            _exps.Add(-92, new ExpPolyline(this));
            _exps.Add(-91, new ExpFillPolyline(this));
            _exps.Add(-98, new ExpRect(this));
            _exps.Add(-97, new ExpFillRect(this));
            _exps.Add(-99, new ExpSegment(this));
            _exps.Add(-80, new ExpTable(this));
            _exps.Add(-86, new ExpText(this));
            _exps.Add(-83, new ExpBackFillText(this));
            _exps.Add(-89, new ExpBlock(this));
            _exps.Add(-82, new ExpPixelCircle(this));
            _exps.Add(-77, new ExpAlignBoxText(this));

            // At most one module branch runs, chosen by comparing the enum name as text. When the
            // active module matches none of them, only the base codes are registered.
            if (AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.P3DCircuit.ToString())
            {
            	_exps.Add(5003, new ExpSegment(this));
            	_exps.Add(5000, new ExpSegment(this));
            	_exps.Add(5001, new ExpConductor(this));
            	_exps.Add(1000, new ExpPin(this));
            	_exps.Add(2000, new ExpBlock(this));
            	_exps.Add(2001, new ExpBlock(this));
            	_exps.Add(3000, new ExpBlock(this));
            	_exps.Add(3002, new ExpBlock(this));
            	_exps.Add(3003, new ExpBlock(this));
            	_exps.Add(3001, new ExpBlock(this));
            	_exps.Add(6000, new ExpBlock(this));
            	_exps.Add(6005, new ExpBlock(this));
                // Category 4000 uses ExpSplice, which picks the circle or polyline writer for each
                // figure at write time. Codes 4002 and 4001 bind those writers directly.
                _exps.Add(4000, new ExpSplice(this));
                _exps.Add(4002, new ExpFillCircle(this));
                _exps.Add(4001, new ExpFillPolyline(this));
                _exps.Add(-2000, new ExpBlock(this));
                _exps.Add(-3000, new ExpBlock(this));
                _exps.Add(-1000, new ExpAnnotation(this));
            }
            else if (AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.P3DPanel.ToString())
            {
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
            }
            else if (AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.P3DBuilding.ToString())
            {
                _exps.Add(-4000, new ExpRect(this));
                _exps.Add(-5000, new ExpPin(this));
                _exps.Add(-3999, new ExpAnnotation(this));
                _exps.Add(-4999, new ExpAnnotation(this));
            }
        }

        /// <summary>
        /// Returns null for an unknown category, so callers must check the result before calling
        /// Write.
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
        /// Never replaces an existing writer. A code that is already taken returns false and leaves
        /// the table unchanged; true means the writer was added.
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
            ExpBasic expBasic;

            // Figures whose category has no writer are skipped without any marker. The output
            // holds only the matched figures, in list order.
            foreach (IFigure f in _fs)
            {
                if (!_exps.ContainsKey(f.Category))
                {
                    continue;
                }
                expBasic = _exps[f.Category];
                expBasic.Write(_bs, f);
            }

            return _bs.ToArray();
        }

        /// <summary>
        /// Writes in a fixed order: file header, default figures (the optional filter is passed
        /// on), layers, dash patterns, then the invisible-figure ids. This overload ignores the
        /// figure list given to the constructor.
        /// </summary>
        public byte[] ToByteArray(BasicFigureContainer bfc, Dictionary<int, int> filter = null)
        {
        	ExpFile expFile = new ExpFile();
        	expFile.Write(_bs, 1, 0, 0);
        	
        	ExpDefaultFigures expFigure = new ExpDefaultFigures(this, filter);
        	expFigure.Write(_bs, bfc);
        	
        	ExpDefaultLayer expDefaultLayer = new ExpDefaultLayer(this);
        	ExpCircuitGridLayer expCircuitGridLayer = new ExpCircuitGridLayer(this);
        	
           	// Null layers and the layer named after SymbolLayerCategory.SYMBOL are skipped. A
           	// layer that is neither a DefaultLayer nor a CircuitGridLayer is dropped without
           	// output.
           	foreach (ILayer layer in bfc.Layers)
            {
            	if (layer == null) continue;
            	
            	if (layer.Name.Equals(SymbolLayerCategory.SYMBOL.ToString())) continue;  //PID에서 CircuitGridLayer만 저장하도록 했으므로 SymbolLayer저장용량을 낮추기 위함에우
            	
            	// The DefaultLayer test runs first, so a layer that matches both types is written
            	// once, as a default layer.
            	DefaultLayer defaultLayer = layer as DefaultLayer;
            	if(defaultLayer != null)
            	{
            		expDefaultLayer.Write(_bs, defaultLayer);
            		continue;
            	}
            	CircuitGridLayer cGridLayerer = layer as CircuitGridLayer;
            	if(cGridLayerer != null)
            	{
            		expCircuitGridLayer.Write(_bs, cGridLayerer);
            		continue;
            	}
            }
            
            ExpDashPatterns expDashPatterns = new ExpDashPatterns();
            expDashPatterns.Write(_bs, bfc.DashPatterns);
            
            ExpUnvisibleFigures expUnVisibleFigure = new ExpUnvisibleFigures();
            // Writes nothing when the id map is null or empty, so such output ends after the dash
            // patterns.
            expUnVisibleFigure.Write(_bs, bfc.UnvisibleFigureIds);
            
            return _bs.ToArray();
        }
    }

}
