using System;
using System.Collections.Generic;
using WiringSystem.Model.Foundation;

namespace WiringSystem.Model.Topology
{
    /// <summary>
    /// 부자재에 의한 Global Protection 정보
    /// </summary>
    public class ProtectionArea
    {
        /// <summary>
        /// Both ratios are fractions of the segment length from 0 to 1, with start no greater than
        /// end.
        /// </summary>
        private double m_startLocationRatio = 0;
        private double m_endLocationRatio = 0;

        /// <summary>
        /// 보호기능 적용 영역 생성자
        /// </summary>
        public ProtectionArea() : this(TappingDirection.None)
        {
        }

        /// <summary>
        /// 보호기능 적용 영역 생성자
        /// </summary>
        /// <param name="tappingDir"></param>
        public ProtectionArea(TappingDirection tappingDir)
        {
            TappingDirection = tappingDir;
            ProcessingInstructions = new List<ProcessingInstruction>();
        }

        /// <summary>
        /// 보호기능 적용 영역 복사 생성자
        /// </summary>
        /// <param name="pa"></param>
        public ProtectionArea(ProtectionArea pa)
        {
            // Start is set before end, because the end setter compares against the start already
            // stored.
            StartLocationRatio = pa.StartLocationRatio;
            EndLocationRatio = pa.EndLocationRatio;
            TappingDirection = pa.TappingDirection;
            Gradient = pa.Gradient;

            ProcessingInstructions = new List<ProcessingInstruction>();
            foreach (ProcessingInstruction instruction in pa.ProcessingInstructions)
            {
                ProcessingInstructions.Add(new ProcessingInstruction(instruction));
            }
        }

        /// <summary>
        /// 시작 위치.
        /// </summary>
        public double StartLocationRatio { 
            get { return m_startLocationRatio; }
            set
            {
                double val = value;

                if (val < 0) throw new InvalidOperationException("StartLocationRatio more than 0");
                if (val > 1) throw new InvalidOperationException("StartLocationRatio less than 1");

               m_startLocationRatio = val;
            }
        }
        /// <summary>
        /// 끝 위치
        /// </summary>
        public double EndLocationRatio { 
            get { return m_endLocationRatio; }
            set
            {
                double val = value;

                if (val < 0) throw new InvalidOperationException("EndLocationRatio more than 0");
                if (val > 1) throw new InvalidOperationException("EndLocationRatio less than 1");
                // Setting end below the current start throws; for example start 0.6 and end 0.4
                // fails, while end 0.6 passes.
                if (val < m_startLocationRatio) throw new InvalidOperationException("EndLocationRatio is greater than StartLocationRatio");

                m_endLocationRatio = val;
            }
        }

        /// <summary>
        /// 보호재를 몇개씩 놓을 것인가? 
        /// </summary>
        public TappingDirection TappingDirection { get; set; }

        /// <summary>
        /// 기울기.
        /// </summary>
        public ValueWithUnit Gradient { get; set; }

        /// <summary>
        /// 기본 전산 지시, 오버라이드 전산 지시
        /// </summary>
        public IList<ProcessingInstruction> ProcessingInstructions { get; set; }



    }
}
