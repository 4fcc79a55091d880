// Stand-in for LiteNetLib (not the real library): NetPeer, one connection to a remote NetManager over TCP, written from the calls this project makes.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using LiteNetLib.Utils;

namespace LiteNetLib
{
    internal enum PeerState
    {
        Connecting,
        Connected,
        Closed
    }

    /// <summary>
    /// One connection. Sends are queued and written in order by a writer thread; a reader thread
    /// turns incoming frames into events of the owning NetManager.
    /// </summary>
    public sealed class NetPeer
    {
        private readonly NetManager _manager;
        private readonly object _sync = new object();
        private readonly BlockingCollection<byte[]> _sendQueue = new BlockingCollection<byte[]>();

        private Socket _socket;
        private NetworkStream _stream;
        private Thread _writer;
        private PeerState _state = PeerState.Connecting;
        private long _lastReceive;
        private long _lastPing;
        private int _latency;
        private bool _latencyPending;

        internal NetPeer(NetManager manager, NetEndPoint endPoint, bool outgoing)
        {
            _manager = manager;
            EndPoint = endPoint;
            Outgoing = outgoing;
            _lastReceive = NetManager.Now;
            _lastPing = NetManager.Now;
        }

        /// <summary>The address of the remote side.</summary>
        public NetEndPoint EndPoint { get; private set; }

        /// <summary>True for a connection this side opened with Connect, false for an accepted one.</summary>
        internal bool Outgoing { get; private set; }

        internal PeerState State
        {
            get { lock (_sync) return _state; }
        }

        /// <summary>Sends the bytes as one message.</summary>
        public void Send(byte[] data, SendOptions options)
        {
            if (data == null)
                throw new ArgumentNullException("data");
            Queue(Frame.Build(Frame.Data, data, 0, data.Length));
        }

        /// <summary>Sends the first Length bytes of the writer as one message.</summary>
        public void Send(NetDataWriter dataWriter, SendOptions options)
        {
            if (dataWriter == null)
                throw new ArgumentNullException("dataWriter");
            Queue(Frame.Build(Frame.Data, dataWriter.Data, 0, dataWriter.Length));
        }

        public override string ToString()
        {
            return EndPoint.ToString();
        }

        /// <summary>Queues a frame; frames queued while connecting go out once the connection is accepted. Dropped once closed.</summary>
        private void Queue(byte[] frame)
        {
            lock (_sync)
            {
                if (_state == PeerState.Closed)
                    return;
                _sendQueue.Add(frame);
            }
        }

        /// <summary>Client side: opens the TCP connection, presents the connect key and waits for the answer. Runs on its own thread.</summary>
        internal void RunClient(string connectKey, int connectTimeout)
        {
            Socket socket = new Socket(EndPoint.EndPoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            socket.NoDelay = true;
            if (_manager.ReuseAddress)
                socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);

            if (!Attach(socket))
                return;

            try
            {
                IAsyncResult connecting = socket.BeginConnect(EndPoint.EndPoint, null, null);
                if (!connecting.AsyncWaitHandle.WaitOne(connectTimeout))
                {
                    Fail(DisconnectReason.ConnectionFailed, (int)SocketError.TimedOut, false);
                    return;
                }
                socket.EndConnect(connecting);

                lock (_sync)
                {
                    if (_state == PeerState.Closed)
                        return;
                    _stream = new NetworkStream(socket, false);
                }

                socket.ReceiveTimeout = connectTimeout;
                WriteDirect(Frame.BuildConnectRequest(connectKey));

                byte type;
                byte[] payload;
                if (!ReadFrame(out type, out payload) || type != Frame.ConnectAccept)
                {
                    Fail(DisconnectReason.ConnectionFailed, 0, false);
                    return;
                }
                socket.ReceiveTimeout = 0;
            }
            catch (SocketException e)
            {
                Fail(DisconnectReason.ConnectionFailed, (int)e.SocketErrorCode, false);
                return;
            }
            catch (Exception e)
            {
                Fail(DisconnectReason.ConnectionFailed, SocketErrorOf(e), false);
                return;
            }

            if (!MarkConnected())
                return;
            ReceiveLoop();
        }

        /// <summary>Server side: reads the connect request of an accepted socket, accepts or refuses it. Runs on its own thread.</summary>
        internal void RunServer(Socket socket, string connectKey, int handshakeTimeout)
        {
            if (!Attach(socket))
                return;

            try
            {
                lock (_sync)
                {
                    if (_state == PeerState.Closed)
                        return;
                    _stream = new NetworkStream(socket, false);
                }

                socket.NoDelay = true;
                socket.ReceiveTimeout = handshakeTimeout;

                byte type;
                byte[] payload;
                if (!ReadFrame(out type, out payload) || type != Frame.ConnectRequest)
                {
                    Drop();
                    return;
                }

                if (!Frame.MatchesConnectKey(payload, connectKey))
                {
                    WriteDirect(Frame.Build(Frame.ConnectReject));
                    Drop();
                    return;
                }

                WriteDirect(Frame.Build(Frame.ConnectAccept));
                socket.ReceiveTimeout = 0;
            }
            catch (Exception)
            {
                // A client that fails during the handshake was never announced, so nothing is raised.
                Drop();
                return;
            }

            if (!MarkConnected())
                return;
            ReceiveLoop();
        }

        private bool Attach(Socket socket)
        {
            lock (_sync)
            {
                if (_state == PeerState.Closed)
                {
                    socket.Close();
                    return false;
                }
                _socket = socket;
                return true;
            }
        }

        private bool MarkConnected()
        {
            lock (_sync)
            {
                if (_state == PeerState.Closed)
                    return false;
                _state = PeerState.Connected;
                _lastReceive = NetManager.Now;
                _lastPing = NetManager.Now;
                _writer = new Thread(WriteLoop) { IsBackground = true, Name = "LiteNetLib writer " + EndPoint };
                _writer.Start();
                _manager.Enqueue(new NetEvent { Kind = NetEventKind.Connected, Peer = this });
                return true;
            }
        }

        private void ReceiveLoop()
        {
            try
            {
                while (true)
                {
                    byte type;
                    byte[] payload;
                    if (!ReadFrame(out type, out payload))
                    {
                        Fail(DisconnectReason.RemoteConnectionClose, 0, false);
                        return;
                    }

                    switch (type)
                    {
                        case Frame.Data:
                            lock (_sync)
                            {
                                if (_state != PeerState.Connected)
                                    return;
                                _manager.Enqueue(new NetEvent { Kind = NetEventKind.Receive, Peer = this, Data = payload });
                            }
                            break;
                        case Frame.Ping:
                            Queue(Frame.Build(Frame.Pong, payload, 0, payload.Length));
                            break;
                        case Frame.Pong:
                            if (payload.Length == 8)
                                UpdateLatency(NetManager.Now - BitConverter.ToInt64(payload, 0));
                            break;
                    }
                }
            }
            catch (SocketException e)
            {
                Fail(DisconnectReason.SocketReceiveError, (int)e.SocketErrorCode, true);
            }
            catch (Exception e)
            {
                Fail(DisconnectReason.SocketReceiveError, SocketErrorOf(e), true);
            }
        }

        private void WriteLoop()
        {
            try
            {
                foreach (byte[] frame in _sendQueue.GetConsumingEnumerable())
                    WriteDirect(frame);

                // The queue was completed by a local close: everything queued is written, so end the stream.
                Socket socket = _socket;
                try
                {
                    socket.Shutdown(SocketShutdown.Both);
                }
                catch (Exception)
                {
                }
                socket.Close();
            }
            catch (SocketException e)
            {
                Fail(DisconnectReason.SocketSendError, (int)e.SocketErrorCode, true);
            }
            catch (Exception e)
            {
                Fail(DisconnectReason.SocketSendError, SocketErrorOf(e), true);
            }
        }

        private void WriteDirect(byte[] frame)
        {
            _stream.Write(frame, 0, frame.Length);
        }

        /// <summary>Reads one frame; false when the remote side ended the stream.</summary>
        private bool ReadFrame(out byte type, out byte[] payload)
        {
            type = 0;
            payload = null;

            byte[] header = new byte[Frame.HeaderSize];
            if (!ReadExactly(header, Frame.HeaderSize))
                return false;

            int length = Frame.ReadInt32(header, 0);
            if (length < 1 || length > Frame.MaxLength)
                throw new InvalidDataException("Bad frame length " + length + " from " + EndPoint);

            type = header[4];
            payload = new byte[length - 1];
            return ReadExactly(payload, payload.Length);
        }

        private bool ReadExactly(byte[] buffer, int count)
        {
            int done = 0;
            while (done < count)
            {
                int read = _stream.Read(buffer, done, count - done);
                if (read <= 0)
                    return false;
                done += read;
                Interlocked.Exchange(ref _lastReceive, NetManager.Now);
            }
            return true;
        }

        private void UpdateLatency(long roundTrip)
        {
            lock (_sync)
            {
                if (_state != PeerState.Connected)
                    return;
                _latency = (int)(roundTrip / 2);
                // Only one latency event waits in the queue at a time; it reports the newest value.
                if (_latencyPending)
                    return;
                _latencyPending = true;
                _manager.Enqueue(new NetEvent { Kind = NetEventKind.LatencyUpdate, Peer = this });
            }
        }

        /// <summary>Called on the polling thread when the latency event is raised.</summary>
        internal int TakeLatency()
        {
            lock (_sync)
            {
                _latencyPending = false;
                return _latency;
            }
        }

        /// <summary>Called by the manager's timer: sends a ping when due and ends a connection that has been silent too long.</summary>
        internal void Tick(long now, long disconnectTimeout, long pingInterval)
        {
            lock (_sync)
            {
                if (_state != PeerState.Connected)
                    return;
            }

            if (disconnectTimeout > 0 && now - Interlocked.Read(ref _lastReceive) > disconnectTimeout)
            {
                Fail(DisconnectReason.Timeout, 0, false);
                return;
            }

            if (now - _lastPing >= pingInterval)
            {
                _lastPing = now;
                Queue(Frame.BuildTimestamp(Frame.Ping, now));
            }
        }

        /// <summary>Ends the connection because of the remote side or an error, and raises the events for it.</summary>
        private void Fail(DisconnectReason reason, int socketErrorCode, bool networkError)
        {
            lock (_sync)
            {
                if (_state == PeerState.Closed)
                    return;
                _state = PeerState.Closed;
                _sendQueue.CompleteAdding();
                if (networkError && socketErrorCode != 0)
                    _manager.Enqueue(new NetEvent { Kind = NetEventKind.Error, Peer = this, SocketErrorCode = socketErrorCode });
                DisconnectInfo info = new DisconnectInfo { Reason = reason, SocketErrorCode = socketErrorCode };
                _manager.Enqueue(new NetEvent { Kind = NetEventKind.Disconnected, Peer = this, Info = info });
            }
            _manager.RemovePeer(this);
            Abort();
        }

        /// <summary>Reports a connection that could not even be started (unknown host).</summary>
        internal void FailConnect(int socketErrorCode)
        {
            Fail(DisconnectReason.ConnectionFailed, socketErrorCode, false);
        }

        /// <summary>Ends a connection that was never announced (refused or broken handshake) without raising anything.</summary>
        private void Drop()
        {
            lock (_sync)
            {
                _state = PeerState.Closed;
                _sendQueue.CompleteAdding();
            }
            _manager.RemovePeer(this);
            Abort();
        }

        /// <summary>Local close (NetManager.Stop): no events; what is already queued is still written, then the stream ends.</summary>
        internal void CloseLocal()
        {
            lock (_sync)
            {
                if (_state == PeerState.Closed)
                    return;
                _state = PeerState.Closed;
                _sendQueue.CompleteAdding();
                if (_writer == null && _socket != null)
                    _socket.Close();
            }
        }

        /// <summary>Waits up to the given time for the writer to flush after CloseLocal, then closes the socket.</summary>
        internal void FinishClose(int millisecondsTimeout)
        {
            Thread writer;
            lock (_sync)
                writer = _writer;
            if (writer != null)
                writer.Join(Math.Max(0, millisecondsTimeout));
            Abort();
        }

        private void Abort()
        {
            Socket socket;
            lock (_sync)
                socket = _socket;
            if (socket != null)
                socket.Close();
        }

        private static int SocketErrorOf(Exception e)
        {
            while (e != null)
            {
                SocketException se = e as SocketException;
                if (se != null)
                    return (int)se.SocketErrorCode;
                e = e.InnerException;
            }
            return 0;
        }
    }
}
