/*
 * Keeps long-lived LiteNetLib client connections, keyed by a connection name, and sends request
 * messages over them, blocking until a reply arrives. The static constructor loads settings and
 * opens the auth and middleware connections. License connections are opened the first time they
 * are needed. Every send goes through SendP, which rebuilds a connection whose listener reports an
 * error and then calls SendInternal. SendInternal polls the manager in 10 ms steps until it has a
 * peer and then until it has a reply. Two static flags, once set, make every later send return
 * null.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using LiteNetLib;
using LiteNetLib.Utils;
using NetDataAccess;
using Lemonade;
using MongoDB.Bson;
using CircuitDesignPresentor.Gui;
using AccessConfigService;
using DevExpress.XtraEditors;
using Localization;
using DevExpress.XtraSplashScreen;
using LocalizationPackage;

namespace CircuitDesignPresentor.Network
{
	public static class PersistentNetwork
	{
		public const int ALIVE_TIMER_TICK = 60000;

		/// <summary>
		/// Connection name to listener/manager pair. Reconnects overwrite the pair's items in
		/// place, so the dictionary keeps the same Pair objects.
		/// </summary>
		static Dictionary<string, Pair<PersistentListener, NetManager>> _nets;

		/// <summary>
		/// Two-step lookup: a connection name maps to a server info key ("Auth", "MW", "CVL"),
		/// which picks the access info (IP/port) and, through this map, the NetManager connection
		/// key.
		/// </summary>
		static Dictionary<string, string> _serverInfoKeyToConnectionKeys;
		static Dictionary<string, string> _netNameToServerInfoKeys;

		public const string ConnAuth = "NetConnAuth";
		public const string ConnMw = "NetConnMw";
		public const string ConnMwLicense = "NetConnMwLicense";
		public const string ConnLicense = "NetConnLicense";

		/// <summary>
		/// Set when the server replies EXISTING_USER and cleared nowhere in this class. While true,
		/// SendInternal returns null for every message.
		/// </summary>
		public static bool AccessDeny = false;
		/// <summary>
		/// Set when a connect or reply wait times out, with the same effect as AccessDeny.
		/// </summary>
		public static bool DelayOrDisconnected = false;

		private static Stopwatch _sw = new Stopwatch();

		/// <summary>
		/// Settings must run first because Connect reads the name maps it fills.
		/// </summary>
		static PersistentNetwork()
		{
			Settings();

			Pair<PersistentListener, NetManager> psl1 = Connect(ConnAuth);
			Pair<PersistentListener, NetManager> psl2 = Connect(ConnMw);

			_nets = new Dictionary<string, Pair<PersistentListener, NetManager>>();
			_nets.Add(ConnAuth, psl1);
			_nets.Add(ConnMw, psl2);
		}

		public static NetMessage SendToMiddleware(NetMessage nm)
		{
			return SendP(nm, ConnMw);
		}

		public static NetMessage SendToAuth(NetMessage nm)
		{
			return SendP(nm, ConnAuth);
		}

		/// <summary>
		/// The first call for an application registers the application string itself as a
		/// connection name under "MW" and opens it. Later calls reuse that entry.
		/// </summary>
		public static NetMessage SendToMiddlewareLicense(NetMessage nm, string application)
		{
			if (_netNameToServerInfoKeys.ContainsKey(application) == false)
			{
				_netNameToServerInfoKeys.Add(application, "MW");

				Pair<PersistentListener, NetManager> psl = Connect(application);
				_nets.Add(application, psl);
			}

			return SendP(nm, application);
		}

		public static NetMessage SendToLicenseServer(NetMessage nm, string application)
		{
			// For example, application "X" gives the connection name "NetConnLicenseX", mapped to
			// the "CVL" server.
			string connName = ConnLicense + application;

			if (_netNameToServerInfoKeys.ContainsKey(connName) == false)
			{
				_netNameToServerInfoKeys.Add(connName, "CVL");

				Pair<PersistentListener, NetManager> psl = Connect(connName);
				_nets.Add(connName, psl);
			}

			return SendP(nm, connName);
		}

		/// <summary>
		/// Returns null for a null message or an unregistered connection name.
		/// </summary>
		private static NetMessage SendP(NetMessage nm, string connectionName)
		{
			if (nm == null)
				return null;

			if (_nets.ContainsKey(connectionName) == false)
				return null;

			Pair<PersistentListener, NetManager> pair = _nets[connectionName];

			PersistentListener pl = pair.FirstItem;
			var nMgr = pair.SecondItem;

			// Init clears the listener's Received flag. If the listener holds an error, the old
			// manager is stopped and a fresh connection is copied into the existing pair, so _nets
			// sees it. A fresh manager that fails to start ends the send with null.
			if (Init(pl) == false)
			{
				if (nMgr != null)
					nMgr.Stop();

				Pair<PersistentListener, NetManager> psl = Connect(connectionName);
				pair.FirstItem = psl.FirstItem;
				pair.SecondItem = psl.SecondItem;

				if (psl.FirstItem.Start == false)
					return null;

				pl = pair.FirstItem;
				nMgr = pair.SecondItem;
			}

			return SendInternal(nm, pl, nMgr);
		}

		/// <summary>
		/// Stops every manager but keeps the entries, so Connects or Reconnect can restart them.
		/// </summary>
		public static void Disconnects()
		{
			foreach (Pair<PersistentListener, NetManager> pair in _nets.Values)
			{
				NetManager nm = pair.SecondItem;
				if (nm != null)
				{
					nm.Stop();
				}
			}
		}

		/// <summary>
		/// Restarts only the connections whose names are keys of connectServers. The int values are
		/// not read.
		/// </summary>
		public static void Connects(Dictionary<string, int> connectServers)
		{
			foreach (KeyValuePair<string, Pair<PersistentListener, NetManager>> kvp in _nets)
			{
				string connectionName = kvp.Key;

				if (connectServers.ContainsKey(connectionName) == false)
					continue;

				if (Reconnect(connectionName) == false)
				{
					Pair<PersistentListener, NetManager> pair = kvp.Value;
					Pair<PersistentListener, NetManager> psl = Connect(connectionName);
					pair.FirstItem = psl.FirstItem;
					pair.SecondItem = psl.SecondItem;
				}
			}
		}

		/// <summary>
		/// Restarts every connection except those named in exceptSvrs. For names listed as license
		/// applications, it also runs the license handshake. The first failed handshake stops the
		/// loop and returns false, and later connections are not restarted.
		/// </summary>
		public static bool Reconnect(Dictionary<string, int> exceptSvrs)
		{
			bool reply = true;

			foreach (KeyValuePair<string, Pair<PersistentListener, NetManager>> kvp in _nets)
			{
				string connectionName = kvp.Key;

				if (exceptSvrs.ContainsKey(connectionName))
					continue;

				Pair<PersistentListener, NetManager> pair = kvp.Value;

				if (Reconnect(connectionName) == false)
				{
					Pair<PersistentListener, NetManager> psl = Connect(connectionName);
					pair.FirstItem = psl.FirstItem;
					pair.SecondItem = psl.SecondItem;
				}

				if (AccessConfiguration.LicenseConnectionApplications.ContainsKey(connectionName) == true)
				{
					Handshakes clh = NetObjUtil.ConnectLicenseOnMiddleware(AccessConfiguration.User, connectionName);
					if (clh != Handshakes.HANDSHAKE_OK)
					{
						reply = false;
						break;
					}
				}
			}

			return reply;
		}

		/// <summary>
		/// A missing or non-numeric ConnectionTimeout leaves NetConfigs.MaxDisconnectionTimeout
		/// unchanged.
		/// </summary>
		static void Settings()
		{
			IniUtil ini = AccessConfigService.AccessConfiguration.Ini;

			string maxDisconnectionTimeout = ini.GetIniValue("Settings", "ConnectionTimeout");
			int i = 0;
			if (int.TryParse(maxDisconnectionTimeout, out i))
				NetConfigs.MaxDisconnectionTimeout = i;

			_serverInfoKeyToConnectionKeys = new Dictionary<string, string>();
			_serverInfoKeyToConnectionKeys.Add("Auth", "CVA");
			_serverInfoKeyToConnectionKeys.Add("MW", "CVA");
			_serverInfoKeyToConnectionKeys.Add("CVL", "CVL");

			_netNameToServerInfoKeys = new Dictionary<string, string>();
			_netNameToServerInfoKeys.Add(ConnAuth, "Auth");
			_netNameToServerInfoKeys.Add(ConnMw, "MW");
			_netNameToServerInfoKeys.Add(ConnMwLicense, "MW");
			_netNameToServerInfoKeys.Add(ConnLicense, "CVL");
		}

		static Pair<PersistentListener, NetManager> Connect(string connectionName)
		{
			// The dictionary indexer throws KeyNotFoundException for a name that was never
			// registered.
			string serverInfokey = _netNameToServerInfoKeys[connectionName];
			// An unknown server info key yields an empty connection key.
			string connKey = GetConnectionKey(serverInfokey);
			PersistentListener pl = new PersistentListener() { Name = connectionName };
			NetManager nMgr = new NetManager(pl, connKey);
			nMgr.NatPunchEnabled = true;
			nMgr.DisconnectTimeout = NetConfigs.MaxDisconnectionTimeout;
			nMgr.SimulationMinLatency = NetConfigs.MinLatency;
			nMgr.SimulationMaxLatency = NetConfigs.MaxLatency;
			nMgr.MergeEnabled = true;

			// The start result is kept on the listener, and SendP checks it after a rebuild.
			pl.Start = nMgr.Start();

			AccessInfo accInfo = AccessConfiguration.GetAccessInfo(serverInfokey);

			nMgr.Connect(accInfo.IP, accInfo.Port);
			// The peer is read right after Connect. SendInternal handles a null peer by polling
			// and then reading pl.Peer again.
			pl.Peer = nMgr.GetFirstPeer();

			Pair<PersistentListener, NetManager> psl = new Pair<PersistentListener, NetManager>(pl, nMgr);
			return psl;
		}

		/// <summary>
		/// Reuses the same manager: stop, restart with address reuse, connect again and refresh the
		/// peer. Returns false only when the name is not in _nets.
		/// </summary>
		static bool Reconnect(string connectionName)
		{
			if (_nets.ContainsKey(connectionName))
			{
				PersistentListener pl = _nets[connectionName].FirstItem;
				NetManager nMgr = _nets[connectionName].SecondItem;
				string serverInfokey = _netNameToServerInfoKeys[connectionName];
			
				AccessInfo accInfo = AccessConfiguration.GetAccessInfo(serverInfokey);

				nMgr.ReuseAddress = true;
				nMgr.Stop();
				pl.Start = nMgr.Start();

				nMgr.Connect(accInfo.IP, accInfo.Port);
				pl.Peer = nMgr.GetFirstPeer();

				return true;
			}
			else
			{
				return false;
			}
		}

		static string GetConnectionKey(string serverInfoKey)
		{
			if (_serverInfoKeyToConnectionKeys.ContainsKey(serverInfoKey))
				return _serverInfoKeyToConnectionKeys[serverInfoKey];
			else
				return "";
		}

		static bool Init(PersistentListener pl)
		{
			pl.Received = false;
			if (pl.Error)
				return false;

			return true;
		}

		/// <summary>
		/// Runs on the caller's thread and blocks it with Thread.Sleep while waiting.
		/// </summary>
		static NetMessage SendInternal(NetMessage nm, PersistentListener pl, NetManager nMgr)
		{
			if (AccessDeny == true || DelayOrDisconnected == true)
				return null;

			if (pl.Error)
				return null;

			_sw.Reset();

			NetPeer peer = pl.Peer;

			long elapsedTime = 0;
			int pollCount = 0;
			bool peerNull = false;
			bool _showSplashForm = true;
			// With no peer yet, each pass polls once and sleeps 10 ms. At poll 1001 (at least 10 s
			// of sleeping) the connecting splash is shown once, with peerNull marking that it is
			// showing. At poll 6001 (at least 60 s) the wait gives up.
			if (peer == null)
			{
				while (pl.CanConnectionTry)
				{
					_sw.Start();
					nMgr.PollEvents();
					pollCount++;

					System.Threading.Thread.Sleep(10);
					if (pollCount > 1000 && peerNull == false)
					{
						peerNull = true;
						// Any open splash form is closed before the connecting form is shown.
						if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null)
							DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm(false);

						if (_showSplashForm)
							DevExpress.XtraSplashScreen.SplashScreenManager.ShowForm(typeof(FrmProgressPnlConnecting));
					}

					_sw.Stop();
					elapsedTime += _sw.ElapsedMilliseconds;

					if (pollCount > 6000)
					{
						break;
					}
				}

				Debug.WriteLine("Connect peer polls:{0}, time:{1}", pollCount, elapsedTime);
			}

			if (peerNull)
				DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm(false);

			string title = "";
			string mesg = "";

			// A connect timeout sets DelayOrDisconnected, which blocks all later sends, and tells
			// the user to restart.
			if (pollCount > 6000)
			{
				DelayOrDisconnected = true;

				// 로컬라이징
				MenuLocalizer localizer = LocalizerUtil.GetMenuLocalizer();

				// 서버 연결 지연
				title = localizer.GetCaption(MenuStrings.DlgTitle_ServerConnect_Failed);
				//다시 시작해주세요.
				mesg = localizer.GetCaption(MenuStrings.MbStr2_DesignSuspendedAndRestart);
				XtraMessageBox.Show(title, mesg, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return null;
			}

			// Polling may have set the listener's peer, so it is read again here.
			peer = pl.Peer;
			
			if (peer == null)
				return null;

			// The message goes out as BSON bytes on a reliable ordered channel. A send exception
			// is only logged and returns null.
			byte[] bytes = nm.ToBson();
			NetDataWriter writer = new NetDataWriter();
			writer.Put(bytes);
			try
			{
				peer.Send(writer, SendOptions.ReliableOrdered);
			}
			catch(Exception e)
			{
				Debug.WriteLine(e.Message);
				return null;
			}

			// The counters and splash flag are reset so the reply wait gets its own 10 s splash
			// threshold and 6001-poll limit.
			pollCount = 0;
			elapsedTime = 0;
			peerNull = false;
			_showSplashForm = true;
			// Polling continues until the listener stops allowing it or the limit is reached.
			while (pl.CanPollEvent)
			{
				_sw.Start();
				nMgr.PollEvents();
				pollCount++;

				System.Threading.Thread.Sleep(10);
				if (pollCount > 1000 && peerNull == false)
				{
					peerNull = true;
					if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null)
						DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm(false);

					if (_showSplashForm)
						DevExpress.XtraSplashScreen.SplashScreenManager.ShowForm(typeof(FrmProgressPnlConnecting));
				}

				_sw.Stop();
				elapsedTime += _sw.ElapsedMilliseconds;

				if (pollCount > 6000)
				{
					break;
				}
			}

			Debug.WriteLine("Receive data polls:{0}, time:{1}", pollCount, elapsedTime);

			if (peerNull)
				DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm(false);

			// A reply timeout is handled the same way as a connect timeout.
			if (pollCount > 6000)
			{
				DelayOrDisconnected = true;

				// 로컬라이징
				MenuLocalizer localizer = LocalizerUtil.GetMenuLocalizer();

				// 서버 연결 지연
				title = localizer.GetCaption(MenuStrings.DlgTitle_ServerConnect_Failed);
				//다시 시작해주세요.
				mesg = localizer.GetCaption(MenuStrings.MbStr2_DesignSuspendedAndRestart);
				XtraMessageBox.Show(title, mesg, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return null;
			}
			else if (pl.CanReceiveData)
			{
				NetMessage recvMsg = pl.ReceiveMsg;
				// An EXISTING_USER handshake sets AccessDeny, so every later send fails, but this
				// reply is still returned to the caller.
				if (recvMsg.Handshake == (int)Handshakes.EXISTING_USER)
				{
					AccessDeny = true;

					// 로컬라이징
					MenuLocalizer localizer = LocalizerUtil.GetMenuLocalizer();

					// 이미 로그인되어 있습니다.
					title = localizer.GetCaption(MenuStrings.DlgTitle_Alert_Login);
					//다시 시작해주세요.
					mesg = localizer.GetCaption(MenuStrings.MbStr2_DesignSuspendedAndRestart);
					XtraMessageBox.Show(title, mesg, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				}

				return pl.ReceiveMsg;
			}
			else
			{
				// Polling stopped without a reply the listener accepts.
				return null;
			}
		}
	}
}
