/*
 * Copies a revision and every design under it into a new revision, doing all of the database work
 * from the constructor. The new revision is stored first. Each design whose ParentRevisionId
 * matches the old revision is then recreated under the new revision, and its per-design records
 * are copied under the new design's Id. These records are the document, topology, part
 * assignments, connectivity and save data, all loaded by the old design's Id. The latest
 * sub-grouping and the assembly connection record are copied as well. Segment bundle limits are
 * reset, and the template assignment gets the current user and the new revision number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenbeNex;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Parts;
// using WiringSystem.Model.TableInstances; (no file declares this namespace)
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Management;
using UserAuthMgr = WiringSystem.Presentor.Management.UserAuthMgr;
using WiringSystem.Presentor.Management.UserAuthMgr;
// using WiringSystem.Presentor.Models; (no file declares this namespace)
using MongoRepository;
using System.Linq.Expressions;
// using Lemonade.Utility; (no file declares this namespace)
using WiringSystem.Model.Foundation;

namespace WiringSystem.Presentor.Helper
{
    public class DesignSaveAsCreator
    {
        /// <summary>
        /// Source revision whose designs are read; a null value makes the whole copy a no-op.
        /// </summary>
        readonly Revision m_newRevision;
        /// <summary>
        /// Target revision, stored first and then used as the parent of every copied design.
        /// </summary>
        readonly Revision m_oldRevision;
        /// <summary>
        /// Current user, written as creator, template author and sub-grouping user.
        /// </summary>
        readonly UserAuthMgr.UserMgr_M m_User;
        readonly Dictionary<string, UserMgr_M> _userMap;

        /// <summary>
        /// Creating the object performs the copy immediately, so callers need nothing further and
        /// must only construct it once per save-as.
        /// </summary>
        public DesignSaveAsCreator(Revision oldRevision, Revision newRevision, UserMgr_M mUserInfo, Dictionary<string, UserAuthMgr.UserMgr_M> userMap)
        {
            m_oldRevision = oldRevision;
            m_newRevision = newRevision;
            m_User = mUserInfo;
            _userMap = userMap;

            SaveAsMultiple();
        }

        void SaveAsMultiple()
        {
            // Nothing is written when there is no old revision, not even the new revision record.
            if (m_oldRevision == null)
            {
                return;
            }

            // Both Id and UserId of the creation stamp are set to the same user Id.
            var creation = new Creation { Id = m_User.Id, UserId = m_User.Id, Name = m_User.UserNm };
            m_newRevision.WireList = m_oldRevision.WireList;
            m_newRevision.PartList = m_oldRevision.PartList;// Revision SaveAs 시 WireList 및 PartList 카운트 복사하기
            var serverAddress = HarnessAppSettings.ServerAddress;
            // Revision and design records live at ProjectAddress. The per-design content lives at
            // ServerAddress, and sub-grouping and assembly connection data each use their own
            // address.
            var revisionRepository = new MongoRepository<Revision>(HarnessAppSettings.ProjectAddress);
            var docRepository = new MongoRepository<HarnessDocument>(serverAddress);
            var topologyRepository = new MongoRepository<TopologyContainer>(serverAddress);
            var assignRepository = new MongoRepository<PartAssignmentContainer>(serverAddress);
            var connectivityRepository = new MongoRepository<ConnectivityContainer>(serverAddress);
            var saveDataRepository = new MongoRepository<SaveData>(serverAddress);
            var designRepository = new MongoRepository<Design>(HarnessAppSettings.ProjectAddress);
            var subGoupingRepository = new MongoRepository<SubGroupingDbModel>(HarnessAppSettings.SubGroupingAddress);
            var ahmRepository = new MongoRepository<AssemblyConnection>(HarnessAppSettings.ManHourManagerAddress);

            // The new revision is stored before the loop because its Id becomes ParentRevisionId
            // of each copied design.
            revisionRepository.Add(m_newRevision);

            // Only designs directly parented to the old revision are copied.
            var olds = designRepository.GetByIdToEnum(ed => ed.ParentRevisionId.Equals(m_oldRevision.Id));
            foreach (var oldDesign in olds)
            {
                // A design without an Id is skipped, since all of its content is looked up by that
                // Id.
                if (string.IsNullOrEmpty(oldDesign.Id))
                    continue;

                // Only name, project, section item and category carry over from the old design;
                // sheet information is replaced with a fresh creator stamp.
                var design = new Design(oldDesign.Name, oldDesign.ParentProjectId, oldDesign.ParentSectionItemId,
                                        m_newRevision.Id, oldDesign.Category);
                design.SheetInformation = new SheetInfo { Creator = creation };// 생성자 설정
                // The design is added before its content so that design.Id exists as the key for
                // every copied record.
                designRepository.Add(design);

                // All five content records share the design's Id as their key, so one Id fetches
                // the whole set.
                var doc = docRepository.GetById(oldDesign.Id);
                var topo = topologyRepository.GetById(oldDesign.Id);
                var assign = assignRepository.GetById(oldDesign.Id);
                var conn = connectivityRepository.GetById(oldDesign.Id);
                var save = saveDataRepository.GetById(oldDesign.Id);

                // Each missing record is skipped on its own, so a design may be copied with only
                // part of its content.
                if (doc != null)
                {
                    // The loaded object is re-keyed and added as a new record; the old design's
                    // record is left in place.
                    doc.Id = design.Id;
                    docRepository.Add(doc);
                }
                if (topo != null)
                {
                    topo.Id = design.Id;

                    // Bundle 재계산을 위한 기존 Min, Max 값 초기화
                    var segments = topo.GetItems<Segment>();
                    // Clearing the set flags and zeroing counts and sizes makes the bundle values
                    // for the new design start from zero rather than inherit the old ones.
                    foreach (var seg in segments)
                    {
                        seg.IsSetMax = false;
                        seg.IsSetMin = false;
                        seg.MaxBundleCount = 0;
                        seg.MinBundleCount = 0;
                        seg.MaxBundleSize = 0;
                        seg.MinBundleSize = 0;
                    }

                    topologyRepository.Add(topo);
                }
                if (assign != null)
                {
                    assign.Id = design.Id;
                    // 작성자, 리비젼 변경
                    var info = assign.FindItem<TemplateAssignment>("TemplateFigure");
                    // When no "TemplateFigure" assignment exists, the container is still copied
                    // unchanged.
                    if (info != null)
                    {
                        info.auther = m_User.UserNm;
                        info.RevNo = m_newRevision.ManufacturingRevision;
                    }
                    assignRepository.Add(assign);
                }
                if (conn != null)
                {
                    conn.Id = design.Id;
                    connectivityRepository.Add(conn);
                }
                if (save != null)
                {
                    save.Id = design.Id;
                    saveDataRepository.Add(save);
                }

                // 해당 설계도의 SubGrouping 정보 새로운 도면에 복사, 최근에 Save된 정보만 가져올 것
                if (subGoupingRepository.Any(gp => gp.DesignID.Equals(oldDesign.Id)))
                {
                    // The Any check above guarantees at least one match, so Last cannot fail. With
                    // saves at 10:00 and 11:00, ordering by SavedDate makes Last return the 11:00
                    // one.
                    var lastestSubGrouping =
                        subGoupingRepository.Where(g => g.DesignID.Equals(oldDesign.Id)).OrderBy(g => g.SavedDate).Last();
                    // The copy is named after the old revision's manufacturing revision and keeps
                    // the description and data of the latest save. Its Info is rebuilt from the
                    // new design Id with "/" as separator.
                    SubGroupingDbModel newSubGrouping = new SubGroupingDbModel
                        {
                            DesignID = design.Id,
                            Name = "Revision Copy(" + m_oldRevision.ManufacturingRevision + ")",
                            Description = lastestSubGrouping.Description,
                            SavedDate = DateTime.Now,
                            User = m_User.UserNm,
                            Info = HarnessProjectHelper.GetDesignInfoByDsnID(design.Id, "/"),
                            Data = lastestSubGrouping.Data
                        };
                    subGoupingRepository.Add(newSubGrouping);
                }

                // 이륜차 동조립 사상 도면 복사
                var ahm = ahmRepository.GetById(oldDesign.Id);
                if (ahm != null)
                {
                    // The assembly connection is rebuilt from the old record with the new design
                    // Id before being written.
                    var newAHM = new AssemblyConnection(ahm, design.Id);
                    ahmRepository.Update(newAHM);
                }
            }
        }
    }
}
