/*
 * Copies or shares a stored design in MongoDB. Create loads the source Design by _cNodeId and
 * writes a new Design record. It then takes the source's harness document, topology, part
 * assignment, connectivity and output records, sets each one's Id to the new design's id and
 * writes it back. The first constructor sets no design name, so Create takes the share path: it
 * adds request and approval information to the source design and keeps the source's name and
 * parent. The second constructor supplies a parent id and a name, which gives a plain copy.
 */
using WiringSystem.Presentor.Management;
using WiringSystem.Model;
using MongoRepository;
using WiringSystem.Presentor;
using DevExpress.XtraEditors;
using System;
using System.Diagnostics;
using System.Windows.Forms;
// using WiringSystem.Presentor.Serialize; (no file declares this namespace)
using WiringSystem.Model.Foundation;
using WiringSystem.Presentor.Management.UserAuthMgr;

namespace WiringSystem.Presentor.Helper
{
    public class DesignCopier
    {
        /// <summary>
        /// Id of the source design; every record Create reads is fetched by this id.
        /// </summary>
        private readonly string _cNodeId;
        private readonly UserMgr_M _reqUser;
        /// <summary>
        /// Approver used only on the share path; the four-argument constructor leaves it unset.
        /// </summary>
        private readonly UserMgr_M _appUser;

        /// <summary>
        /// Target parent revision; when empty, Create fills it from the source design's
        /// ParentRevisionId.
        /// </summary>
        private string _parentNodeid;
        /// <summary>
        /// Target name; when empty, Create takes the share path and then copies the source's name.
        /// </summary>
        private string _designName;
        /// <summary>
        /// Holds the design written by Create and stays null until then; its Id becomes the key of
        /// every re-keyed record.
        /// </summary>
        public Design _ndesign = default(Design);

        /// <summary>
        /// 저장 - 최초 저장시
        /// </summary>   
        public DesignCopier(string cNodeId,UserMgr_M reqUser, UserMgr_M appUser)
        {
            _cNodeId = cNodeId;  
            _reqUser = reqUser;
            _appUser = appUser;
        }

        /// <summary>
        /// 다른 이름으로 복사
        /// </summary>
        /// <param name="cNodeId">필수</param>
        /// <param name="user">필수</param>
        /// <param name="parentNodeid">필수</param>
        /// <param name="designName">필수</param>
        public  DesignCopier(string cNodeId,UserMgr_M user, string parentNodeid, string designName)
        {
            _cNodeId = cNodeId;
            _reqUser = user;
            _parentNodeid = parentNodeid;
            _designName = designName;
        }


        /// <summary>
        /// 새로 카피 생성
        /// </summary>
        public void Create()
        {
            // 공유 체크
            bool isShare = false;

            // Checked before any repository is opened, so a missing id fails without touching the
            // database.
            if (String.IsNullOrEmpty(_cNodeId)) 
                throw new Exception("Required source design identification!");

            MongoRepository<Design> designRepo = new MongoRepository<Design>(HarnessAppSettings.ProjectAddress);
            // 원보 Design 정보 읽기
            var mdesign = designRepo.GetById(_cNodeId);
            if (mdesign == null)
                throw new Exception("Design not founded...");
            
            // 시스템 시간
            NetworkTime networkTime = new NetworkTime();

            // 공유 정보 생성
            ShareInformation shareInfo = new ShareInformation();
            // 갱신 정보 생성
            Info updateInfo = new Info();
            
            // 현재 Name이 비었으면 Share 처리.
            if (String.IsNullOrEmpty(_designName))
            {
                // The share entry is added to the source design and saved at once, before the new
                // design exists.
                shareInfo.Approvalnfo = new Info() { Id = _appUser.Id, UserName = _appUser.UserNm, Department = _appUser.UserTeam, Date = default(DateTime), Description = "" };
                shareInfo.RequestInfo = new Info() { Id = _reqUser.Id, UserName = _reqUser.UserNm, Department = _reqUser.UserTeam, Date = default(DateTime), Description = "" };
                mdesign.SheetInformation.ShareInfo.Add(shareInfo);
                designRepo.Update(mdesign);
                updateInfo.UserName = _reqUser.UserNm;
                isShare = true;
            }

            // For a share, parent and name both come from the source, so the new design sits under
            // the same parent with the same name.
            if (String.IsNullOrEmpty(_parentNodeid))
                _parentNodeid = mdesign.ParentRevisionId;

            if (String.IsNullOrEmpty(_designName))
                _designName = mdesign.Name;

            _ndesign= new Design();
            // Design 정보 새로 생성
            _ndesign.ParentRevisionId = _parentNodeid;
            _ndesign.Name = _designName;
            _ndesign.Category = mdesign.Category;
            _ndesign.SheetInformation.Creator.UserId = _reqUser.Id;            
            _ndesign.SheetInformation.Creator.Name = _reqUser.UserNm;            
            // shareInfo is added on both paths; on a plain copy it is the empty ShareInformation
            // built above, and updateInfo has no user name.
            _ndesign.SheetInformation.ShareInfo.Add(shareInfo);
            _ndesign.SheetInformation.UpdateInfo = updateInfo;
            // The new design is saved before the related records, because their new key is read
            // from _ndesign.Id after this write.
            designRepo.Update(_ndesign);

            string serverAddress = HarnessAppSettings.ServerAddress;
            // Harness Document 정보 읽어서 신규 아이디로 저장
            MongoRepository<HarnessDocument> docRepo = new MongoRepository<HarnessDocument>(serverAddress);
            HarnessDocument hdocument = docRepo.GetById(_cNodeId);
            if (hdocument != null)
            {
                // Only Id changes; the rest of the record is the source's content, written back
                // under the new design's id.
                hdocument.Id = _ndesign.Id;
                docRepo.Update(hdocument);
            }

            // TopologyContainer 정보 읽어서 신규 아이디로 저장
            MongoRepository<TopologyContainer> topologyContainerRepo = new MongoRepository<TopologyContainer>(serverAddress);
            TopologyContainer tContainer = topologyContainerRepo.GetById(_cNodeId);
            if (tContainer != null)
            {
                Debug.Assert(tContainer != null);
                tContainer.Id = _ndesign.Id;
                topologyContainerRepo.Update(tContainer);
            }

            // PartAssignment 정보 읽어서 신규 아이디로 저장
            MongoRepository<PartAssignmentContainer> partContainerRepo = new MongoRepository<PartAssignmentContainer>(serverAddress);
            PartAssignmentContainer pContainer = partContainerRepo.GetById(_cNodeId);
            if (pContainer != null)
            {
                Debug.Assert(pContainer != null);
                pContainer.Id = _ndesign.Id;
                partContainerRepo.Update(pContainer);
            }

            //Connectivity 정보 읽어서 신규 아이디로 저장
            MongoRepository<ConnectivityContainer> connectivityContainerRepo = new MongoRepository<ConnectivityContainer>(serverAddress);
            ConnectivityContainer cContainer = connectivityContainerRepo.GetById(_cNodeId);
            if (cContainer != null)
            {
                Debug.Assert(cContainer != null);
                cContainer.Id = _ndesign.Id;
                connectivityContainerRepo.Update(cContainer);
            }

            //Design Output 정보 읽어서 신규 아이디로 저장
            MongoRepository<SaveData> saveDataContainerRepo = new MongoRepository<SaveData>(serverAddress);
            SaveData sContainer = saveDataContainerRepo.GetById(_cNodeId);
            if (sContainer != null)
            {
                
                sContainer.Id = _ndesign.Id;
                saveDataContainerRepo.Update(sContainer);
            }

            // isShare is true only when no design name was supplied, so the message tells which
            // path ran.
            if(isShare)
                XtraMessageBox.Show("공유 완료.");
            else
                XtraMessageBox.Show("복사 완료.");
        }
    }
}
