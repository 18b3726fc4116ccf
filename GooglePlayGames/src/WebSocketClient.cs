using System;
using System.Collections.Generic;
using AlphaCommon;
using SelleRia.Client;
using SelleRia.Common;
using UnityEngine;

namespace TcgClient
{
    /// <summary>
    /// The game's connection: the transport with the AlphaServer handlers as Proxy and Stub. The
    /// transport reports from its own threads, so each report is queued and runs in Update on the
    /// game thread.
    /// </summary>
    public class WebSocketClient : SmurfWebClient, ISmurfWebClient
    {
        LockObjects<Action> m_reports = new LockObjects<Action>();
        Queue<Action> m_runReports = new Queue<Action>();

        public WebSocketClient()
            : base(new AlphaServer_RequestHandler(), new AlphaServer_NotifyHandler())
        {
        }

        public new AlphaServer_RequestHandler Proxy
        {
            get { return (AlphaServer_RequestHandler)base.Proxy; }
        }

        public new void Update()
        {
            m_reports.Pops(m_runReports);
            while (m_runReports.Count > 0)
            {
                m_runReports.Dequeue().SafeInvoke();
            }

            base.Update();
        }

        public void Executor(IExecutor executor)
        {
            executor.Execute();
        }

        public void AsyncSendProtocolBegin(string command)
        {
            m_reports.Add(() => Debug.Log("Send begin : " + command));
        }

        public void AsyncSendProtocolEnd(SendProtocolEndData data)
        {
            m_reports.Add(() => Debug.Log("Send end : " + data.command + " " + (data.endTime - data.startTime).TotalMilliseconds + " ms"));
        }

        public void AsyncException(Exception ex)
        {
            m_reports.Add(() => Debug.LogError("WebSocketClient : " + ex.Message));
        }

        /// <summary>
        /// Patch progress goes to the title's loading bar: tables done over tables to patch.
        /// </summary>
        public void AsyncProxyStateUpdate(SmurfProxyStateInfo info)
        {
            float value = info.PatchMaxCount > 0 ? (float)info.PatchCurCount / info.PatchMaxCount : 0f;
            string state = string.IsNullOrEmpty(info.PatchTableName) ? info.State.ToString() : info.State + " " + info.PatchTableName;
            m_reports.Add(() => MonoSingleton<Title>.Instance.DataPatch(value, state));
        }

        public void AsyncProxyError(BaseNotify notify)
        {
            m_reports.Add(() => MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(string.Format("{0} ({1})", notify.ErrorMessage, notify.ErrorCode)));
        }

        public void AsyncProxyAppUpdate(string minClientVersion)
        {
            m_reports.Add(() => MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("version", minClientVersion)));
        }

        public void AsyncProxyCheckTime(DateTime startTime, DateTime endTime, string content)
        {
            m_reports.Add(() => MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(string.Format("{0} ~ {1}\n{2}", startTime, endTime, content)));
        }

        /// <summary>
        /// Logs the server time that the measured offset of the server clock gives.
        /// </summary>
        public void AsyncServerDateTimeSync(bool isFirst, P2PMode.SyncData syncData)
        {
            m_reports.Add(() => Debug.Log("Server time sync : " + DateTime.Now.AddTicks(syncData.AvgInterval)));
        }
    }
}
