/*
 * Shows one Project in a single-record vertical grid and turns the edited cells back into a
 * Project. Init must run first: it loads the custom codes into DbInfo, fills the client and class
 * lists from them, fills the manager and assistant lists with the caller's team, and then either
 * seeds defaults or loads a stored project by id. GetProject and GetUpdateProject read every cell
 * and return null after an error box when the name is empty. Otherwise they pass the result to
 * customCodeCheck, which adds unseen names to DbInfo and saves the list.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using Lemonade.Core;
using MongoRepository;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Management.UserAuthMgr;

namespace WiringSystem.Presentor.Gui.ProjectUI
{
	public partial class pnlProject : UserControl
	{
		/// <summary>
		/// Loaded in Init. customCodeCheck appends to this same list and saves it whole, so Init
		/// must run before either getter.
		/// </summary>
		IList<ProjectCustomCode> DbInfo;
		/// <summary>
		/// Set again by each customCodeCheck call. It is true only when that call added at least
		/// one code, so read it right after a getter.
		/// </summary>
		public bool isNewCode = false;

		/// <summary>
		/// When false, customCodeCheck adds and saves nothing.
		/// </summary>
		private bool isMD001;

		public pnlProject()
		{
			InitializeComponent();
		}

		public void Init(DbOperationType op, string currID, bool _MD001, UserMgr_M myInfo)
		{
			/// 모델명과 생산구분은 매번 받아오자..
			isMD001 = _MD001;
			DbInfo = HarnessAppSettings.ProjectDB.Items<ProjectCustomCode>();

			// Names may repeat across stored codes. Get drops duplicates and sorts them, so [B, A,
			// B] becomes [A, B].
			var selectTmp = (from mfInfo in DbInfo where mfInfo.Category.Equals("Client") select mfInfo.Name).ToList();
			var modelArray = Get(selectTmp);
			foreach (var name in modelArray)
			{
				m_ricbClient.Items.Add(name);
			}

			selectTmp = (from mfInfo in DbInfo where mfInfo.Category.Equals("Class") select mfInfo.Name).ToList();
			modelArray = Get(selectTmp);
			foreach (var name in modelArray)
			{
				m_ricbClass.Items.Add(name);
			}

			//프로젝트 매니져와 설계담당자는 현재 사용자 본인을 자동으로 고정해버리자.
			var db = HarnessAppSettings.UserAuthManagerDB.Items<UserMgr_M>();

			// Only members of the caller's team are offered. The caller is added first below, so
			// index 0, which is picked for new records, is the current user.
			var userList = (from uInfo in db
							where uInfo.UserTeam.Equals(myInfo.UserTeam)
							select uInfo.UserNm).ToList();
			userList.Sort();

			m_ricbProjectManager.Items.Add(myInfo.UserNm);
			m_ricbProjectAssistant.Items.Add(myInfo.UserNm);
			foreach (var name in userList)
			{
				// Skipping the caller here keeps the name from appearing twice in each list.
				if (name.Equals(myInfo.UserNm) == true)
					continue;

				m_ricbProjectManager.Items.Add(name);
				m_ricbProjectAssistant.Items.Add(name);
			}

			// A new record takes the first entry of each non-empty list, and both dates start at
			// now. Name, ERP code and description stay empty.
			if (op == DbOperationType.Create)
			{
				SetComboBoxValue(m_rowClient, m_ricbClient.Items, 0);
				SetComboBoxValue(m_rowClass, m_ricbClass.Items, 0);
				SetComboBoxValue(m_rowProjectManager, m_ricbProjectManager.Items, 0);
				SetComboBoxValue(m_rowProjectAssistant, m_ricbProjectAssistant.Items, 0);
				vGridControl1.SetCellValue(m_rowCreationDate, 0, DateTime.Now);
				vGridControl1.SetCellValue(m_rowCompletionDate, 0, DateTime.Now);
			}
			else
			{
				MongoRepository<Project> hrs = new MongoRepository<Project>(HarnessAppSettings.ProjectAddress);

				// With no id, the grid keeps its empty cells and nothing is loaded.
				if (String.IsNullOrEmpty(currID))
					return;
				Project prj = hrs.GetById(currID);

				vGridControl1.SetCellValue(m_rowName, 0, prj.Name.Trim());
				vGridControl1.SetCellValue(m_rowERPCode, 0, prj.ERPCode);
				vGridControl1.SetCellValue(m_rowClient, 0, prj.Client);
				vGridControl1.SetCellValue(m_rowClass, 0, prj.Class);
				vGridControl1.SetCellValue(m_rowProjectManager, 0, prj.ProjectManager);
				vGridControl1.SetCellValue(m_rowProjectAssistant, 0, prj.ProjectAssistant);
				vGridControl1.SetCellValue(m_rowCreationDate, 0, prj.CreationDate);
				vGridControl1.SetCellValue(m_rowCompletionDate, 0, prj.CompleteDate);
				vGridControl1.SetCellValue(m_rowDescription, 0, prj.Description);
			}
		}

		/// <summary>
		/// Leaves the cell untouched when the list is empty. idx is not checked against Count.
		/// </summary>
		private void SetComboBoxValue(BaseRow row, ComboBoxItemCollection collection, int idx)
		{
			if (collection.Count <= 0)
				return;

			vGridControl1.SetCellValue(row, 0, collection[idx]);
		}

		private static IEnumerable<string> Get(IEnumerable<string> array)
		{
			var list = new List<string>();
			// Where runs lazily, so each name is tested against the list as it grows and only
			// first occurrences are kept. Sorting then uses the default string comparer.
			foreach (var t in array.Where(t => !list.Contains(t)))
				list.Add(t);
			list.Sort();
			IEnumerable<string> modelUnique = list;
			return modelUnique;
		}

		public Project GetProject()
		{
			Project projectInfo = new Project();

			projectInfo.Name = (string)vGridControl1.GetCellValue(m_rowName, 0);
			projectInfo.ERPCode = (string)vGridControl1.GetCellValue(m_rowERPCode, 0);
			projectInfo.Description = (string)vGridControl1.GetCellValue(m_rowDescription, 0);
			projectInfo.Client = (string)vGridControl1.GetCellValue(m_rowClient, 0);
			projectInfo.Class = (string)vGridControl1.GetCellValue(m_rowClass, 0);
			projectInfo.ProjectManager = (string)vGridControl1.GetCellValue(m_rowProjectManager, 0);
			projectInfo.ProjectAssistant = (string)vGridControl1.GetCellValue(m_rowProjectAssistant, 0);
			// Unboxing to DateTime throws if a date cell is empty.
			projectInfo.CreationDate = (DateTime)vGridControl1.GetCellValue(m_rowCreationDate, 0);
			projectInfo.CompleteDate = (DateTime)vGridControl1.GetCellValue(m_rowCompletionDate, 0);

			// All cells are read before this check. An empty or null name shows message 403 and
			// yields null, and no codes are saved.
			if (String.IsNullOrEmpty(projectInfo.Name))
			{
				var em = HarnessAppSettings.ErrorMessageLib.MFG.Message(403);
				XtraMessageBox.Show(em.Content, em.Section, MessageBoxButtons.OK, MessageBoxIcon.Error);

				return null;
			}

			// The trimmed name is what customCodeCheck compares, so " X1 " is matched as "X1".
			projectInfo.Name = projectInfo.Name.Trim();

			customCodeCheck(projectInfo);

			return projectInfo;
		}

		public Project GetUpdateProject(Project oldProject)
		{
			// -1 means no error. The name check runs only while no error is set, so a missing
			// oldProject (404) wins over an empty name (403).
			int errorCode = -1;

			if (oldProject == null)
				errorCode = 404;

			var name = vGridControl1.GetCellValue(m_rowName, 0) as string;
			if (errorCode < 0)
			{
				if (String.IsNullOrEmpty(name))
					errorCode = 403;
			}

			if (errorCode > 0)
			{
				var em = HarnessAppSettings.ErrorMessageLib.MFG.Message(errorCode);
				XtraMessageBox.Show(em.Content, em.Section, MessageBoxButtons.OK, MessageBoxIcon.Error);

				return null;
			}

			Project projectInfo = new Project();
			// Keeping the old Id lets the result stand for the same record. Every other field
			// comes from the grid.
			projectInfo.Id = oldProject.Id;
			projectInfo.Name = (string)vGridControl1.GetCellValue(m_rowName, 0);
			projectInfo.ERPCode = (string)vGridControl1.GetCellValue(m_rowERPCode, 0);
			projectInfo.Description = (string)vGridControl1.GetCellValue(m_rowDescription, 0);
			projectInfo.Client = (string)vGridControl1.GetCellValue(m_rowClient, 0);
			projectInfo.Class = (string)vGridControl1.GetCellValue(m_rowClass, 0);
			projectInfo.ProjectManager = (string)vGridControl1.GetCellValue(m_rowProjectManager, 0);
			projectInfo.ProjectAssistant = (string)vGridControl1.GetCellValue(m_rowProjectAssistant, 0);
			projectInfo.CreationDate = (DateTime)vGridControl1.GetCellValue(m_rowCreationDate, 0);
			projectInfo.CompleteDate = (DateTime)vGridControl1.GetCellValue(m_rowCompletionDate, 0);

			projectInfo.Name = projectInfo.Name.Trim();

			customCodeCheck(projectInfo);

			return projectInfo;
		}

		private void customCodeCheck(Project prj)
		{
			// Reset first so the flag describes only this project.
			isNewCode = false;
			if (isMD001 == false)
				return;

			if (!String.IsNullOrEmpty(prj.Name))
			{
				// Uses case-sensitive Equals against codes in the Model category only. For
				// example, "x1" does not match "X1", so it is added as a new code.
				if (DbInfo.Where(code => code.Category.Equals("Model")).Any(code => prj.Name.Equals(code.Name)) == false)
				{
					ProjectCustomCode newInfo = new ProjectCustomCode();
					newInfo.Category = "Model";
					newInfo.Name = prj.Name;
					DbInfo.Add(newInfo);
					isNewCode = true;
				}
			}

			if (!String.IsNullOrEmpty(prj.Client))
			{
				if (DbInfo.Where(code => code.Category.Equals("Client")).Any(code => code.Name.Equals(prj.Client)) == false)
				{
					ProjectCustomCode newInfo = new ProjectCustomCode();
					newInfo.Category = "Client";
					newInfo.Name = prj.Client;
					DbInfo.Add(newInfo);
					isNewCode = true;
				}
			}

			if (!String.IsNullOrEmpty(prj.Class))
			{
				if (DbInfo.Where(code => code.Category.Equals("Class")).Any(code => code.Name.Equals(prj.Class)) == false)
				{
					ProjectCustomCode newInfo = new ProjectCustomCode();
					newInfo.Category = "Class";
					newInfo.Name = prj.Class;
					DbInfo.Add(newInfo);
					isNewCode = true;
				}
			}

			// The whole DbInfo list, including previously loaded codes, goes to Update in one
			// call, and only when something was added.
			if (isNewCode == true)
			{
				var hrs = new MongoRepository<ProjectCustomCode>(HarnessAppSettings.ProjectAddress);

				hrs.Update(DbInfo);
			}
		}
	}
}
