/*
 * Wraps a WebSocket4Net JSON socket so that outgoing Packets are serialized, optionally compressed
 * or encrypted, and sent as JSON text. Incoming text is parsed back into Packets and run in
 * sequence order. Packets with seed 0 run at once. Any other packet must carry the seed after the
 * event manager's RecvPacketCount; early arrivals wait, sorted, in recvPackets until the gap is
 * filled. Running a sequenced packet goes through the event manager's RecvCheck and then the base
 * class's command dispatch.
 */
using System;
using System.Collections.Generic; 

using WebSocket4Net;
using SelleRia.Common;

namespace SelleRia.Client
{
    public class JsonWebSocket : WebSocket4Net.JsonWebSocket
    { 
        object lockRecvPackets = new object();
        IPacketEventManager packetEventManager = null;
        EventHandler<MessageReceivedEventArgs> recvEventHandler;
        
        public BaseRequestHandler Proxy { get; set; }
        public BaseNotifyHandler Stub { get; set; }


        /// <summary>
        /// Packets that arrived ahead of their turn; guarded by lockRecvPackets.
        /// </summary>
        List<Packet> recvPackets = new List<Packet>();
        /// <summary>
        /// Seeds run during one drain. They are removed from recvPackets only after the loop,
        /// because removing from a list while iterating it with foreach throws.
        /// </summary>
        List<int> removeSeeds = new List<int>();

        public JsonWebSocket(string uri, IPacketEventManager _eventManager)
            : base(uri)
        {
            packetEventManager = _eventManager; 
             
            recvPackets = new List<Packet>();                
        }

        protected override void OnSubscribeEvents()
        {
            //Event  연결
            recvEventHandler = new EventHandler<MessageReceivedEventArgs>(_WebSocket_MessageReceived);
            m_WebSocket.MessageReceived += recvEventHandler; 
        }

        public void SocketRelease()
        {
            // Unhooking the handler before Close keeps messages that arrive during shutdown from
            // reaching _WebSocket_MessageReceived.
            m_WebSocket.MessageReceived -= recvEventHandler;
            base.Close();
        }
        
        public void Send(Packet pk, bool isCompress,  bool isEncrypt)
        { 
            Dictionary<string, object> dic = new Dictionary<string, object>();
            pk.Serialize(EncryptKey, isCompress, isEncrypt);

            MiniJsonConvert.Serialize_Packet(pk, ref dic);
            string json = MiniJSON.Json.Serialize(dic);

            // When the socket is not open, the packet is serialized but not sent, and the caller
            // is not told.
            if (m_WebSocket.State == WebSocketState.Open)
            {
                m_WebSocket.Send(json);
            }
        }

        void _WebSocket_MessageReceived(object sender, MessageReceivedEventArgs e)
        {
            if (string.IsNullOrEmpty(e.Message))
                return;
      
            try
            {
                //Packet 객체로 변환한다. 
                var pk = new Packet();
                var dic = (Dictionary<string, Object>)MiniJSON.Json.Deserialize(e.Message); //파싱
                MiniJsonConvert.Deserialize_Packet(ref pk, dic);

                pk.Deserialize(EncryptKey);
                    
                SmurfDebug.DebugFormat("Recv -- {0}", pk.BodyString);

                //보안 커맨드
                //당장 처리 해야한다.
                if (pk.Seed == 0)
                {
                    // Seed 0 packets skip RecvCheck and the order check entirely.
                    base.Excute(pk.Body.Name, pk.Body.Content);
                    return;
                }
                  
                //Out of Order
                int expectedSeed = packetEventManager.RecvPacketCount + 1;
                if (pk.Seed ==  expectedSeed)
                {
                    Excute(pk);
                }

                if (pk.Seed < expectedSeed)
                {
                    SmurfDebug.DebugFormat("Error Recv Check Failed..-- {0}", pk.Seed);
                    return;
                }

                lock (lockRecvPackets)
                {
                    // A packet that has just run is not stored, but the drain still runs to
                    // release any stored packets it unblocked.
                    if (pk.Seed != expectedSeed)
                        recvPackets.Add(pk);
                    recvPackets.Sort(); //sort    

                    // expectedSeed is reread for every item, so the drain moves on only while
                    // running a packet advances RecvPacketCount. The first gap stops it.
                    foreach (Packet item in recvPackets)
                    {
                        expectedSeed = packetEventManager.RecvPacketCount + 1;
                        if (item.Seed ==  expectedSeed)
                        {
                            Excute(item);

                            removeSeeds.Add(item.Seed);
                        }
                        else
                        {
                            break;
                        }
                    }

                    //recv가 처리된 경우 체크
                    if (removeSeeds.Count > 0)
                    {
                        foreach (int seed in removeSeeds)
                        {
                            foreach (Packet item in recvPackets)
                            {
                                if (item.Seed == seed)
                                {
                                    recvPackets.Remove(item); 
                                    break;
                                }
                            }
                        } 
                        removeSeeds.Clear();
                    }
               }
            }
            catch(Exception ex)
            {
                SmurfDebug.Throw(ex);
            }
        }

        void Excute(Packet pk)
        {
            if (packetEventManager.RecvCheck(pk) == false)
            {
                SmurfDebug.ErrorFormat("Error Recv Check Failed..-- {0}", pk.Seed);
            }

            base.Excute(pk.Body.Name, pk.Body.Content);
        }

        public string EncryptKey { get; set; }

        protected override object DeserializeObject(string json, Type type)
        {
            try
            {
                // If SmurfDebug.Throw returns instead of throwing, the caller gets null.
                return Stub.DeserializeObject(json, type);
            }
            catch(Exception ex)
            {
                SmurfDebug.Throw(ex);
            }
            return null;
        }
    }
}
