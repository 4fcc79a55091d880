/*
 * Sends change requests for project settings, roles, user groups and users, and reports whether
 * the reply was accepted. Each method builds one NetMessage under the current user and adds
 * NetQuery objects naming a table and an operation. It sends the message with
 * MessageSender.Send(true) and returns true only when NetObjBool.ProperMsg approves the result.
 * The settings, role and group calls also stamp the Configuration app id, while the user calls
 * leave AppId unset.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.Network;
using CommPackage;
using NetDataPkg;
using NetDataAccess;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Mvc.Helper
{
	public static class NetObj
	{
		public static bool UpdateProj(ProjectSetting ps)		
		{
			var nm = new NetMessage { User = AccessConfigService.AccessConfiguration.User, AppId = Apps.Configuration.ToString() };
			var q = new NetQuery { TableType = (int)Tables.Settings, OperationType = (int)Operations.Update};
			NetObjAdder.AddUpdate(ps, Tables.Settings, q);
			nm.Queries.Add(q);
			MessageSender ms = new MessageSender(nm);
			NetMessage result = ms.Send(true);
			if (!NetObjBool.ProperMsg(result))
				return false;
			return true;
		}

		public static bool OperateRole(SzRole role, Execution e)
		{
			var nm = new NetMessage();
			nm.User = AccessConfigService.AccessConfiguration.User;
			nm.AppId = Apps.Configuration.ToString();
			var q = new NetQuery();
			q.TableType = (int)Tables.Role;
			// Create and Update send the whole role, while Delete sends only role.Id as RecordId.
			// Any other Execution value adds neither, so the query goes out with OperationType
			// left at its initial value.
			if (e == Execution.Create || e == Execution.Update)
			{
				q.OperationType = (e == Execution.Create) ? (int)Operations.Create : (int)Operations.Update;
				q.Roles.Add(role);
			}
			else if (e == Execution.Delete)
			{
				q.OperationType = (int)Operations.Delete;
				q.RecordId = role.Id;
			}
			nm.Queries.Add(q);
			MessageSender ms = new MessageSender(nm);
			NetMessage result = ms.Send(true);
			if (!NetObjBool.ProperMsg(result))
				return false;
			return true;
		}

		public static bool OperateUserGroup(SzUserGroup userG, Execution e)
		{
			var nm = new NetMessage();
			nm.User = AccessConfigService.AccessConfiguration.User;
			nm.AppId = Apps.Configuration.ToString();
			var q = new NetQuery();
			// Same branching as OperateRole, applied to the UserGroup table.
			q.TableType = (int)Tables.UserGroup;
			if (e == Execution.Create || e == Execution.Update)
			{
				q.OperationType = (e == Execution.Create) ? (int)Operations.Create : (int)Operations.Update;
				q.UserGroups.Add(userG);
			}
			else if (e == Execution.Delete)
			{
				q.OperationType = (int)Operations.Delete;
				q.RecordId = userG.Id;
			}
			nm.Queries.Add(q);
			MessageSender ms = new MessageSender(nm);
			NetMessage result = ms.Send(true);
			if (!NetObjBool.ProperMsg(result))
				return false;
			return true;
		}

		public static bool OperateUser(SzUser user, SzUserDtl userDtl, Execution e)
		{
			NetMessage nm = new NetMessage();
			nm.User = AccessConfigService.AccessConfiguration.User;
			NetQuery q = new NetQuery { TableType = (int)Tables.User };
			NetQuery qUDtl = new NetQuery { TableType = (int)Tables.SzUserDetail };
			// Delete sends only a user query keyed by user.Id and ignores userDtl. Create and
			// Update add one query for each non-null argument, both with the same operation, so
			// passing only userDtl changes just the detail table. With both arguments null, the
			// message is sent with no queries.
			if (e == Execution.Delete)
			{
				q.OperationType = (int)Operations.Delete;
				q.RecordId = user.Id;
				nm.Queries.Add(q);
			}
			else if (e == Execution.Create || e == Execution.Update)
			{
				q.OperationType = (e == Execution.Create) ? (int)Operations.Create : (int)Operations.Update;
				qUDtl.OperationType = (e == Execution.Create) ? (int)Operations.Create : (int)Operations.Update;
				if (user != null)
				{
					q.Users.Add(user);
					nm.Queries.Add(q);
				}
				 if (userDtl != null)
				{
					qUDtl.UserDtls.Add(userDtl);
					nm.Queries.Add(qUDtl);
				}
			}
			MessageSender ms = new MessageSender(nm);
			NetMessage result = ms.Send(true);
			if (!NetObjBool.ProperMsg(result))
				return false;
			return true;
		}

		public static bool OperateUsers(List<SzUser> users, List<SzUserDtl> usersDtl, Execution e)
		{
			NetMessage nm = new NetMessage();
			nm.User = AccessConfigService.AccessConfiguration.User;
			// Delete adds one query per user, so three users give three queries, and users must
			// not be null here. Create and Update instead put each whole list into a single query.
			if (e == Execution.Delete)
			{
				foreach (var u in users)
				{
					NetQuery q = new NetQuery { TableType = (int)Tables.User };
					q.OperationType = (int)Operations.Delete;
					q.RecordId = u.Id;
					nm.Queries.Add(q);
				}
			}
			else if (e == Execution.Create || e == Execution.Update)
			{
				NetQuery q = new NetQuery { TableType = (int)Tables.User };
				NetQuery qUDtl = new NetQuery { TableType = (int)Tables.SzUserDetail };
				q.OperationType = (e == Execution.Create) ? (int)Operations.Create : (int)Operations.Update;
				qUDtl.OperationType = (e == Execution.Create) ? (int)Operations.Create : (int)Operations.Update;
				if (users != null)
				{
					// The caller's lists are assigned into the queries, not copied.
					q.Users = users;
					nm.Queries.Add(q);
				}
				if (usersDtl != null)
				{
					qUDtl.UserDtls = usersDtl;
					nm.Queries.Add(qUDtl);
				}
			}
			MessageSender ms = new MessageSender(nm);
			NetMessage result = ms.Send(true);
			if (!NetObjBool.ProperMsg(result))
				return false;
			return true;
		}
	}
}
