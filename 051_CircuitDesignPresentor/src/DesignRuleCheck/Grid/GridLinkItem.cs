using System;
using System.Collections.Generic;

namespace CircuitDesignPresentor.DesignRuleCheck.Grid
{
    //클릭시 이동하는 SchRef Parsing Class
#if DUPLICATE_COPY // GridLinkItem builds from 010_CircuitDesignPresentor/src/DesignRuleCheck/Grid/GridLinkItem.cs
    public class GridLinkItem
    {
        public GridLinkItem()
        {
            SchmId = "";
        }
        public object DesignId { get; set; }
        public object SchmId { get; set; }
        public object ObjId { get; set; }

        public object RefVal { get; set; }
        public object Name { get; set; }

        public object Type { get; set; }

        public int RowId { get; set; }
    }
#endif

    //해당 column의 string parsing 결과
#if DUPLICATE_COPY // GridLinkRecord builds from 010_CircuitDesignPresentor/src/DesignRuleCheck/Grid/GridLinkRecord.cs
    public class GridLinkRecord
    {
        private readonly List<GridLinkItem> _styles;

        public GridLinkRecord(string sentence, List<GridLinkItem> styles)
        {
            _styles = styles;

            Sentence = RemoveBrace(sentence);
            Styles = new Dictionary<int, GridLinkItem>();
            Words = new List<string>();

            Parse(sentence);
        }
        public Dictionary<int, GridLinkItem> Styles { get; private set; }
        public List<string> Words { get; set; }
        public string Sentence { get; set; }

        private string RemoveBrace(string s)
        {
            var temp = s.Replace("[", "");
            var temp2 = temp.Replace("]", "");

            return temp2;
        }

        private void Parse(string sentence)
        {
            Words.Add(sentence);
            Styles.Add(0, _styles[0]);
        }
    }
#endif

    //내부에 GridLinkRecord를 컬럼명을 Key로 하여 리스트 형태로 저장
    //-> 하나의 셀에도 여러개의 값이 있을 수 있음
    public class GridLinkTable
    {
        public GridLinkTable()
        {
            RecordsPerColumn = new Dictionary<string, List<GridLinkRecord>>();
        }
        //컬럼별 레코드
        public Dictionary<string, List<GridLinkRecord>> RecordsPerColumn { get; set; }
    }
}
