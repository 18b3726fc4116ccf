/*
 * Sends queued request packets one at a time and tracks the reply that completes each one. Send
 * serializes content into packetManager. Update must be called repeatedly: it runs the executors
 * queued by AddExecutor, checks the send timeout and, when waiting on a certified socket, sends
 * the packet at the head of the queue. That packet stays queued until an executor for the same
 * command passes through RecvPacket, which pops it and returns to Wait, so ReConnection can resend
 * it. Private sends bypass the queue.
 */
using System;
using System.Collections.Generic;

using SelleRia.Common;

namespace SelleRia.Client
{
    public class PacketEventManager : IPacketEventManager
    {
        ISmurfWebClient client;
        BaseRequestHandler proxy;
          
        /// <summary>
        /// Milliseconds per timeout step. nextSendTimeOut is the next elapsed time at which Update
        /// reports a timeout.
        /// </summary>
        volatile int sendTimeOut = 30000;
        volatile int nextSendTimeOut = 0;
        /// <summary>
        /// True between a begin event and its end event, so each begin is paired with at most one
        /// end.
        /// </summary>
        volatile bool isBeginEvent = false;

        volatile SendState sendState = SendState.Wait;
        string sendCommand = "";
        DateTime sendTime = DateTime.Now;

        PacketManager<PacketQueue> packetManager = new PacketManager<PacketQueue>(); 
        LockObjects<IExecutor> recvEvents = new LockObjects<IExecutor>();
        Queue<IExecutor> out_executors = new Queue<IExecutor>();

        SocketManager socketManager = null;

        readonly object sendStateLock = new object();

        public string SendCommand
        {
            get { return sendCommand; }
        }

        public DateTime SendTime
        {
            get { return sendTime; }
        }
         
        public PacketEventManager(ISmurfWebClient client, BaseRequestHandler requestHandler)
        {
            this.client = client;
            this.proxy = requestHandler;
        }

        internal void Init(SocketManager socketManager)
        {
            this.socketManager = socketManager; 
        }

        internal void SetSendTimeOut(int timeOut)
        {
            sendTimeOut = timeOut;
        }
             
        internal void Close()
        {
            if(sendCommand.Length > 0)
            {
                _End(sendCommand);
                sendState = SendState.Wait;
            }
        }

        //패킷을 전송하는 루틴
        internal void Send(string name, object content)
        {  
            string data = proxy.SerializeObject(content);

            packetManager.Enqueue(name, data);

            // The begin event is raised here for the head packet, but the packet itself goes out
            // on a later Update.
            if(sendState == SendState.Wait)
            {
                Packet pkOut = null;
                if (packetManager.TryPeek(out pkOut))
                {
                    _Begin(pkOut.Body.Name);
                }
            }
        }

        void _Begin(string command)
        {
            // Repeated calls while an event is open do nothing, which keeps sendCommand and
            // sendTime on the first command.
            if (isBeginEvent == false)
            {
                isBeginEvent = true;

                sendCommand = command;
                sendTime = DateTime.Now;
                nextSendTimeOut = sendTimeOut;


                client.AsyncSendProtocolBegin(command);
            }
        }

        void _End(string command)
        {
            // Only the command that opened the event can close it; any other name is ignored.
            if(isBeginEvent == true && sendCommand == command)
            {
                isBeginEvent = false;
                var endData = new SendProtocolEndData();
                endData.command = command;
                endData.startTime = sendTime;
                endData.endTime = DateTime.Now;
                 
                client.AsyncSendProtocolEnd(endData);

                sendCommand = "";
            }
        }

  
  
        public void PrivateSend(string name, object content)
        {
            string data = proxy.SerializeObject(content);

            var pk = new Packet(name, data, 0);
             
            // Does not wait for the queued request. It is sent even while another packet is
            // Sending, and sendState then stays Sending.
            _AsyncWebSocketSend(pk, true);
        }


        internal void ReConnection()
        {
            if(sendState == SendState.Sending)
            {

                Packet pk = null;
                if (packetManager.TryPeek(out pk) == true)
                {
                    SmurfDebug.DebugFormat("ReSend -- Name : {0}", pk.Body.Name);
                    socketManager.Send(pk, Global.IsPacketCompress, Global.IsPacketEncrypt);
                }
            }
        }
          
        void _AsyncWebSocketSend(Packet pk, bool isPrivate)
        {
            SmurfDebug.DebugFormat("Send -- Name : {0} -- Private : {1} -- SendState : {2}", pk.Body.Name, isPrivate, this.sendState);
                      
            // The lock keeps two callers from both seeing Wait and both sending. A second
            // non-private send while a packet is in flight is logged and dropped.
            lock (sendStateLock)
            {
                if(isPrivate == true)
                {
                    //Private 통신은 커맨드에 상관없이 보낸다.

                    if(sendState == SendState.Wait)
                    {
                        this.sendState = SendState.PrivateSending;
                    }
                }
                else
                {

                    if (sendState == SendState.Wait)
                    {
                        this.sendState = SendState.Sending;
                        _Begin(pk.Body.Name);
                    }
                    else
                    {
                        //이런 경우는 안됨
                        SmurfDebug.ErrorFormat("Error : _AsyncWebSocketSend .. 이미 전송중인데 호출되었다.");
                        return;
                    }
                }
            }

            socketManager.Send(pk, Global.IsPacketCompress, Global.IsPacketEncrypt);
        }

        internal bool Update()
        {
            //이벤트 리스트에 등록된 이벤트를 써야한다.
            _UpdateRecvCheck();

            //Time Out 체크
            if (isBeginEvent)
            {
                // Example with sendTimeOut 30000: Update returns true once past 30 s, again past
                // 60 s, and so on, until the reply ends the event. A call that reports a timeout
                // skips the socket and send steps below.
                if ((DateTime.Now - sendTime).TotalMilliseconds > nextSendTimeOut)
                {
                    nextSendTimeOut += sendTimeOut;
                    return true;
                }
            }

            if (socketManager == null || socketManager.SocketUpdateCheck() == false)
                return false;

            //전송중일 때
            //아직 받은 패킷이 없는 상황이다.
            //하지만 이벤트 리스트를 매번 체크해주어서 리스트에 등록된 이벤들을 처리해야 한다. 

            switch (sendState)
            {
                // PrivateSending lasts for one Update. The next call returns to Wait without
                // sending, and the call after that may send the queued head.
                case SendState.PrivateSending:
                    sendState = SendState.Wait;
                    break;
                case SendState.Wait: 
                    if(socketManager.CurState == ClientStates.State.Certified)
                    {
                        Packet pk = null;
                        if (packetManager.TryPeek(out pk))
                        {
                            _AsyncWebSocketSend(pk, false);
                        }    
                    }

                    break;
            }

            return false;
        }
        
        public void AddExecutor<T>(string command, Action<T> executor, T param)
        {
            try
            {

                var executorData = new Executor<T>(command, executor, param);
                recvEvents.Add(executorData);
            }
            catch (Exception ex)
            {
                client.AsyncException(ex);
            }
        }


        void _UpdateRecvCheck()
        {
            // Executors are added by the receive side and taken here in a batch, so they run on
            // whichever thread calls Update.
            recvEvents.Pops(out_executors);
 
            foreach (var exe in out_executors)
            {          
                //common
                RecvPacket(exe.Command);

                client.Executor(exe);
            }
            out_executors.Clear();
        }

        internal void RecvPacket(string command, bool isNotifyEvent = true)
        {
            SmurfDebug.DebugFormat("Recv -- Command : {0}, isNotifyEvent : {1} -- SendState : {2}, SendCommand : {3}", command, isNotifyEvent ,sendState, sendCommand);

            // A matching command while Sending is treated as the reply to the in-flight request.
            // Other commands leave the queue and state alone, and isNotifyEvent is only logged.
            if (sendState == SendState.Sending && sendCommand == command)
            {
                packetManager.Pop();
                _End(command);
                sendState = SendState.Wait;
            }
        }
        
        public int RecvPacketCount
        {
            get { return packetManager.RecvPacketCount; }
        }

        public bool RecvCheck(Packet pk)
        {
            int Index = packetManager.RecvCheckSeedIndex(pk.Seed);
            // A result of -1 from RecvCheckSeedIndex rejects the packet; JsonWebSocket's Excute
            // logs that and still runs the packet.
            if (Index == -1)
                return false;

            // Every accepted index that is a multiple of ten, zero included, is acknowledged to
            // the server with a PrivateRecvPacketSeed.
            if(Index % 10 == 0)
            {
                PrivateRecvPacketSeed prs = new PrivateRecvPacketSeed();
                prs.recvIndex = Index;
                PrivateSend("PrivateRecvPacketSeed", prs);
            }

            return true;
        }
    }
}
