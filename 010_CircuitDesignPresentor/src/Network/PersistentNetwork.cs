/*
 * Keeps long-lived LiteNetLib connections to the authentication, middleware and license servers,
 * and sends request messages over them synchronously, blocking until a reply arrives or a timeout
 * passes. Connections live in a dictionary keyed by connection name. Each name maps to a server
 * info key, which supplies both the address from AccessConfiguration and the key given to
 * NetManager. Every send goes through SendP, which rebuilds a connection whose listener reports an
 * error, and then SendInternal, which polls on the calling thread, sends, waits for the reply and
 * shows warnings. Failures there set public static flags that make later sends return null.
 */
#region NAMESPACES

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AccessConfigService;
using CircuitDesignPresentor.Gui;
using CommPackage;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using LiteNetLib;
using LiteNetLib.Utils;
using Localization;
using Lemonade;
using LocalizationPackage;
using NetDataPkg;
using NetDataAccess;

#endregion

namespace CircuitDesignPresentor.Network
{
    public static class PersistentNetwork
    {
        #region FIELDS

        public const int ALIVE_TIMER_TICK = 60000; //60 seconds.
        public const string ConnAuth = "NetConnAuth";
        public const string ConnMw = "NetConnMw";
        public const string ConnMwLicense = "NetConnMwLicense";
        public const string ConnLicense = "NetConnLicense";

        /// <summary>
        /// Each value is a mutable pair of listener and manager; reconnection code overwrites the
        /// pair's items rather than the dictionary entry, so the same pair object stays in the
        /// dictionary.
        /// </summary>
        private static Dictionary<string, Pair<PersistentListener, NetManager>> _nets;
        /// <summary>
        /// Maps a server info key ("Auth", "MW", "CVL") to the connection key handed to NetManager;
        /// GetConnectionKey returns an empty string for any key not listed.
        /// </summary>
        private static Dictionary<string, string> _serverInfoKeyToConnectionKeys;
        /// <summary>
        /// Maps a connection name to a server info key; Connect throws KeyNotFoundException for a
        /// name missing here, so the license send methods register a new name before connecting.
        /// </summary>
        private static Dictionary<string, string> _netNameToServerInfoKeys;
        /// <summary>
        /// AccessDeny and DelayOrDisconnected are set by SendInternal on an AccessDenied reply or a
        /// timeout. This class never clears them after the static constructor, so while either is
        /// set, every send returns null.
        /// </summary>
        public static bool AccessDeny;
        public static bool DelayOrDisconnected;
        /// <summary>
        /// A single stopwatch shared by every call to SendInternal.
        /// </summary>
        private static Stopwatch _sw = new Stopwatch();
        #endregion
        #region CONSTRUCTORS

        static PersistentNetwork()
        {
            AccessDeny = false;
            DelayOrDisconnected = false;

            // Must run before Connect, because Connect reads the name maps that Settings fills.
            Settings();

            // Only the authentication and middleware connections are opened at startup; license
            // connections are created on first use.
            var nC1 = Connect(ConnAuth);
            var nC2 = Connect(ConnMw);

            _nets = new Dictionary<string, Pair<PersistentListener, NetManager>>();
            _nets.Add(ConnAuth, nC1);
            _nets.Add(ConnMw, nC2);
        }

        #endregion
        #region METHODS

        public static NetMessage SendToMiddleware(NetMessage msg)
        {
            var nMsg = SendP(msg, ConnMw);
            return nMsg;
        }

        public static NetMessage SendToAuth(NetMessage msg)
        {
            NetMessage nMsg = SendP(msg, ConnAuth);
            return nMsg;
        }

        public static NetMessage SendToMiddlewareLicense(NetMessage msg, string application)
        {
            // The application name itself serves as the connection name and is mapped to the
            // middleware server, so repeated calls for one application reuse one connection.
            if (_netNameToServerInfoKeys.ContainsKey(application) == false)
            {
                _netNameToServerInfoKeys.Add(application, "MW");
                var nC = Connect(application);
                _nets.Add(application, nC);
            }
            var nMsg = SendP(msg, application);
            return nMsg;
        }

        public static NetMessage SendToLicenseServer(NetMessage msg, string application)
        {
            // For example, application "X" gets the connection name "NetConnLicenseX", registered
            // against the "CVL" server the first time it is used.
            string connKey = ConnLicense + application;
            if (_netNameToServerInfoKeys.ContainsKey(connKey) == false)
            {
                _netNameToServerInfoKeys.Add(connKey, "CVL");
                var nC = Connect(connKey);
                _nets.Add(connKey, nC);
            }
            var nMsg = SendP(msg, connKey);
            return nMsg;
        }

        private static NetMessage SendP(NetMessage msg, string connectionName)
        {
            // Returns null for a null message or for a connection name never added to _nets.
            if (msg == null)
                return null;

            if (!_nets.ContainsKey(connectionName))
                return null;

            var v = _nets[connectionName];
            var pl = v.FirstItem;
            var nm = v.SecondItem;

            // Init also clears the listener's Received flag. If the listener is in an error state,
            // its manager is stopped and a fresh listener and manager are written into the
            // existing pair.
            if (!Init(pl)) //reconnection
            {
                if (nm != null)
                    nm.Stop();

                var newPair = Connect(connectionName);
                v.FirstItem = newPair.FirstItem;
                v.SecondItem = newPair.SecondItem;

                // If the new manager failed to start, nothing is sent.
                if (!newPair.FirstItem.Start)
                    return null;

                pl = v.FirstItem;
                nm = v.SecondItem;
            }
 
            NetMessage nMsg = SendInternal(msg, pl, nm);

            return nMsg;
        }

        public static void Disconnects()
        {
            // Each manager is only stopped; the entries stay in _nets.
            foreach (var v in _nets.Values)
            {
                var nm = v.SecondItem;
                if (nm != null)
                {
                    nm.Stop();
                }
            }
        }

        public static void Connects(Dictionary<string, int> connectServers)
        {
            foreach (var v in _nets)
            {
                var key = v.Key;
                // Only connections named in connectServers are restarted; their int values are not
                // read.
                if (connectServers.ContainsKey(key))
                {
                    // Reconnect restarts the existing manager in place and returns true for any
                    // name already in _nets.
                    if (!Reconnect(key))
                    {
                        var nv = v.Value;
                        var newPair = Connect(key);
                        nv.FirstItem = newPair.FirstItem;
                        nv.SecondItem = newPair.SecondItem;
                    }
                }
            }
        }

        /// <returns>true : 정상 연결, false : 라이센스 없음</returns>
        public static bool Reconnect(Dictionary<string, int> exceptSvrs)
        {
            bool ok = true;
            foreach (var v in _nets)
            {
                var key = v.Key;
                // Names in exceptSvrs are skipped; every other connection is restarted.
                if (exceptSvrs.ContainsKey(key))
                    continue;

                var nv = v.Value;
                if (!Reconnect(key))
                {
                    var newPair = Connect(key);
                    nv.FirstItem = newPair.FirstItem;
                    nv.SecondItem = newPair.SecondItem;
                }

                // Connections listed as license applications also repeat the license handshake
                // through the middleware. The first handshake that is not Success ends the loop,
                // so connections later in the dictionary are not restarted.
                if (AccessConfiguration.LicenseConnectionApplications.ContainsKey(key))
                {
                    var val = NetObjUtil.ConnectLicenseOnMiddleware(key, AccessConfiguration.User);
                    if (val != Handshakes.Success)
                    {
                        ok = false;
                        break;
                    }
                }
            }

            return ok;
        }

        private static void Settings()
        {
            var iniUtil = AccessConfiguration.Ini;
            // A missing or non-numeric ConnectionTimeout leaves NetConfigs.MaxDisconnectionTimeout
            // at its current value.
            var maxDisconnectTimeout = iniUtil.GetIniValue("Settings", "ConnectionTimeout");
            int timeout = 0;
            if( int.TryParse(maxDisconnectTimeout, out timeout))
                NetConfigs.MaxDisconnectionTimeout = timeout; 

            _serverInfoKeyToConnectionKeys = new Dictionary<string, string>();
            _serverInfoKeyToConnectionKeys.Add("Auth", "CVA");
            _serverInfoKeyToConnectionKeys.Add("MW", "CVA");
            _serverInfoKeyToConnectionKeys.Add("CVL", "CVL");

            _netNameToServerInfoKeys = new Dictionary<string, string>();
            _netNameToServerInfoKeys.Add(ConnAuth, "Auth");
            _netNameToServerInfoKeys.Add(ConnMw, "MW");
            // ConnMwLicense and ConnLicense are only registered here; no connection is opened for
            // them at startup.
            _netNameToServerInfoKeys.Add(ConnMwLicense, "MW");
            _netNameToServerInfoKeys.Add(ConnLicense, "CVL");
        }

        private static Pair<PersistentListener, NetManager> Connect(string connectionName)
        {
            // The name is resolved in two steps: the connection name gives the server info key,
            // which in turn gives both the NetManager key and the address.
            var serverInfoKey = _netNameToServerInfoKeys[connectionName];
            var connectionKey = GetConnectionKey(serverInfoKey);

            PersistentListener pl = new PersistentListener() { Name = connectionName };
            var nm = new NetManager(pl, connectionKey);
            nm.NatPunchEnabled = true;
            nm.DisconnectTimeout = NetConfigs.MaxDisconnectionTimeout;
            nm.SimulationMinLatency = NetConfigs.MinLatency;
            nm.SimulationMaxLatency = NetConfigs.MaxLatency;
            nm.MergeEnabled = true;

            // The result of Start is kept on the listener so SendP can refuse to send through a
            // manager that did not start.
            pl.Start = nm.Start();

            var info = AccessConfiguration.GetAccessInfo(serverInfoKey);
            nm.Connect(info.IP, info.Port);
            // The peer may still be null right after Connect; SendInternal then polls until the
            // listener holds one.
            pl.Peer = nm.GetFirstPeer();

            var pair = new Pair<PersistentListener, NetManager>(pl, nm);

            return pair;
        }

        /// <returns>false면 Connect 해줌</returns>
        private static bool Reconnect(string connectionName)
        {
            if (_nets.ContainsKey(connectionName) == true)
            {
                var pl = _nets[connectionName].FirstItem;
                var nm = _nets[connectionName].SecondItem;

                var serverInfoKey = _netNameToServerInfoKeys[connectionName];
                var info = AccessConfiguration.GetAccessInfo(serverInfoKey);
                // Restarts the same manager, with address reuse enabled, instead of creating a new
                // one; only Start and Peer on the listener are updated.
                nm.ReuseAddress = true;
                nm.Stop();
                pl.Start = nm.Start();
                nm.Connect(info.IP, info.Port);
                pl.Peer = nm.GetFirstPeer();
                return true;
            }
            return false;
        }

        private static string GetConnectionKey(string serverInfoKey)
        {
            if (_serverInfoKeyToConnectionKeys.ContainsKey(serverInfoKey))
                return _serverInfoKeyToConnectionKeys[serverInfoKey];
            return "";
        }

        private static bool Init(PersistentListener pl)
        {
            // Resets Received before each send; returns false only when the listener reports an
            // error.
            pl.Received = false;
            if (pl.Error) return false;
            else return true;
        }

        private static NetMessage SendInternal(NetMessage msg, PersistentListener pl, NetManager nm)
        {
            // Once either flag is set, every later send stops here.
            if (AccessDeny || DelayOrDisconnected) return null;

            if (pl.Error) return null;

            _sw.Reset();

            var peer = pl.Peer;

            long ms = 0;
            int polls = 0;
            bool progressVisible = false;
            bool hasSplashForm = true;

            // Without a peer, events are polled every 10 ms for as long as the listener allows
            // connection attempts, so the pending connection can complete.
            if (peer == null)
            {
                while (pl.CanConnectionTry)
                {
                    _sw.Start();

                    nm.PollEvents();
                    polls++;
                    Thread.Sleep(10);

                    // After 1000 polls (at least about 10 s of sleeping), a connecting splash is
                    // shown, unless SplashScreenManager.Default is already set.
                    if (polls > 1000 && !progressVisible)
                    {
                        progressVisible = true;

                        if (SplashScreenManager.Default != null)
                            hasSplashForm = false;

                        if (hasSplashForm)
                            SplashScreenManager.ShowForm(typeof(FrmProgressPnlConnecting));
                    }

                    _sw.Stop();
                    ms += _sw.ElapsedMilliseconds;

                    // Passing 6000 polls means at least about 60 s of sleeping without a peer,
                    // which is treated as a timeout below.
                    if (polls > 6000)
                        break;
                }

                Debug.WriteLine("Connect peer polls:{0}, time:{1}", polls, ms);
            }

            if (progressVisible)
                SplashScreenManager.CloseForm(false);

            var caption = "";
            var msg2 = "";
            // Only a timeout sets DelayOrDisconnected and shows the warning; if the loop ended
            // because the listener stopped allowing attempts, the code falls through to the peer
            // check.
            if (polls > 6000)
            {
                DelayOrDisconnected = true;
                ILocalizer ml = LocalizerUtil.GetMenuLocalizer();
                caption = ml.GetCaption(MenuStrings.DelayOrDisconnection);
                msg2 = ml.GetCaption(MenuStrings.Alert);

                XtraMessageBox.Show(caption, msg2, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }

            peer = pl.Peer;
            if (peer == null)
                return null;

            var st = new MemoryStream();
            // The message is serialized with the listener's serializer and sent as one byte block
            // over a reliable, ordered channel; an exception on send yields null.
            pl.Szr.Pack(st, msg);
            var bytes = st.ToArray();
            var writer = new NetDataWriter();
            writer.Put(bytes);

            try
            {
                peer.Send(writer, SendOptions.ReliableOrdered);
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
                return null;
            }

            // The counters are reset so the wait for the reply gets its own 1000-poll splash and
            // 6000-poll timeout.
            polls = 0;
            ms = 0;
            progressVisible = false;
            hasSplashForm = true;

            // The reply is delivered through these PollEvents calls on the calling thread, so this
            // loop must keep polling until the listener stops expecting events.
            while (pl.CanPollEvent)
            {
                _sw.Start();

                nm.PollEvents();
                polls++;
                Thread.Sleep(10);

                if (polls > 1000 && !progressVisible)
                {
                    progressVisible = true;

                    if (SplashScreenManager.Default != null)
                        hasSplashForm = false;

                    if (hasSplashForm)
                        SplashScreenManager.ShowForm(typeof(FrmProgressPnlConnecting));
                }

                _sw.Stop();
                ms += _sw.ElapsedMilliseconds;

                if (polls > 6000)
                    break;
            }

            Debug.WriteLine("Receive data polls:{0}, time:{1}", polls, ms);

            if (progressVisible)
                SplashScreenManager.CloseForm(false);

            // Same timeout handling as in the connection wait.
            if (polls > 6000)
            {
                DelayOrDisconnected = true;
                ILocalizer ml = LocalizerUtil.GetMenuLocalizer();
                caption = ml.GetCaption(MenuStrings.DelayOrDisconnection);
                msg2 = ml.GetCaption(MenuStrings.Alert);

                XtraMessageBox.Show(caption, msg2, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }

            // An AccessDenied reply sets AccessDeny and shows a warning, but is still returned to
            // the caller; if no data was received, the result is null.
            if (pl.CanReceiveData)
            {
                NetMessage responseMsg = pl.ReceiveMsg;
                if (responseMsg.Handshake == (int)Handshakes.AccessDenied)
                {
                    AccessDeny = true;
                    ILocalizer ml = LocalizerUtil.GetMenuLocalizer();
                    caption = ml.GetCaption(MenuStrings.NoAuthorizationException);
                    msg2 = ml.GetCaption(MenuStrings.Alert);

                    XtraMessageBox.Show(caption, msg2, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                return pl.ReceiveMsg;
            }

            return null;
        }



        #endregion
    }
}
