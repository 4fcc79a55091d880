/*
 * Keeps the state of one network connection as flags that the LiteNetLib event callbacks set and
 * polling code reads through the Can* properties. A received packet is either a seven-byte
 * handshake or a BSON NetMessage, and it is exposed through ReceiveMsg with Received set. A
 * disconnect or a network error sets Error. Received and Error have setters so a caller can clear
 * them before waiting again.
 */
using System;
using System.Diagnostics;
using LiteNetLib;
using LiteNetLib.Utils;
using MongoDB.Bson.Serialization;
using MsgPack.Serialization;
using NetDataAccess;

namespace CircuitDesignPresentor.Network {
    public class PersistentListener : INetEventListener {
        private NetMessage _rcvMsg;
        private NetPeer _peer;

        private bool _receive = false;
        private bool _error = false;
        private bool _connected = false;

        // ProtoBuf은 Version 추가, 삭제에 따른 Exception처리가 문제여서(모델 변경하기 부담) 주로 Immutable 객체들은 MsgPack으로 직렬화/역직렬화를 진행한다.
        public PersistentListener() {
            Name = "Default";
            Start = false;

            var context = new SerializationContext {SerializationMethod = SerializationMethod.Map};
        }

        public void OnPeerConnected(NetPeer peer) {
            _peer = peer;
            _connected = true;
            Debug.WriteLine(Name + " server connected...");
        }

        public void OnPeerDisconnected(NetPeer peer, DisconnectInfo disconnectInfo) {
            _error = true;
            _connected = false;
            Debug.WriteLine(Name + " server dis-connected...");

            // The static flag lets only the first disconnect show the warning, and since it is set
            // before the dialog opens, later disconnects return here.
            if (PersistentNetwork.DelayOrDisconnected) return;

            PersistentNetwork.DelayOrDisconnected = true;
            var menu = Localization.LocalizerUtil.GetMenuLocalizer();
            var text = menu.GetCaption(LocalizationPackage.MenuStrings.serverconnectionfailed);
            var title = menu.GetCaption(LocalizationPackage.MenuStrings.warning);
            DevExpress.XtraEditors.XtraMessageBox.Show(text, title, System.Windows.Forms.MessageBoxButtons.OK
                , System.Windows.Forms.MessageBoxIcon.Warning);
        }

        public void OnNetworkError(NetEndPoint endPoint, int socketErrorCode) {
            // Unlike a disconnect, this leaves _connected unchanged.
            _error = true;
            Debug.WriteLine("{0} server On network error:{1}", Name, socketErrorCode);
        }

        public void OnNetworkReceive(NetPeer peer, NetDataReader reader) {
            Debug.WriteLine(Name + " server receive packet...");

            var imagePackage = reader.GetRemainingBytes();
            // A handshake is exactly seven bytes: three 255 markers, then a four-byte Int32 read
            // from offset 3, since 3 + 4 = 7.
            if (imagePackage.Length == 7 && imagePackage[0] == 255 && imagePackage[1] == 255 && imagePackage[2] == 255)
            {
                var handshakeValue = BitConverter.ToInt32(imagePackage, 3);
                // The enum cast does not check the value, so any int passes through to Handshake
                // unchanged.
                var handshake = (Handshakes) handshakeValue;
                _rcvMsg = new NetMessage {Handshake = (int) handshake};
                _receive = true;
            }
            else
            {
                //Deserialize
                _rcvMsg = BsonSerializer.Deserialize<NetMessage>(imagePackage);
                // This line is reached only when BSON deserialization succeeds, and a throw leaves
                // Received as it was.
                _receive = true;
            }
        }

        public void OnNetworkReceiveUnconnected(NetEndPoint remoteEndPoint, NetDataReader reader, UnconnectedMessageType messageType) {
            Debug.WriteLine("{0} server OnNetworkReceiveUnconnected:{1}", Name, messageType.ToString());
        }

        public void OnNetworkLatencyUpdate(NetPeer peer, int latency) { }

        /// <summary>
        /// True while waiting: nothing has been received and no error has occurred yet.
        /// </summary>
        public bool CanPollEvent => !_receive && !_error;

        public bool CanReceiveData => !_error && _receive;

        public bool CanUseReceiveData => _receive && !_error;

        /// <summary>
        /// A new connection is tried only while there is no error and no peer is connected.
        /// </summary>
        public bool CanConnectionTry => !_error && !_connected;

        public bool Received {
            get => _receive;
            set => _receive = value;
        }

        public bool Error {
            get => _error;
            set => _error = value;
        }

        public bool Connected => _connected;

        public NetMessage ReceiveMsg => _rcvMsg;

        public NetPeer Peer {
            get => _peer;
            set => _peer = value;
        }

        #region implements

        public bool Start { get; set; }
        public string Name { get; set; }

        #endregion
    }
}
