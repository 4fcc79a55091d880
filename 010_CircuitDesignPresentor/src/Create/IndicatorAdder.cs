/*
 * Builds the operations that attach a serial indicator symbol to a multicore circuit symbol.
 * Create works out three things in order, reusing any the constructor was given: the multicore
 * schematic connection (reached from the indicator's UniqueName through its first match), the
 * multicore entity, and the indicator figure (picked from MulticoreCreator's candidate pair). It
 * then links a new IndicatorPin connection and the multicore connection to each other. The figure,
 * its name text actions and the connectivity changes are all gathered into one
 * EntityOperationInfo.
 */
using System.Linq;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.Create.Text;
using ZenbeNex;
using Lemonade.Mathmatics;
using Lemonade;
using ZenbeNex.Util;

namespace CircuitDesignPresentor.Create
{
    //멀티 코어 심볼(회로도)에 일련 번호 표시기호를 추가
    public class IndicatorAdder
    {
        private readonly ICircuitDesign _design;
        /// <summary>
        /// The indicator figure whose UniqueName locates the circuit. Only the first constructor
        /// sets it, and IndicatorSymbol also uses it as the reference point when it chooses between
        /// two candidates.
        /// </summary>
        private readonly IFigure _indicator;
        private SchmConn _multicoreSchm;
        private SchmConn _addIndicatorSchm;
        private MulticoreEntity _me;
        private IFigure _addNewIndicator;
        /// <summary>
        /// When false, Create leaves the updated multicore connection out of UpdateSchemCvties. The
        /// new connection can still be read through AddedIndicatorSchm.
        /// </summary>
        private bool _standAlone;

        public IndicatorAdder(ICircuitDesign design, IFigure indicator, IFigure addNewIndicator, bool standAlone = true)
        {
            _design = design;
            _indicator = indicator;
            _addNewIndicator = addNewIndicator;
            _standAlone = standAlone;
        }

        /// <summary>
        /// This constructor is for callers that already know the multicore connection and entity,
        /// so Create skips those lookups. _indicator stays null here.
        /// </summary>
        public IndicatorAdder(ICircuitDesign design, SchmConn multicoreSchm, MulticoreEntity me, IFigure addNewIndicator, bool standAlone = true)
        {
            _design = design;
            _multicoreSchm = multicoreSchm;
            _me = me;
            _addNewIndicator = addNewIndicator;
            _standAlone = standAlone;
        }
        
        //indicator : Indicator Symbol
        public EntityOperationInfo Create()
        {
            var result = new EntityOperationInfo();

            //1. 심볼정보에서 회로 스키마 정보를 추정한다(Null이 아닐 시, 이미 세팅된 상태에서 이 객체를 사용하게 된다)
            //이 때 근원지의 회로 정보만 가져온다
            //원래 회로.
            if (_multicoreSchm == null)
            {
                var firstSchm = FindQueries.Schm(_design, _indicator.UniqueName);
                if (firstSchm == null) return null;

                // A symbol connection with no matches has no multicore to attach to, so Create
                // produces no result.
                if (!firstSchm.ExistMatchs) return null;

                // Only the first match is followed, and any further matches are ignored.
                var matchSchmId = firstSchm.MatchIds.First().Key;
                _multicoreSchm = FindQueries.Schm(_design, matchSchmId);
            }

            //2. 멀티포트 정의 정보 및 Entity 정보 획득
            if (_me == null)
            {
                var entId = FindQueries.EntityIdBySchm(_design, _multicoreSchm);
                _me = FindQueries.EntityById<MulticoreEntity>(_design, entId);
            }

            //3. 시리얼 표시기호가 없을 경우 심볼 생성 및 매칭
            if (_addNewIndicator == null)
            {
                // The entity's SubType is cast to EntityType to decide what MulticoreCreator
                // builds.
                var eType = (EntityType)_me.SubType;
                var smCreator = new MulticoreCreator(_design, null, eType);

                var inds = smCreator.Indicators(_multicoreSchm.ChildIds.Keys);
                _addNewIndicator = IndicatorSymbol(inds);
            }

            if (_addNewIndicator == null) return null;
            if (_multicoreSchm == null) return null;

            //4.2 결과 리턴을 위해 정보 기록
            //매칭 정보를 기록하고 그 매칭 정보를 기존 심볼에도 기록. 
            var updatedIndicatorMatch = new SchmConn(_multicoreSchm);
            _addIndicatorSchm = new SchmConn() { Type = DocumentType.IndicatorPin };
            _addIndicatorSchm.AddMatchId(_multicoreSchm.Id);
            updatedIndicatorMatch.AddMatchId(_addIndicatorSchm.Id);
            // The figure takes the new connection's Id as its UniqueName, which is the key that
            // FindQueries.Schm uses to find a symbol's connection in step 1.
            _addNewIndicator.UniqueName = _addIndicatorSchm.Id;
            _addNewIndicator.Category = _addIndicatorSchm.Type;

            var systemVar = FindSettings.SystemVariableConvertor(_me.SubType);
            var txtCreator = new IndicatorTextCreator(_design, _addIndicatorSchm, _addNewIndicator.FitBox, systemVar);
            result.EtcActions.AddRange(txtCreator.CreateActions(_me.Name, CircuitAttribute.Name));

            //4.1 스키마 지시 기호 추가
            result.CreateFigures.Add(new Pair<IFigure, string>(_addNewIndicator, CircuitLayerCategory.SymbolOption.ToString()));

            //4.3 매칭에 사용될 Circuit 지식정보 추가
            result.CreateSchemCvties.Add(_addIndicatorSchm);
            if (_standAlone) result.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(_multicoreSchm, updatedIndicatorMatch));

            return result;
        }

        public SchmConn AddedIndicatorSchm { get { return _addIndicatorSchm; } }

        /// <summary>
        /// Picks one of up to two candidates: null when both are missing, and the present one when
        /// only one exists. With both present, it returns the one farther from _indicator's center.
        /// It returns the first when _indicator is null or the two distances tie. For example, with
        /// _indicator at (0,0), a first candidate at (3,4) is 5 away and a second at (10,0) is 10
        /// away, so the second is returned.
        /// </summary>
        private IFigure IndicatorSymbol(Pair<IFigure, IFigure> indicators)
        {
            if (indicators.FirstItem == null && indicators.SecondItem == null)
                return null;
            if (indicators.FirstItem != null && indicators.SecondItem == null)
                return indicators.FirstItem;
            if (indicators.FirstItem == null && indicators.SecondItem != null)
                return indicators.SecondItem;

            //정보 없을 경우 , 거리 계산 필요
            //첫번째 값이 두번째 값보다 먼 거리에 있을 경우
            var frth = indicators.FirstItem;
            var snd = indicators.SecondItem;
            if (_indicator == null) return frth;
            var my = new PointD(_indicator.FitBox.CenterX, _indicator.FitBox.CenterY);
            var frst = new PointD(frth.FitBox.CenterX, frth.FitBox.CenterY);
            var scnd = new PointD(snd.FitBox.CenterX, snd.FitBox.CenterY);
            var distToFrst = GeometryUtil.GetDistance(my, frst);
            var distTOScnd = GeometryUtil.GetDistance(my, scnd);
            if (distToFrst < distTOScnd) return snd;
            else return frth;
        }

        /// <summary>
        /// A height greater than the width gives Vertical, and a square or wider box gives
        /// Horizontal. For example, a box 10 wide and 30 tall is Vertical.
        /// </summary>
        private Direction NameDir(IFigure f)
        {
            var x = f.FitBox.Width;
            var y = f.FitBox.Height;

            //가로가 좁으면 바로 Vertical, 아니면 Horizontal
            if (y > x) return Direction.Vertical;
            else return Direction.Horizontal;
        }
    }
}
