/*
 * Adds one more indicator figure to a multicore entity and builds the EntityOperationInfo that
 * creates it. Create takes the multicore record from the constructor or from an existing
 * indicator's first match, then looks up the entity. If no figure was supplied, it asks
 * MulticoreCreator for candidate indicators and picks one. It then makes a new indicator record
 * matched both ways with the multicore record, adds name-text actions, and queues creation of the
 * figure and the record.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.Create.Text;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CircuitDesignPresentor.Create
{
    public class IndicatorAdder
    {
        private readonly ICircuitDesign _design;
        private readonly IFigure _indicator;
        private SchmConn _multicoreSchm;
        private SchmConn _addIndicatorSchm;
        private MulticoreEntity _me;
        private IFigure _addNewIndicator;
        /// <summary>
        /// Decides whether Create also emits the multicore record update that carries the new match
        /// link.
        /// </summary>
        private bool _standAlone;

        public IndicatorAdder(ICircuitDesign design, IFigure indicator, IFigure addNewIndicator, bool standAlone = true)
        {
            _design = design;
            _indicator = indicator;
            _addNewIndicator = addNewIndicator;
            _standAlone = standAlone;
        }

        public IndicatorAdder(ICircuitDesign design, SchmConn multicoreSchm, MulticoreEntity me, IFigure addNewIndicator, bool standAlone = true)
        {
            _design = design;
            _multicoreSchm = multicoreSchm;
            _me = me;            
            _addNewIndicator = addNewIndicator;
            _standAlone = standAlone;
        }

        public EntityOperationInfo Create()
        {
            EntityOperationInfo operInfo = new EntityOperationInfo();
            #region COPY ORIGIN
            if (_multicoreSchm == null)
            {
                var multicoreSchmId = FindQueries.Schm(_design, _indicator.UniqueName);
                if (multicoreSchmId == null)
                    return null;
                // Without a match link no multicore record can be reached, so nothing is created.
                if (!multicoreSchmId.ExistMatchs)//is root indicator
                    return null;
                // The key of the first match is used as the multicore record's id.
                var firstMultiCore = multicoreSchmId.MatchIds.First().Key;
                _multicoreSchm = FindQueries.Schm(_design, firstMultiCore);
            }

            if (_me == null)
            {
                var meId = FindQueries.EntityIdBySchm(_design, _multicoreSchm);
                _me = FindQueries.EntityById<MulticoreEntity>(_design, meId);
            }
            #endregion

            if (_addNewIndicator == null)
            {
                EntityType meType = (EntityType)_me.SubType;
                MulticoreCreator creator = new MulticoreCreator(_design, null, meType, null);
                // Candidates are built from the multicore record's child ids; IndicatorSymbol
                // picks one of them.
                Pair<IFigure, IFigure> indicators = creator.Indicators(_multicoreSchm.ChildIds.Keys);
                _addNewIndicator = IndicatorSymbol(indicators);
            }
            
            if (_addNewIndicator == null)
                return null;
            if (_multicoreSchm == null)
                return null;
            // The multicore record is changed only through this new instance, which gains the
            // match id. It is paired with the original as an update only when _standAlone is set;
            // otherwise the multicore side of the link is left out of the result.
            var newMulticoreSchm = new SchmConn(_multicoreSchm);
            // Indicators take the connection type and layer MulticoreCreator gives the first two.
            _addIndicatorSchm = new SchmConn() { Type = (int)CircuitLayerCategory.INDICATOR_TEXT };
            _addIndicatorSchm.AddMatchId(_multicoreSchm.Id);
            newMulticoreSchm.AddMatchId(_addIndicatorSchm.Id);

            // The figure takes the new record's id and type, which keeps the figure and the record
            // linked by name.
            _addNewIndicator.UniqueName = _addIndicatorSchm.Id;
            _addNewIndicator.Category = _addIndicatorSchm.Type;

            #region new Indicator's name
            var meName = _me.Name;
            SystemVariables settingVariables = FindSettings.SystemVariableConvertor(_me.SubType);
            // The name text is placed relative to the new figure's FitBox, using settings chosen
            // by the entity's sub-type; its actions go into EtcActions.
            IndicatorTextCreator nameMaker = new IndicatorTextCreator(_design, _addIndicatorSchm, _addNewIndicator.FitBox, settingVariables);
            operInfo.EtcActions.AddRange(nameMaker.CreateActions(meName, "Name", null));
            #endregion

            operInfo.CreateFigures.Add(new Pair<IFigure, string>(_addNewIndicator, CircuitLayerCategory.DIRECTION.ToString()));
            operInfo.CreateSchemCvties.Add(_addIndicatorSchm);

            if (_standAlone)
                operInfo.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(_multicoreSchm, newMulticoreSchm));
            return operInfo;
        }

        /// <summary>
        /// Stays null until Create gets past its checks and builds the new indicator record.
        /// </summary>
        public SchmConn AddedIndicatorSchm
        {
            get { return _addIndicatorSchm; }
        }

        /// <summary>
        /// Returns the only non-null candidate; with two, returns the one farther from the existing
        /// indicator's centre. Example: existing centre (0,0), first at (3,0), second at (10,0): 3
        /// &lt; 10, so the second is returned. Equal distances, or no existing indicator, return
        /// the first.
        /// </summary>
        private IFigure IndicatorSymbol(Pair<IFigure, IFigure> indicators)
        {
            if (indicators.FirstItem == null && indicators.SecondItem == null)
                return null;
            else if (indicators.FirstItem != null && indicators.SecondItem == null)
                return indicators.FirstItem;
            else if (indicators.FirstItem == null && indicators.SecondItem != null)
                return indicators.SecondItem;
            else
            {
                var firInd = indicators.FirstItem;
                var sndInd = indicators.SecondItem;
                if (_indicator == null) return firInd;

                var cp = new PointD(_indicator.FitBox.CenterX, _indicator.FitBox.CenterY);
                var fp = new PointD(firInd.FitBox.CenterX, firInd.FitBox.CenterY);
                var sp = new PointD(sndInd.FitBox.CenterX, sndInd.FitBox.CenterY);
                var firDis = GeometryUtil.GetDistance(cp, fp);
                var sndDis = GeometryUtil.GetDistance(cp, sp);
                if (firDis < sndDis)
                    return sndInd;
                else
                    return firInd;
            }
        }

        /// <summary>
        /// A box taller than it is wide gives Vertical; a square or wider box gives Horizontal.
        /// </summary>
        private Direction NameDir(IFigure f)
        {
            var width = f.FitBox.Width;
            var height = f.FitBox.Height;
            if (height > width)
                return Direction.Vertical;
            else
                return Direction.Horizontal;
        }
    }    
}
