/*
 * Works out and creates local folders for saving design data. When the design's ancestor chain
 * (revision, section item, step, model year, project) is not passed in, CreateFolder loads it from
 * the project database. It then joins their names under a base folder on the drive picked by
 * getSaveDrive. Each fallback lookup reads the parent id off the object found just before it, so
 * passing the lower levels avoids queries. The remaining methods build fixed or caller-chosen
 * paths, and every method creates its folder if absent and returns the path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WiringSystem.Presentor.Management;
using System.IO;
using MongoRepository;


/*
 * 목 적 : 자동 폴더 명 생성 Function.
 * 주요기능 : 최하위 폴더명 자동 생성Logic ("Project\ModelYear\Step\SectionItem\Reverision" 구조)
 */
namespace WiringSystem.Presentor.Helper
{
    public class DirectoryHelper
    {
        #region [ 자동 생성 폴더명 수정]
        public static string CreateFolder(string designId, string lastFolder, Design currDesgin=null, Revision currRevision=null, SectionItem currSection=null, ProjectStep currStep=null, ProjectModelYear currModelYear=null, Project currProject=null)
        {
            // Each lookup dereferences the level found before it, so a level missing from the
            // database ends in a NullReferenceException at the next step.
            if (currDesgin == null)
            {
                var desginRepo = new MongoRepository<Design>(HarnessAppSettings.ProjectAddress);
                currDesgin = desginRepo.GetById(designId);
            }


            if (currRevision == null)
            {
                var revisionRepo = new MongoRepository<Revision>(HarnessAppSettings.ProjectAddress);

                currRevision = revisionRepo.GetById(currDesgin.ParentRevisionId);
            }


            if (currSection == null)
            {
                var sectionItemRepo = new MongoRepository<SectionItem>(HarnessAppSettings.ProjectAddress);

                currSection = sectionItemRepo.GetById(currRevision.ParentSectionItemId);

            }

            if (currStep == null)
            {
                var projectStepRepo = new MongoRepository<ProjectStep>(HarnessAppSettings.ProjectAddress);
                currStep = projectStepRepo.GetById(currSection.ParentStepId);
            }

            if (currModelYear == null)
            {
                var projectModelYearRepo = new MongoRepository<ProjectModelYear>(HarnessAppSettings.ProjectAddress);
                currModelYear = projectModelYearRepo.GetById(currStep.ParentModelYearId);
            }

            if (currProject == null)
            {
                var projectRepo = new MongoRepository<Project>(HarnessAppSettings.ProjectAddress);

                currProject = projectRepo.GetById(currModelYear.ParentProjectId);
            }


            var AddressDrive = getSaveDrive();
            var _baseFolder = AddressDrive + "fenviVo_Data";
            var _directoryName = "";
            
            // Levels still null add an empty segment, and the revision level uses
            // ManufacturingRevision rather than a name. For example, project P, model year Y, step
            // S, section A, revision 1 and lastFolder "out" give base\P\Y\S\A\1\out\.
            string currProjectPath = currProject != null ? currProject.Name + @"\" : "";
            string currModelYearPath = currModelYear != null ? currModelYear.Name + @"\" : "";
            string currStepPath = currStep != null ? currStep.Name + @"\" : "";
            string currSectionPath = currSection != null ? currSection.Name + @"\" : "";
            string currRevisionPath = currRevision != null ? currRevision.ManufacturingRevision + @"\" : "";
           
            // An empty lastFolder adds nothing, so the path then ends at the revision level.
            lastFolder = lastFolder != "" ? lastFolder + @"\" : "";

            _directoryName = currProjectPath + currModelYearPath + currStepPath + currSectionPath + currRevisionPath + lastFolder;
            
            var folder = Path.Combine(_baseFolder, _directoryName);

            // CreateDirectory also builds any missing intermediate folders, and the returned path
            // keeps its trailing backslash.
            if (!Directory.Exists(folder)) Directory.CreateDirectory(folder);

            return folder;
        }
        #endregion
        /// <summary>
        /// Collects the root names of ready, non-CD drives and prefers S:\, then T:\, then C:\,
        /// falling back to the first drive found. When no drive qualifies the list is empty, and
        /// indexing it throws.
        /// </summary>
        public static string getSaveDrive()
        {
            List<string> drivelist = new List<string>();
            foreach (var d in DriveInfo.GetDrives())
            {
                if ( d.DriveType == DriveType.CDRom)
                {
                    continue;
                }

                if (!d.IsReady) continue;

                drivelist.Add(d.RootDirectory.Name);

            }
            if (drivelist.Contains("S:\\")) return "S:\\";
            else if (drivelist.Contains("T:\\")) return "T:\\";
            else if (drivelist.Contains("C:\\")) return "C:\\";
            
            
            return drivelist[0];

        }

        /// <summary>
        /// Uses a fixed path, creates the folder if absent, and returns it with a trailing
        /// separator.
        /// </summary>
        public static string CreateFolder2()
        {
            string _baseFolder = "C:\\Users\\Administrator\\Desktop\\";
            string _directoryName = "동시접속자료\\";
            
            string folder = Path.Combine(_baseFolder, _directoryName);
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            return folder;
        }

        public static string CreateFolder3()
        {
            string _baseFolder = "C:\\Server\\";
            string _directoryName = "동시접속자료\\";

            string folder = Path.Combine(_baseFolder, _directoryName);
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            return folder;
        }


        /// <summary>
        /// Appends a separator after lastFolder so the returned path ends with one, and creates the
        /// folder if needed.
        /// </summary>
        public static string SaveFolder(string selPath, string lastFolder)
        {
            string folder = Path.Combine(selPath, lastFolder + "\\");
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            return folder;
        }
    }
}
