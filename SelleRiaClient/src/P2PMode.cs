/*
 * Estimates the offset between the server clock and the local clock by timing request and reply
 * pairs, then hands the averaged offset to the client. Enable resets all state and sends the first
 * PrivateSyncSamplingRequest. Each matching SamplingNotify records one sample and asks for the
 * next until initCount samples exist. After that it reports a SyncData and starts or slows a timer
 * that calls SamplingRequest again. Only one sample is outstanding at a time, held in
 * sendSampleData, and Disable stops both paths and the timer.
 */
using System;
using System.Collections.Generic;

using SelleRia.Common;
using System.Threading;

namespace SelleRia.Client
{
    public class P2PMode
    {
        private Timer p2pTimer = null;

        private int initCount = 0;
        private int samplingCycleBySec = 0;
        private volatile SampleData sendSampleData = null;
        private int indexSeed = 1;
        /// <summary>
        /// Holds at most initCount * 2 + 1 samples, and the oldest is dropped first.
        /// </summary>
        private Queue<SampleData> Samples = new Queue<SampleData>();

        PacketEventManager packetManager = null;
        ISmurfWebClient client = null;

        private bool isFirstSync = true;
                
        private volatile bool isEnabled = false;

        public P2PMode(PacketEventManager packetManager, ISmurfWebClient client)
        {
            p2pTimer = null;

            this.packetManager = packetManager;
            this.client = client;
        }

        public void Close()
        {
            Disable();
        }

        public void Enable(int InitCount, int SamplingCycleBySec)
        {
            SmurfDebug.DebugFormat("## P2P Mode ## Enabled ## InitCount : {0}, SamplingCycleBySec : {1}", InitCount, SamplingCycleBySec);

            isEnabled = true;
            
            this.initCount = InitCount;
            this.samplingCycleBySec = SamplingCycleBySec;

            indexSeed = 1;
            sendSampleData = null;
            Samples = new Queue<SampleData>();
            isFirstSync = true;
            SamplingRequest();
        }


        public void SamplingRequest()
        {
            if (isEnabled == false) return;

            if (sendSampleData != null)
            {
                // An unanswered sample blocks new requests for 10 seconds. After that it is
                // replaced, and a late reply carrying the old index no longer matches.
                if ((DateTime.Now - sendSampleData.ClientDate).TotalSeconds < 10.0f) return;
            }

            sendSampleData = new SampleData();
            sendSampleData.IsRecord = false;
            sendSampleData.ClientDate = DateTime.Now;
            sendSampleData.Index = indexSeed++;
            sendSampleData.ServerDate = DateTime.Now;
            sendSampleData.Interval = 0;
            sendSampleData.NetworkDelayTicks = 0;
             
            var samplingRequest = new PrivateSyncSamplingRequest();
            samplingRequest.Index = sendSampleData.Index;

            packetManager.PrivateSend("PrivateSyncSamplingRequest", samplingRequest);
        }

        public void SamplingNotify(int index, DateTime serverDate)
        {
            if (isEnabled == false) return;

            if(sendSampleData != null &&
                sendSampleData.Index == index)
            {
                // Half the round trip is taken as the one-way delay. The offset is the server time
                // minus the local send time plus that delay. Example: a request sent at
                // 10:00:00.000 and answered at 10:00:00.200 with server time 10:00:05.100 gives a
                // 100 ms delay and an Interval of 5.000 seconds.
                var deffTime = DateTime.Now - sendSampleData.ClientDate;
                sendSampleData.NetworkDelayTicks = deffTime.Ticks > 0 ? deffTime.Ticks / 2 : 0;
                // Interval is still 0 for a new sample, so ServerDate is the server's time
                // unchanged.
                sendSampleData.ServerDate = serverDate.AddTicks(sendSampleData.Interval);

                var interval = sendSampleData.ServerDate - (sendSampleData.ClientDate.AddTicks(sendSampleData.NetworkDelayTicks));
                sendSampleData.Interval = interval.Ticks;


                if(Samples.Count > initCount * 2)
                {
                    Samples.Dequeue();
                }

                Samples.Enqueue(sendSampleData);
                sendSampleData = null;

                if(Samples.Count < initCount)
                {
                    SamplingRequest();
                }
                else
                {

                    long diffSum = 0;
                    long firstInterval = -1;
                    int count = 0;

                    foreach(var item in Samples)
                    { 
                        if(firstInterval == -1)
                        {
                            firstInterval = item.Interval;
                            continue;
                        }

                        diffSum += (item.Interval - firstInterval);
                        count++;
                    }

                    var syncData = new SyncData();
                    // firstInterval plus the mean difference equals the mean of every sample after
                    // the first, truncated to whole ticks; the first sample serves only as the
                    // reference. Example: 100, 110 and 130 give diffs 10 and 30, so the result is
                    // 100 + 40 / 2 = 120. The diffSum test also avoids dividing by zero when only
                    // one sample is queued.
                    syncData.AvgInterval = firstInterval +  (diffSum == 0 ? 0 : (diffSum / count));
                    syncData.IsSync = true;

                    client.AsyncServerDateTimeSync(isFirstSync, syncData);
                    isFirstSync = false; 

                    if (isEnabled)
                    {
                        if (p2pTimer == null)
                        {
                            p2pTimer = new Timer(new TimerCallback(P2PTimerElapsed), this, new TimeSpan(0, 0, samplingCycleBySec), new TimeSpan(0, 0, samplingCycleBySec));
                        }
                        else
                        {
                            // Each sync after the timer exists lengthens the cycle by half the
                            // reply's index, in whole seconds. For example, a 30-second cycle and
                            // index 12 give 36 seconds.
                            samplingCycleBySec += (index / 2);
                            p2pTimer.Change(new TimeSpan(0, 0, samplingCycleBySec), new TimeSpan(0, 0, samplingCycleBySec)); 
                        }
                       
                    }
                }

            }

        }
        public void Disable()
        {
            SmurfDebug.DebugFormat("## P2P Mode ## Disable");
            isEnabled = false;
            if (this.p2pTimer != null)
            {
                this.p2pTimer.Dispose();
                this.p2pTimer = null;
            }
        }

        private void P2PTimerElapsed(object o)
        {
            P2PMode p2pMode = o as P2PMode;
            if (p2pMode == null)
                return;

            p2pMode.SamplingRequest();
        }

        private class SampleData
        {
            public bool IsRecord;
            public int Index;
            public DateTime ClientDate;
            public DateTime ServerDate;

            //네트워크 딜레이 값
            public long NetworkDelayTicks;
            /// <summary>
            /// Server time minus the estimated local time at which the request reached the server,
            /// in ticks.
            /// </summary>
            public long Interval;
        }
        public class SyncData
        {
            public long AvgInterval;
            public bool IsSync;
        }
    }
}
