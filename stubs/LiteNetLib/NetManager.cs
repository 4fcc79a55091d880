// Stand-in for LiteNetLib (not the real library): NetManager, the client/server connection manager over TCP, written from the calls this project makes.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using LiteNetLib.Utils;

namespace LiteNetLib
{
    /// <summary>
    /// Opens connections (Connect) or accepts them (Start(port)), and queues what happens on them.
    /// The listener is called only from PollEvents, on the caller's thread. Every message is
    /// carried over TCP, so it arrives whole and in order; a connection is accepted only when
    /// both sides use the same connect key.
    /// </summary>
    public class NetManager
    {
        private const int ConnectTimeout = 5000;
        private const int HandshakeTimeout = 5000;
        private const int StopFlushTimeout = 1000;
        private const long MaxPingInterval = 1000;
        private const int TickInterval = 100;

        private static readonly Stopwatch Clock = Stopwatch.StartNew();

        private readonly INetEventListener _listener;
        private readonly string _connectKey;
        private readonly object _sync = new object();
        private readonly List<NetPeer> _peers = new List<NetPeer>();
        private readonly ConcurrentQueue<NetEvent> _events = new ConcurrentQueue<NetEvent>();

        private bool _running;
        private TcpListener _tcpListener;
        private Timer _timer;

        public NetManager(INetEventListener listener, string connectKey)
        {
            if (listener == null)
                throw new ArgumentNullException("listener");
            _listener = listener;
            _connectKey = connectKey ?? "";
            DisconnectTimeout = 5000;
        }

        /// <summary>Kept for the caller; NAT punching does not apply to TCP connections.</summary>
        public bool NatPunchEnabled { get; set; }

        /// <summary>
        /// Milliseconds without anything heard from a peer before it is disconnected with
        /// DisconnectReason.Timeout. Peers ping each other well within this time; 0 or less turns
        /// the check off.
        /// </summary>
        public long DisconnectTimeout { get; set; }

        /// <summary>Kept for the caller; no latency is simulated (the original only does so when simulation is switched on, which this project never does).</summary>
        public int SimulationMinLatency { get; set; }

        /// <summary>Kept for the caller; see SimulationMinLatency.</summary>
        public int SimulationMaxLatency { get; set; }

        /// <summary>Kept for the caller; TCP already joins small writes, and each message keeps its own frame.</summary>
        public bool MergeEnabled { get; set; }

        /// <summary>When set before Start, the listening socket (and client sockets) may reuse an address still held by closed connections.</summary>
        public bool ReuseAddress { get; set; }

        internal static long Now
        {
            get { return Clock.ElapsedMilliseconds; }
        }

        /// <summary>Starts a manager that opens connections with Connect. False when it is already running.</summary>
        public bool Start()
        {
            lock (_sync)
            {
                if (_running)
                    return false;
                StartRunning();
                return true;
            }
        }

        /// <summary>Starts a manager that also accepts connections on the given TCP port (all IPv4 addresses). False when it is already running or the port cannot be bound.</summary>
        public bool Start(int port)
        {
            return Start(IPAddress.Any, port);
        }

        /// <summary>As Start(port), listening on one local address only (the server stand-in uses the loopback address).</summary>
        public bool Start(IPAddress address, int port)
        {
            lock (_sync)
            {
                if (_running)
                    return false;

                TcpListener tcpListener = new TcpListener(address, port);
                try
                {
                    if (ReuseAddress)
                        tcpListener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                    tcpListener.Start();
                }
                catch (SocketException)
                {
                    tcpListener.Stop();
                    return false;
                }

                _tcpListener = tcpListener;
                StartRunning();

                Thread accept = new Thread(() => AcceptLoop(tcpListener)) { IsBackground = true, Name = "LiteNetLib accept :" + port };
                accept.Start();
                return true;
            }
        }

        private void StartRunning()
        {
            _running = true;
            _timer = new Timer(OnTick, null, TickInterval, TickInterval);
        }

        /// <summary>
        /// Starts connecting to host:port in the background and returns the connecting peer.
        /// OnPeerConnected follows when the remote side accepts the connect key,
        /// OnPeerDisconnected (ConnectionFailed) when it refuses or cannot be reached.
        /// </summary>
        public NetPeer Connect(string address, int port)
        {
            IPEndPoint target;
            SocketError resolveError = SocketError.Success;
            try
            {
                target = new IPEndPoint(Resolve(address), port);
            }
            catch (SocketException e)
            {
                target = new IPEndPoint(IPAddress.Any, port);
                resolveError = e.SocketErrorCode;
            }
            catch (ArgumentException)
            {
                target = new IPEndPoint(IPAddress.Any, port);
                resolveError = SocketError.HostNotFound;
            }

            NetPeer peer;
            lock (_sync)
            {
                if (!_running)
                    throw new InvalidOperationException("NetManager is not running; call Start first.");

                NetEndPoint endPoint = new NetEndPoint(target);
                foreach (NetPeer existing in _peers)
                {
                    if (existing.EndPoint.Equals(endPoint))
                        return existing;
                }

                peer = new NetPeer(this, endPoint, true);
                _peers.Add(peer);
            }

            if (resolveError != SocketError.Success)
            {
                // An unknown host is reported like a connection that could not be made.
                peer.FailConnect((int)resolveError);
                return peer;
            }

            Thread connect = new Thread(() => peer.RunClient(_connectKey, ConnectTimeout)) { IsBackground = true, Name = "LiteNetLib connect " + target };
            connect.Start();
            return peer;
        }

        /// <summary>
        /// The first peer: a connected one, or a connection this manager is still opening
        /// (messages sent on it go out once the remote side accepts it). Null when there is none.
        /// Incoming connections count only once they are accepted.
        /// </summary>
        public NetPeer GetFirstPeer()
        {
            lock (_sync)
            {
                foreach (NetPeer peer in _peers)
                {
                    PeerState state = peer.State;
                    if (state == PeerState.Connected || (state == PeerState.Connecting && peer.Outgoing))
                        return peer;
                }
                return null;
            }
        }

        /// <summary>Raises the queued events on the calling thread, oldest first.</summary>
        public void PollEvents()
        {
            NetEvent e;
            while (_events.TryDequeue(out e))
            {
                switch (e.Kind)
                {
                    case NetEventKind.Connected:
                        _listener.OnPeerConnected(e.Peer);
                        break;
                    case NetEventKind.Disconnected:
                        _listener.OnPeerDisconnected(e.Peer, e.Info);
                        break;
                    case NetEventKind.Receive:
                        _listener.OnNetworkReceive(e.Peer, new NetDataReader(e.Data));
                        break;
                    case NetEventKind.Error:
                        _listener.OnNetworkError(e.Peer.EndPoint, e.SocketErrorCode);
                        break;
                    case NetEventKind.LatencyUpdate:
                        _listener.OnNetworkLatencyUpdate(e.Peer, e.Peer.TakeLatency());
                        break;
                }
            }
        }

        /// <summary>
        /// Closes the listening socket and every connection. Messages already sent are still
        /// written out; the remote sides see their connection closed. Events not yet polled are
        /// dropped and none are raised for this local close. The manager can be started again.
        /// </summary>
        public void Stop()
        {
            List<NetPeer> peers;
            lock (_sync)
            {
                if (!_running)
                    return;
                _running = false;

                if (_tcpListener != null)
                {
                    _tcpListener.Stop();
                    _tcpListener = null;
                }
                _timer.Dispose();
                _timer = null;

                peers = new List<NetPeer>(_peers);
                _peers.Clear();
            }

            foreach (NetPeer peer in peers)
                peer.CloseLocal();

            NetEvent dropped;
            while (_events.TryDequeue(out dropped))
            {
            }

            long deadline = Now + StopFlushTimeout;
            foreach (NetPeer peer in peers)
                peer.FinishClose((int)Math.Max(0, deadline - Now));
        }

        internal void Enqueue(NetEvent e)
        {
            _events.Enqueue(e);
        }

        internal void RemovePeer(NetPeer peer)
        {
            lock (_sync)
                _peers.Remove(peer);
        }

        private void AcceptLoop(TcpListener tcpListener)
        {
            while (true)
            {
                Socket socket;
                try
                {
                    socket = tcpListener.AcceptSocket();
                }
                catch (Exception)
                {
                    // Stop closed the listening socket.
                    return;
                }

                NetPeer peer;
                lock (_sync)
                {
                    if (!_running || _tcpListener != tcpListener)
                    {
                        socket.Close();
                        return;
                    }
                    peer = new NetPeer(this, new NetEndPoint((IPEndPoint)socket.RemoteEndPoint), false);
                    _peers.Add(peer);
                }

                Thread serve = new Thread(() => peer.RunServer(socket, _connectKey, HandshakeTimeout)) { IsBackground = true, Name = "LiteNetLib peer " + peer.EndPoint };
                serve.Start();
            }
        }

        private void OnTick(object state)
        {
            NetPeer[] peers;
            lock (_sync)
            {
                if (!_running)
                    return;
                peers = _peers.ToArray();
            }

            long timeout = DisconnectTimeout;
            long pingInterval = MaxPingInterval;
            if (timeout > 0)
                pingInterval = Math.Max(TickInterval, Math.Min(MaxPingInterval, timeout / 3));

            long now = Now;
            foreach (NetPeer peer in peers)
                peer.Tick(now, timeout, pingInterval);
        }

        private static IPAddress Resolve(string address)
        {
            IPAddress parsed;
            if (IPAddress.TryParse(address, out parsed))
                return parsed;

            IPAddress[] addresses = Dns.GetHostAddresses(address);
            foreach (IPAddress candidate in addresses)
            {
                if (candidate.AddressFamily == AddressFamily.InterNetwork)
                    return candidate;
            }
            if (addresses.Length == 0)
                throw new SocketException((int)SocketError.HostNotFound);
            return addresses[0];
        }
    }
}
