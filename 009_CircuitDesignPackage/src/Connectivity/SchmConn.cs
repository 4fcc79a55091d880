using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Schematic;
using Lemonade;
// using Lemonade.Schematic; (no file declares this namespace)
using MsgPack.Serialization;
using MongoRepository;

namespace CircuitDesignPackage.Connectivity
{
    /// <summary>
    /// 회로도 커넥티비티
    /// </summary>
    public class SchmConn : Connectivity
    {
        // Type values ReportDocument (052) compares SchmConn.Type with; no copy held them, so they
        // name the EntityType members the other callers compare SchmConn.Type with. The connector
        // pair is the plug and the jack, the male and female connectors the first commit's report
        // find helper (051 ReportFindHelper) picked in the same place.
        public const int WIRE = (int)EntityType.WIRE, NET = (int)EntityType.NET, CONNECTOR = (int)EntityType.Plug;
        public const int CONNECTORSYMBOL = (int)EntityType.Jack, ELECTDEVICE = (int)EntityType.ElectricDevice;
        #region 속성 변수
        /// <summary> 엔터티 커넥션 Id </summary>
        private string _entityConnId;
        /// <summary> 글루 포인트 리스트 </summary>
        private List<GluePoint> _gluePoints;
        /// <summary> 문자열 </summary>
        private Dictionary<string, string> _followTexts;
        /// <summary> 회로도 객체, 회로도 심볼 </summary>
        private Dictionary<string, string> _followSchms;
        /// <summary> 커넥터 타입 </summary>
        private int _type;
        /// <summary> 가시성 </summary>
        private Dictionary<string, int> _visibleAttributes;
        /// <summary> 심볼 리비전  </summary>
        private Dictionary<string, int> _followSymbolRevisions;
        #endregion

        #region 생성자
        /// <summary>
        /// 회로도 커넥티비티
        /// </summary>
        public SchmConn()
            : base()
        {
            // Type is left at 0 and every collection starts empty except VisibleAttributes, which
            // starts with "Name" marked visible.
            this.EntityConnId = string.Empty;
            this.GluePoints = new List<GluePoint>();
            this.FollowTexts = new Dictionary<string, string>();
            this.FollowSchms = new Dictionary<string, string>();

            this.VisibleAttributes = new Dictionary<string, int>();
            this.VisibleAttributes.Add("Name", (int)Visible.Visible);

            this.FollowSymbolRevisions = new Dictionary<string, int>();
        }

        /// <summary>
        /// Only Id is set here; EntityConnId stays empty, so ExistConnectivity is false.
        /// </summary>
        public SchmConn(string id)
            : this()
        {
            this.Id = id;
        }

        /// <summary>
        /// CircuitDesignPackage.Connectivity.SchmConn 클래스의 새 인스턴스를 초기화합니다. 
        /// </summary>
        /// <param name="id">Id</param>
        /// <param name="entityConnId">엔터티 커넥션 Id</param>
        public SchmConn(string id, string entityConnId)
            : this()
        {
            this.Id = id;
            this.EntityConnId = entityConnId;
        }

        /// <summary>
        /// CircuitDesignPackage.Connectivity.SchmConn 클래스의 새 인스턴스를 초기화합니다. 
        /// </summary>
        /// <param name="id">Id</param>
        /// <param name="entityConnId">엔터티 커넥션 Id</param>
        /// <param name="entity">엔터티 팩</param>
        public SchmConn(string id, string entityConnId, EntityPack entity)
            : this()
        {
            this.Id = id;
            this.EntityConnId = entityConnId;
            // The entity type is stored as an int, so it serializes as a plain number under member
            // 11.
            this.Type = (int)EntityPack.GetRealType(entity);
        }

        /// <summary>
        /// CircuitDesignPackage.Connectivity.SchmConn 클래스의 새 인스턴스를 초기화합니다. 
        /// </summary>
        /// <param name="id">Id</param>
        /// <param name="entityConnId">엔터티 커넥션 Id</param>
        /// <param name="type">커넥터 타입</param>
        public SchmConn(string id, string entityConnId, EntityType type)
            : this()
        {
            this.Id = id;
            this.EntityConnId = entityConnId;
            this.Type = (int)type;
        }

        /// <summary>
        /// CircuitDesignPackage.Connectivity.SchmConn 클래스의 새 인스턴스를 초기화합니다. 
        /// </summary>
        /// <param name="schm">회로도 객체</param>
        public SchmConn(ICircuitEntity schm)
            : this(schm as SchmConn)
        {
        }

        /// <summary>
        /// CircuitDesignPackage.Connectivity.SchmConn 클래스의 새 인스턴스를 초기화합니다. 
        /// </summary>
        /// <param name="schemCvty">회로도 커넥티비티</param>
        public SchmConn(SchmConn schemCvty)
            : base(schemCvty)
        {
            // Each collection below is rebuilt as a new instance rather than shared, so editing
            // the copy leaves the source's lists and dictionaries untouched.
            this.Id = schemCvty.Id;
            this.EntityConnId = schemCvty.EntityConnId;
            this.GluePoints = this.CopyGluePoints(schemCvty);
            this.FollowTexts = this.CopyFollowTexts(schemCvty);
            this.FollowSchms = this.CopyFollowSchms(schemCvty);
            this.VisibleAttributes = this.CopyVisibleAttributes(schemCvty);
            this.FollowSymbolRevisions = this.CopyFollowSymbolRevisions(schemCvty);
            this.Type = schemCvty.Type;
        }
        #endregion

        #region 프로퍼티
        /// <summary>
        /// 엔터티 커넥션을 가져오거나 설정합니다.
        /// </summary>
        [MessagePackMember(7)]
        public string EntityConnId
        {
            // The MessagePack member numbers 7 to 13 act as serialized keys; renumbering or
            // reusing one stops data written with the old numbers from reading back correctly.
            get { return _entityConnId; }
            set { _entityConnId = value; }
        }

        /// <summary>
        /// 회로도 커넥티비티 리스트를 가져오거나 설정합니다. (GluePoints)
        /// </summary>
        [MessagePackMember(8)]
        public List<GluePoint> GluePoints
        {
            get { return _gluePoints; }
            set { _gluePoints = value; }
        }

        /// <summary>
        /// 문자열
        /// </summary>
        [MessagePackMember(9)]
        public Dictionary<string, string> FollowTexts
        {
            get { return _followTexts; }
            set { _followTexts = value; }
        }

        /// <summary>
        /// 회로도 객체
        /// </summary>
        [MessagePackMember(10)]
        public Dictionary<string, string> FollowSchms
        {
            get { return _followSchms; }
            set { _followSchms = value; }
        }

        /// <summary>
        /// 커넥터 타입
        /// </summary>
        [MessagePackMember(11)]
        public int Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// 가시성
        /// </summary>
        [MessagePackMember(12)]
        public Dictionary<string, int> VisibleAttributes
        {
            get { return _visibleAttributes; }
            set { _visibleAttributes = value; }
        }

        /// <summary>
        /// 심볼 리비전
        /// </summary>
         [MessagePackMember(13)]
        public Dictionary<string, int> FollowSymbolRevisions
        {
            get { return _followSymbolRevisions; }
            set { _followSymbolRevisions = value; }
        }

        /// <summary>
        /// 커넥터 엔티티가 연결되어있는지를 가져옵니다.
        /// </summary>
        public bool ExistConnectivity
        {
            get
            {
                // Null and empty both count as not connected; the constructors that take no entity
                // connection set it to empty.
                return !string.IsNullOrEmpty(this.EntityConnId);
            }
        }

        /// <summary>
        /// 커넥터에 접착기가 연결되어있는지를 가져옵니다.
        /// </summary>
        public bool ExistGluier
        {
            get
            {
                // True as soon as any glue point has an element; empty glue points are ignored.
                foreach (GluePoint gp in _gluePoints)
                {
                    if (gp.Glueiers.Count > 0)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// 지정한 인덱스의 커넥터에 접착기가 연결되어있는지를 가져옵니다.
        /// </summary>
        /// <param name="index">인덱스</param>
        public bool ExistGluierAt(int index)
        {
            // Negative indexes and indexes at or past Count return false instead of throwing.
            if (index < 0) return false;
            if (!(index < _gluePoints.Count)) return false;

            GluePoint gp = _gluePoints[index];
            if (gp.Glueiers.Count > 0) return true;
            return false;
        }

        /// <summary>
        /// 지정한 접착기 Id가 존재하는 지를 검사한다.
        /// </summary>
        /// <param name="segmentSchmId">접착선 Id </param>
        public bool ExistGlueSegment(string segmentSchmId)
        {
            foreach (GluePoint gluePoint in _gluePoints)
            {
                foreach (GlueElement gluier in gluePoint.Glueiers)
                {
                    if (gluier.SchemSegmentId.Equals(segmentSchmId))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 커넥터 엔서티가 연결되어 있지 않고 접착기가 하나이면 단자접착.
        /// </summary>
        public bool OneGluePointHasManyConnections
        {
            get
            {
                // True only for exactly one glue point holding two or more elements; zero glue
                // points or several glue points always give false, whatever they hold.
                if (this.GluePoints.Count == 0 || this.GluePoints.Count > 1)
                    return false;
                else if (this.GluePoints[0].Glueiers.Count > 1)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// 접합기가 하나만있는지 따져본다.
        /// </summary>
        public bool OnlyOneGlueElement
        {
            get
            {
                // Counts elements across all glue points, so one point with one element, or two
                // points where only one holds an element, both give true.
                int cnt = 0;
                foreach (GluePoint gp in this.GluePoints)
                {
                    cnt += gp.Glueiers.Count;
                }
                return cnt == 1;
            }
        }

        /// <summary>
        /// 지정한 스키마틱 ID가 포함되어있는 Glue point 순서와 glue 포인트 타입 쌍을 반환합니다.
        /// </summary>
        /// <param name="segmentSchmId">접착선 Id.</param>
        /// <returns>쌍. (글루 포인트 순서 번호 + 글루 포인트 타입)</returns>
        public Pair<int, PointType> GetGluePointIndexToPointType(string segmentSchmId)
        {
            // The index counts empty glue points too, so it matches positions in GluePoints and
            // the gluePntIdx taken by AddGlueElement.
            int grpIdx = 0;
            foreach (GluePoint gluePoint in _gluePoints)
            {
                foreach (GlueElement gluier in gluePoint.Glueiers)
                {
                    if (gluier.SchemSegmentId.Equals(segmentSchmId))
                        return new Pair<int, PointType>(grpIdx, gluier.GluePointType);
                }
                grpIdx++;
            }

            // Returns null when no element has the id; the first match in list order wins.
            return null;
        }

        /// <summary>
        /// 지정한 Id가 포함되어있는 Glue point 타입을 반환합니다.
        /// </summary>
        /// <param name="segmentSchmId">접착선 Id.</param>
        /// <returns>글루 포인트 타입(GluePoint, Join)</returns>
        public PointType GetGluePointType(string segmentSchmId)
        {
            foreach (GluePoint gluePoint in _gluePoints)
            {
                foreach (GlueElement gluier in gluePoint.Glueiers)
                {
                    if (gluier.SchemSegmentId.Equals(segmentSchmId))
                        return gluier.GluePointType;
                }
            }

            // PointType.None marks "not found".
            return PointType.None;
        }

        /// <summary>
        /// 글루 엘리먼트를 추가한다.
        /// </summary>
        /// <param name="ge">글루 엘리먼트</param>
        /// <param name="gluePntIdx">글루 포인트의 순서 번호</param>
        public void AddGlueElement(GlueElement ge, int gluePntIdx)
        {
            // Pads with empty glue points until the index exists. Example: with 2 points and
            // gluePntIdx 4, grpCnt is 3 and points 2, 3 and 4 are added. When the index already
            // exists, grpCnt is zero or negative and nothing is added; a negative index still
            // throws at the indexer.
            int grpCnt = gluePntIdx + 1 - this.GluePoints.Count;
            for (int i = 0; i < grpCnt; i++)
            {
                this.GluePoints.Add(new GluePoint());
            }
            _gluePoints[gluePntIdx].AddGlue(ge);
        }

        /// <summary>
        /// 글루 엘리먼트를 삭제합니다.
        /// </summary>
        /// <param name="segmentSchmId">접착선 Id</param>
        /// <param name="maintain">지정한 글루 엘리먼트를 삭제할 때 빈 그룹을 남겨둘 것인지 지정한다. 만약 false라면 모든 글루 엘리먼트가 없는 글루 포인트는 삭제한다. 기본 값은 true이다.</param>
        /// <returns>하나라도 삭제했다면 true를 반환한다.</returns>
        public bool RmvGlueElement(string segmentSchmId, bool maintain = true)
        {
            int index = 0;
            int delIndex = 0;
            bool isOk = false;
            bool isEmptyGropExist = false;
            foreach (GluePoint gluePoint in _gluePoints)
            {
                // Every glue point is searched, so the id is removed wherever it occurs, not only
                // at its first point.
                if (gluePoint.RmvGluer(segmentSchmId))
                {
                    if (gluePoint.Glueiers.Count == 0)
                    {
                        // delIndex holds the last glue point emptied during the pass.
                        delIndex = index;
                        isEmptyGropExist = true;
                    }
                    isOk = true;
                }
                index++;
            }

            // With maintain true, emptied points stay, so the indexes of later glue points do not
            // shift.
            if (isEmptyGropExist && !maintain)
                this.GluePoints.RemoveAt(delIndex);


            return isOk;
        }

        /// <summary>
        /// 접착 세그먼트 스키마 리스트가 비어있는지 가져옵니다.
        /// </summary>
        public bool HasNoAttachSegmentSchm
        {
            get
            {
                // An empty GluePoints list, or one holding only empty points, gives true.
                foreach (GluePoint gluePoint in _gluePoints)
                {
                    if (gluePoint.Glueiers.Count > 0)
                        return false;
                }

                return true;
            }
        }

        /// <summary>
        /// 커넥터에 연결되어 있는 세그먼트 회로 도면의 Id 열거자.
        /// </summary>
        public IEnumerable<string> AttachSegmentSchmIds
        {
            get
            {
                foreach (GluePoint gluePoint in _gluePoints)
                {
                    foreach (GlueElement gluier in gluePoint.Glueiers)
                    {
                        // This is a lazy iterator that reads the current glue points on each
                        // enumeration; changing GluePoints while it is being enumerated throws.
                        yield return gluier.SchemSegmentId;
                    }
                }
            }
        }

        /// <summary>
        /// 접본에 연결된 세그먼트의 갯수를 센다.
        /// </summary>
        public int SegmentConnectionCount
        {
            get
            {
                int cnt = 0;
                foreach (GluePoint gluePoint in _gluePoints)
                {
                    foreach (GlueElement gluier in gluePoint.Glueiers)
                    {
                        // Unlike AttachSegmentSchmIds, null or empty segment ids are not counted.
                        if (!string.IsNullOrEmpty(gluier.SchemSegmentId))
                            cnt++;
                    }
                }
                return cnt;
            }
        }

        /// <summary>
        /// 심볼을 포함하고 있는지 가져옵니다. 
        /// 만약 type이 Jack일 경우가 여기에 해당합니다. 
        /// Jack은 후실 Follow 객체의 심볼을 가지고 있습니다.
        /// </summary>
        public bool ContainsObjSymbol
        {
            get
            {
                // Only the presence of the "ObjSymbol" key is checked, not its value.
                if (this.FollowSchms.ContainsKey("ObjSymbol"))
                    return true;
                return false;
            }
        }

        /// <summary>
        /// 오프페이지 심볼을 가지고 있는지 
        /// </summary>
        public bool ContainsOffPageSchm
        {
            get
            {
                // Off-page links use exactly two slots, "OffPage1" and "OffPage2"; other keys are
                // not considered.
                if (this.FollowSchms.ContainsKey("OffPage1")
                    || this.FollowSchms.ContainsKey("OffPage2"))
                    return true;
                return false;
            }
        }

        public bool ContainsOffPageTxt
        {
            get
            {
                if (this.FollowTexts.ContainsKey("OffPage1")
                    || this.FollowTexts.ContainsKey("OffPage2"))
                    return true;
                return false;
            }
        }

        public int OffPageSchmCount
        {
            get
            {
                // The result is always 0, 1 or 2.
                int count = this.FollowSchms.ContainsKey("OffPage1") ? 1 : 0;
                int count2 = this.FollowSchms.ContainsKey("OffPage2") ? 1 : 0;
                return count + count2;
            }
        }

        public List<string> UsedOffPageSchmAttrIds
        {
            get
            {
                // Ids are listed in slot order, OffPage1 before OffPage2.
                List<string> usedIds = new List<string>();
                if (this.FollowSchms.ContainsKey("OffPage1"))
                    usedIds.Add("OffPage1");
                if (this.FollowSchms.ContainsKey("OffPage2"))
                    usedIds.Add("OffPage2");
                return usedIds;
            }
        }

        /// <summary>
        /// 사용하지 않는 오프페이지 회로도 속성 Id를 가져옵니다.
        /// </summary>
        public string OneUnusedOffPageSchmAttrId
        {
            get
            {
                // OffPage1 is filled first; when both slots are taken the result is an empty
                // string, so callers must check for it before using it as a key.
                if (!this.FollowSchms.ContainsKey("OffPage1"))
                    return "OffPage1";
                else if (!this.FollowSchms.ContainsKey("OffPage2"))
                    return "OffPage2";
                return "";
            }
        }

        /// <summary>
        /// 사용하지 않는 오프페이지 문자열 속성 Id를 가져옵니다.
        /// </summary>
        public string OneUnusedOffPageTextAttrId
        {
            get
            {
                // Same slot order as the schematic version, but over FollowTexts; the two maps
                // track their slots independently.
                if (!this.FollowTexts.ContainsKey("OffPage1"))
                    return "OffPage1";
                else if (!this.FollowTexts.ContainsKey("OffPage2"))
                    return "OffPage2";
                return "";
            }
        }

        /// <summary>
        /// 지정한 Id를 가지고 있는 문자 속성이 존재하는지 검사합니다.
        /// </summary>
        /// <param name="attrKey"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool ContainsFollowText(string attrKey, string id)
        {
            // A missing key gives false; the id comparison is ordinal and case-sensitive.
            if (!this.FollowTexts.ContainsKey(attrKey))
                return false;

            string fwTxtId = this.FollowTexts[attrKey];
            return fwTxtId.Equals(id);
        }

        /// <summary>
        /// 지정한 Id를 가지고 있는 회로도 속성이 존재하는지 검사합니다.
        /// </summary>
        /// <param name="attrKey"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool ContainsFollowSchm(string attrKey, string id)
        {
            if (!this.FollowSchms.ContainsKey(attrKey))
                return false;

            string fwSchmId = this.FollowSchms[attrKey] as string;
            return fwSchmId.Equals(id);
        }

        /// <summary>
        /// 회로도에 연결되어 있는 Follow 회로도 객체에 대해 콘트롤 visible/invisible 여부 업데이트
        /// </summary>
        /// <param name="id"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public bool UpdateFollowSchmVisibility(string id, int val)
        {
            // The visibility key is the attribute key under which id is stored, found by value. An
            // absent id, or a key with no visibility entry, changes nothing and returns false.
            string key = this.FindKey(this.FollowSchms, id);
            if (!string.IsNullOrEmpty(key))
            {
                if (this.VisibleAttributes.ContainsKey(key))
                {
                    this.VisibleAttributes[key] = val;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 회로도에 연결되어 있는 Follow 문자 객체에 대해 콘트롤 visible/invisible 여부 업데이트
        /// </summary>
        /// <param name="id"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public bool UpdateFollowTxtVisibility(string id, int val)
        {
            // The id is looked up among the text attributes, not the schematic ones.
            string key = this.FindKey(this.FollowTexts, id);
            if (!string.IsNullOrEmpty(key))
            {
                if (this.VisibleAttributes.ContainsKey(key))
                    this.VisibleAttributes[key] = val;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 보이기 상태값 업데이트
        /// </summary>
        /// <param name="attrKey"></param>
        /// <param name="visible"></param>
        /// <returns></returns>
        public bool UpdateVisibleAttributes(string attrKey, bool visible)
        {
            if (string.IsNullOrEmpty(attrKey)) return false;

            // Hidden is stored as 0 and visible as the Visible.Visible value. A missing key is
            // added, so of the visibility updates only this one creates entries.
            int val = 0;
            if (visible) val = (int)Visible.Visible;

            if (this.VisibleAttributes.ContainsKey(attrKey))
                this.VisibleAttributes[attrKey] = val;
            else
                this.VisibleAttributes.Add(attrKey, val);

            return true;
        }

        /// <summary>
        /// 지정한 Id를 가지고 있는 문자 Id의 속성 키 값을 반환합니다.
        /// 만약 찾지 못하였다면 string.Empty 를 반환합니다.
        /// </summary>
        /// <param name="id">문자 Id</param>
        /// <returns>문자 속성 키</returns>
        public string GetFollowTextAttrKey(string id)
        {
            // Returns the first key whose value matches, in dictionary enumeration order; a text
            // id held under two keys yields only one of them.
            foreach (KeyValuePair<string, string> fwText in this.FollowTexts)
            {
                if (fwText.Value.Equals(id))
                    return fwText.Key;
            }

            return string.Empty;
        }

        /// <summary>
        /// 지정한 Id를 가지고 있는 회로도 Id의 속성 키 값을 반환합니다.
        /// 만약 찾지 못하였다면 string.Empty 를 반환합니다.
        /// </summary>
        /// <param name="id">회로도 Id</param>
        /// <returns>회로도 속성 키</returns>
        public string GetFollowSchmAttrKey(string id)
        {
            foreach (KeyValuePair<string, string> fwSchm in this.FollowSchms)
            {
                if (fwSchm.Value.Equals(id))
                    return fwSchm.Key;
            }

            return string.Empty;
        }

        /// <summary>
        /// 지정한 속성 키값에 따른 팔로우 문자 Id를 반환합니다.
        /// </summary>
        /// <param name="attrKey">팔로우 문자, 속성이름</param>
        /// <returns>팔로우 문자 Id</returns>
        public string GetFollowTextId(string attrKey)
        {
            // Null, empty and unknown keys all give string.Empty, never null.
            if (string.IsNullOrEmpty(attrKey)) return string.Empty;
            else if (this.FollowTexts.ContainsKey(attrKey)) return this.FollowTexts[attrKey];
            return string.Empty;
        }

        /// <summary>
        /// 커넥터가 인라인인지 가져옵니다.
        /// </summary>
        public bool Inline
        {
            get
            {
                EntityType type = (EntityType)this.Type;
                // Jack is always inline, Plug only when ExistMatchs is true, and every other type
                // never.
                if (type == EntityType.Jack)
                    return true;
                else if (type == EntityType.Plug && this.ExistMatchs)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// 커넥터가 스플라이스인지 가져옵니다.
        /// </summary>
        public bool Splice
        {
            get
            {
                EntityType type = (EntityType)this.Type;
                // Only these three types count as splices; a Type value matching no named
                // EntityType gives false.
                if
                (type == EntityType.Splice || type == EntityType.CenterStripSplice || type == EntityType.SplitSplice)
                    return true;

                return false;
            }
        }


        #endregion

        #region 메서드
        /// <summary>
        /// 회로도 커넥티비티를 병합에 사용되기 위해 복사해옵니다.
        /// </summary>
        /// <param name="otherSc">회로도 커넥티비티</param>
        public void Merge(SchmConn otherSc)
        {
            // Base data is merged first, then the other connector's glue points are appended after
            // this one's. Example: with 2 points here and 3 in otherSc, otherSc's point 0 ends up
            // at index 2.
            base.Merge(otherSc);

            List<GluePoint> gluePoints = this.CopyGluePoints(otherSc);
            this.GluePoints.AddRange(gluePoints);

            // Only these four dictionaries are taken from otherSc; Type keeps this connector's
            // value.
            DictionaryUtil.Copy(otherSc.FollowTexts, this.FollowTexts);
            DictionaryUtil.Copy(otherSc.FollowSchms, this.FollowSchms);
            DictionaryUtil.Copy(otherSc.VisibleAttributes, this.VisibleAttributes);
            DictionaryUtil.Copy(otherSc.FollowSymbolRevisions, this.FollowSymbolRevisions);
        }

        /// <summary>
        /// 문자열 정보를 반환
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            string result = base.ToString();

            StringBuilder sb = new StringBuilder();
            sb.Append(result);

            sb.AppendLine("Type : " + this.Type);
            sb.AppendLine(" Connectivity ID : " + this.EntityConnId);

            if (this.GluePoints.Count > 0)
            {
                sb.AppendLine(" Glue points(" + this.GluePoints.Count + ")");
                // Glue points are numbered from 1 for display, while the index methods count from
                // 0.
                int grpId = 1;
                foreach (GluePoint gluePoint in this.GluePoints)
                {
                    sb.AppendLine("     Glue point(#" + grpId + ")");
                    foreach (GlueElement gluier in gluePoint.Glueiers)
                    {
                        sb.AppendLine("         Seg ID : " + gluier.SchemSegmentId + ", Pnt type : "
                            + gluier.GluePointType);
                    }
                    // A blank line follows only glue points that have elements.
                    if (gluePoint.Glueiers.Count > 0)
                    {
                        sb.AppendLine();
                    }
                    grpId++;
                }
            }

            sb.AppendLine();
            return sb.ToString();
        }
        #endregion

        #region 내부 메서드
        /// <summary>
        /// 글루 포인트 정보를 복사
        /// </summary>
        /// <param name="sc"></param>
        /// <returns></returns>
        private List<GluePoint> CopyGluePoints(SchmConn sc)
        {
            List<GluePoint> gluePoints = new List<GluePoint>();

            GluePoint newGp;
            foreach (GluePoint gp in sc.GluePoints)
            {
                newGp = new GluePoint();
                foreach (GlueElement gluier in gp.Glueiers)
                {
                    // Each element goes through the GlueElement copy constructor, so copied or
                    // merged points do not share element objects with the source.
                    newGp.AddGlue(new GlueElement(gluier));
                }
                gluePoints.Add(newGp);
            }
            return gluePoints;
        }

        /// <summary>
        /// 문자열 정보를 복사
        /// </summary>
        /// <param name="sc"></param>
        /// <returns></returns>
        private Dictionary<string, string> CopyFollowTexts(SchmConn sc)
        {
            Dictionary<string, string> followTexts = new Dictionary<string, string>();
            DictionaryUtil.Copy(sc.FollowTexts, followTexts);
            return followTexts;
        }

        /// <summary>
        /// 회로도 객체 정보를 복사
        /// </summary>
        /// <param name="sc"></param>
        /// <returns></returns>
        private Dictionary<string, string> CopyFollowSchms(SchmConn sc)
        {
            Dictionary<string, string> followSchms = new Dictionary<string, string>();
            DictionaryUtil.Copy(sc.FollowSchms, followSchms);
            return followSchms;
        }

        /// <summary>
        /// 심볼 리비젼 정보를 복사한다.
        /// </summary>
        /// <param name="sc"></param>
        /// <returns></returns>
        private Dictionary<string, int> CopyFollowSymbolRevisions(SchmConn sc)
        {
            Dictionary<string, int> followSchms = new Dictionary<string, int>();
            DictionaryUtil.Copy(sc.FollowSymbolRevisions, followSchms);
            return followSchms;
        }

        /// <summary>
        /// 보이기 상태값 정보 복사
        /// </summary>
        /// <param name="sc"></param>
        /// <returns></returns>
        private Dictionary<string, int> CopyVisibleAttributes(SchmConn sc)
        {
            Dictionary<string, int> visibleAttrs = new Dictionary<string, int>();
            DictionaryUtil.Copy(sc.VisibleAttributes, visibleAttrs);
            return visibleAttrs;
        }

        /// <summary>
        /// 딕셔너리에서 지정한 값으로 키 값을 찾아 반환함
        /// </summary>
        /// <param name="dic"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        private string FindKey(Dictionary<string, string> dic, string val)
        {
            foreach (KeyValuePair<string, string> item in dic)
            {
                string key = item.Key;
                string value = item.Value;
                // Returns the first match in enumeration order, and an empty string rather than
                // null when the value is absent; callers test the result with IsNullOrEmpty.
                if (value.Equals(val))
                    return key;
            }

            return "";
        }
        #endregion

        /// <summary>
        /// Keys of FollowSchms for the symbols that follow a schematic. Written from its callers
        /// (051 Create/Shared*): the older copies of the same methods add the off-page symbol under
        /// the key "OffPage".
        /// </summary>
        public static class CircuitTextKeys
        {
            public const string OffPage = "OffPage";
        }
    }

}
