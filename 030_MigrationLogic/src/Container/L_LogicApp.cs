using System;
using System.Collections.Generic;

namespace Migration.Logic.Container
{
    /// <summary>
    /// Holds the open projects and the active project and design.
    /// </summary>
    public class L_LogicApp
    {
        private L_Project m_activeProject = null;
        private L_Design m_activeDesign = null;

        /// <summary>
        /// Projects are keyed by BaseId.
        /// </summary>
        protected Dictionary<String, L_Project> ProjectMap { get; set; }

        /// <summary>
        /// 프로젝트를 회로 프로젝트 맵에 추가합니다.
        /// </summary>
        /// <param name="project">추가할 프로젝트</param>
        /// <returns>프로젝트 추가 성공 여부</returns>
        public Boolean AddProject(L_Project project)
        {
            if (project == null)
                return false;

            if (ProjectMap.ContainsKey(project.BaseId))
                return false;

            ProjectMap.Add(project.BaseId, project);
            return true;
        }

        /// <summary>
        /// 맵에서 프로젝트 ID에 해당하는 프로젝트를 삭제합니다.
        /// </summary>
        /// <param name="projectId">삭제할 프로젝트 ID</param>
        /// <returns>- 프로젝트 삭제 성공 여부</returns>
        public Boolean RemoveProject(String projectId)
        {
            if (String.IsNullOrEmpty(projectId))
                return false;

            if (!ProjectMap.ContainsKey(projectId))
                return false;

            ProjectMap.Remove(projectId);
            return true;
        }

        /// <summary>
        /// Setting the active project does not check that it is in the map.
        /// </summary>
        public L_Project ActiveProject
        {
            get { return m_activeProject; }
            set { m_activeProject = value; }
        }

        public L_Design ActiveDesign
        {
            get { return m_activeDesign; }
            set { m_activeDesign = value; }
        }
    }
}
