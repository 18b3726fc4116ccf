/*
 * Runs a client through its steps before connecting: it posts a FindServer request, then acts on
 * the reply. That reply can report an app update or a maintenance window, start a resource-file
 * download phase or a data-table download phase, or give the address to open a websocket
 * connection. ChangeStep sets the state, sends progress to the client and runs that step's action,
 * and NextStep moves to the following ProxyState value. A step that sends an HTTP request ends
 * there, and the sequence resumes in the HttpRequest callbacks (OnNotify, OnProcess and the error
 * handlers). The patchs list and curPatchPos carry the pending downloads between steps, and the
 * patch-start steps read the findServerNotify stored by FindServer, so FindServer must finish
 * first.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using SelleRia.Common;
using SelleRia.Client.BaseDatas;
using MiniJSON;

namespace SelleRia.Client
{
	/// <summary>
	/// Progress, errors and outcomes are all reported to the ISmurfWebClient given to the
	/// constructor; apart from state, the class keeps no result of its own.
	/// </summary>
	public class ProxyClient : HttpRequest
	{
		private ISmurfWebClient client;
		private SmurfProxyConnectionInfo connectionInfo;
		/// <summary>
		/// Pending downloads for the current patch phase; ResourcePatchStart creates it when
		/// needed, and DataPatchStart clears it, so both phases share one list.
		/// </summary>
		private List<VersionData> patchs;
		/// <summary>
		/// Index of the next entry to request; the resource phase raises it as soon as a download
		/// starts, so its callbacks read patchs[curPatchPos - 1].
		/// </summary>
		private int curPatchPos;
		/// <summary>
		/// Reply of the last FindServer request; the patch-start steps build their lists from its
		/// version data.
		/// </summary>
		private FindServerNotify findServerNotify;

		private ProxyState state;
		public ProxyState State 
		{
			get { return state; }
		}

		public ProxyClient(ISmurfWebClient client)
		{
			state = ProxyState.None;
			this.client = client;
		}

		/// <summary>
		/// Stores the settings and sends the FindServer request; everything after that runs from
		/// the HTTP callbacks.
		/// </summary>
		public void Start(SmurfProxyConnectionInfo info)
		{
			connectionInfo = info;
			
			ChangeStep(ProxyState.FindServer);
		}

		/// <summary>
		/// The first switch sends a progress update for the patch steps and FindServer. The second
		/// runs the step's action; steps with nothing to do call NextStep, which re-enters this
		/// method, so a run of empty steps recurses until one of them sends a request.
		/// </summary>
		private void ChangeStep(ProxyState changeState)
		{
			state = changeState;

			switch (state)
			{
				case ProxyState.ResourcePatchStart:
				case ProxyState.ResourcePatch:
				case ProxyState.ResourcePatchEnd:
				case ProxyState.DataPatchStart:
				case ProxyState.DataPatch:
				case ProxyState.DataPatchEnd:
				case ProxyState.FindServer:
					_NotifyStateInfo(null); break;
			}

			switch (state)
			{
				// Queues resource files to download. Entries that resolve outside the resource
				// folder are skipped, and a file the client already has is skipped unless the
				// server's UpdateDateTicks is newer. Example: client 500 against server 600 queues
				// the file, and 600 against 600 skips it.
				case ProxyState.ResourcePatchStart:
					if (connectionInfo.ResourceManager == null)
					{
						NextStep();
					}
					else
					{
						foreach (ResourceVersionData find in findServerNotify.ResourceVersionDatas)
						{
							if (!_IsInResourceFolder(find.ResourceType, find.Name))
							{
								SmurfDebug.DebugFormat("ResourcePatch -- skip {0}({1})", find.Name, find.ResourceType);
								continue;
							}

							if (connectionInfo.ResourceManager.VersionDatas.Exists(x => x.Name == find.Name))
							{
								VersionData clientData = connectionInfo.ResourceManager.VersionDatas.Find(x => x.Name == find.Name);
								if (clientData.UpdateDateTicks >= find.UpdateDateTicks) continue;
							}

							var patchData = new VersionData { Name = find.Name, Version = find.Version, Size = find.Size, Path = find.Path, UpdateDateTicks = find.UpdateDateTicks, ResourceType = find.ResourceType };
							if (patchs == null) 
							{ 
								patchs = new List<VersionData>();
								curPatchPos = 0;
							}
							patchs.Add(patchData);
						}
						NextStep();
					}
					break;
				case ProxyState.ResourcePatch:
					_ResourcePatch();
					break;
				case ProxyState.ResourcePatchEnd:
					NextStep(); break;
				case ProxyState.DataPatchStart:
					// Data tables are compared by Version rather than ticks; a table the client
					// lacks or holds at a lower version is queued with only its name, version and
					// size, since the request sends table names.
					if (connectionInfo.DataManager == null)
					{
						NextStep();
					}
					else
					{
						// Clearing drops any entries left from the resource phase, and curPatchPos
						// restarts at 0 for the data tables.
						if (patchs == null) patchs = new List<VersionData>();
						else patchs.Clear();
						curPatchPos = 0;
						foreach (DataPatchVersionData find in findServerNotify.DataPatchs)
						{
							if (connectionInfo.DataManager.VersionDatas.Exists(x => x.Name == find.Name))
							{
								VersionData clientData = connectionInfo.DataManager.VersionDatas.Find(x => x.Name == find.Name);
								if (clientData != null) if (clientData.Version >= find.Version) continue;

								SmurfDebug.DebugFormat("DataPatch -- {0}({1}), client {2} ", find.Name, find.Version, clientData.Version); 
							}

							var patchData = new VersionData { Name = find.Name, Version = find.Version, Size = find.Size, Path = "", UpdateDateTicks = 0, ResourceType = "" };
							
							
							patchs.Add(patchData);
						}
						
						NextStep();
					}
					break;
				case ProxyState.DataPatch:
					_DataPatch();
					break;
				case ProxyState.FindServer:
					// 서버에 접속할 수 있는 IP와 PORT, 그리고  Resource및 Data 패치 유무를 판단하여 해당 자료를 내린다.
					FindServerRequest req = new FindServerRequest();

					req.StoreType = connectionInfo.StoreType;
					req.ClientVersion = connectionInfo.ClientVersion;

					// When a manager is absent its version fields stay unset, and the matching
					// start step later moves straight on.
					if (connectionInfo.DataManager != null)
					{
						LastVersionInfo lastInfo = connectionInfo.DataManager.GetLastVersion();
						req.DataPatchVersion = lastInfo.Version;
						req.DataPatchMatchCount = lastInfo.Count;
					}

					if (connectionInfo.ResourceManager != null)
					{
						LastVersionInfo lastInfo = connectionInfo.ResourceManager.GetLastVersion();
						req.ResoucrePatchVersion = lastInfo.Version;
						req.ResoucrePatchUpdateDateTicks = lastInfo.UpdateDateTicks;
						req.ResoucrePatchUpdateDateMatchCount = lastInfo.Count;
					}

					req.UID = connectionInfo.UID;
					req.ServerGroupID = connectionInfo.ServerGroupID;

					string json = MiniJsonConvert.Serialize_FindServerRequest(req);

					// The reply is handled in OnNotify while state is still FindServer.
					Request(connectionInfo.Url + "/FindServer.aspx", json, HttpRequestType.None, connectionInfo.OpenTimeOut);

					break;
				case ProxyState.DataPatchEnd:
					// Reloads the data manager once all tables are written, before leaving the
					// data phase.
					if (connectionInfo.DataManager != null) connectionInfo.DataManager.LoadDatas();
					NextStep();
					break;
			}
		}

		/// <summary>
		/// Adds 1 to the integer value of ProxyState, so the step order is the order of that enum's
		/// values.
		/// </summary>
		private void NextStep()
		{
			state = (ProxyState)((int)state + 1);
			ChangeStep(state);
		}

		/// <summary>
		/// Rejects a name whose full path would leave the resource root, for example one with ".."
		/// segments. Appending "_" makes GetFullPath and GetDirectoryName give the folder itself
		/// even when basePath ends in a separator. The root gets exactly one trailing separator, so
		/// a sibling folder that shares a prefix does not match. Any path error counts as outside.
		/// </summary>
		private bool _IsInResourceFolder(string resourceType, string name)
		{
			if (string.IsNullOrEmpty(name)) return false;
			try
			{
				string basePath = connectionInfo.ResourceManager.Path;
				string folder = resourceType == "none" ? "" : resourceType + "/";
				string root = Path.GetDirectoryName(Path.GetFullPath(basePath + "_"));
				if (root == null) return false;
				root = root.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;

				string dir = Path.GetFullPath(basePath + folder + "_");
				string file = Path.GetFullPath(basePath + folder + name);

				return dir.StartsWith(root, StringComparison.OrdinalIgnoreCase)
					&& file.StartsWith(root, StringComparison.OrdinalIgnoreCase)
					&& file.Length > root.Length;
			}
			catch (Exception)
			{
				return false;
			}
		}

		#region Step
		/// <summary>
		/// Builds a progress report from vd or, when vd is null, from the entry at curPatchPos if
		/// there is one. During ResourcePatch the live byte count is sent; in other states the
		/// entry is reported as fully downloaded.
		/// </summary>
		private void _NotifyStateInfo(VersionData vd)
		{
			SmurfProxyStateInfo stepInfo = new SmurfProxyStateInfo();
			stepInfo.State = state;

			if (vd == null && patchs != null && patchs.Count > curPatchPos) vd = patchs[curPatchPos];
			if (vd != null)
			{
				stepInfo.PatchTableName = vd.Name;
				stepInfo.PatchTableVersion = vd.Version;
				stepInfo.PatchCurCount = curPatchPos;
				stepInfo.PatchMaxCount = patchs.Count;

				stepInfo.MaxSize = vd.Size;
				stepInfo.CurDownSize = state == ProxyState.ResourcePatch ? vd.CurDownSize : vd.Size;
			}

			client.AsyncProxyStateUpdate(stepInfo);
		}

		/// <summary>
		/// Requests, in one batch, as many queued tables from curPatchPos onward as fit the size
		/// limit. OnNotify advances curPatchPos for each table returned and calls back here; once
		/// the list is used up, the step moves on.
		/// </summary>
		private void _DataPatch()
		{
			if (patchs == null || patchs.Count == 0 || curPatchPos >= patchs.Count)
			{
				NextStep();
			}
			else
			{
				DataPatchRequest req = new DataPatchRequest();
				req.TableNames = new List<string>();

				long size = 0;

				VersionData curVersionData = patchs[curPatchPos];
				_NotifyStateInfo(curVersionData);

				for (int i = curPatchPos; i < patchs.Count; i++)
				{
					VersionData vd = patchs[i];
					if (req.TableNames.Count > 0)
					{
						// The first table of a batch is always added, even if it alone exceeds
						// kMaxDataPatchSize (10240). Each later table joins only while the running
						// total stays within it. Example: sizes 6000, 5000, 3000 give batches [6000]
						// and then [5000, 3000] (8000).
						if (size + vd.Size > kMaxDataPatchSize) break;
					}

					req.TableNames.Add(vd.Name);
					size += vd.Size;
				}

				string json = MiniJsonConvert.Serialize_DataPatchRequest(req);

				Request(connectionInfo.Url + "/DataPatch.aspx", json, HttpRequestType.DataDownload, connectionInfo.DownloadTimeOut);
			}
		}

		/// <summary>
		/// Downloads one file per call into the resource path, creating its type subfolder first; a
		/// type of "none" writes to the root folder.
		/// </summary>
		private void _ResourcePatch()
		{
			if (patchs == null || patchs.Count == 0 || curPatchPos >= patchs.Count)
				NextStep();
			else
			{
				VersionData vd = patchs[curPatchPos];

				string folder = vd.ResourceType == "none" ? "" : vd.ResourceType + "/";
				if (!Directory.Exists(connectionInfo.ResourceManager.Path + folder))
					Directory.CreateDirectory(connectionInfo.ResourceManager.Path + folder);
				
				
				Request(vd.Path, connectionInfo.ResourceManager.Path + folder + vd.Name, HttpRequestType.FileDownload, connectionInfo.DownloadTimeOut);
				_NotifyStateInfo(vd);
				// Raised right after the request starts, so OnProcess and OnNotify address this
				// file as curPatchPos - 1.
				curPatchPos++;
			}
		}
		#endregion

		#region HttpRequest
		/// <summary>
		/// Receives the running byte count of the current download and forwards it as progress for
		/// the entry started last.
		/// </summary>
		protected override void OnProcess(int currentTotalDownSize)
		{
			if (patchs == null || patchs.Count < curPatchPos - 1) return;

			VersionData vd = patchs[curPatchPos - 1];
			vd.CurDownSize = currentTotalDownSize;

			_NotifyStateInfo(vd);
		}

	
		protected override void OnNotify(string notifyMessage)
		{
			switch (state)
			{
				case ProxyState.ResourcePatch:
					// Registers the finished file with the resource manager, then starts the next
					// download.
					VersionData vdr = patchs[curPatchPos - 1];
					
					connectionInfo.ResourceManager.DataPatch(vdr);
					_ResourcePatch();
					break;
				case ProxyState.DataPatch:

					// Returned tables are matched to queued entries by position, not by name. Each
					// one is decompressed and written to the entry at curPatchPos, which moves
					// forward per table so the next batch starts after them.
					Dictionary<string, object> patchJson = (Dictionary<string, object>)MiniJSON.Json.Deserialize(notifyMessage);

					DataPatchNotify patchNotify = new DataPatchNotify();
					MiniJsonConvert.Deserialize_DataPatchNotify(ref patchNotify, patchJson);

					if (patchNotify.ErrorCode == ErrorCodeType.None)
					{
						foreach(DataPatchData data in patchNotify.Datas)
						{
							string xml = Compressor.DeCompress(data.XmlSerializeData);

							VersionData vdd = patchs[curPatchPos];

							// !서버에서 받은 데이터 베이스 버전으로 강제로 입력한다! (데이터 베이스 버전은 버전사이에 일일히 기록을 남기지 않는다)
							vdd.Version = data.Version;

							connectionInfo.DataManager.DataPatch(vdd, xml);

							curPatchPos++;
						}

						_DataPatch();
					}
					else
					{
						// On an error code the sequence stops here and no further request is sent.
						client.AsyncProxyError(patchNotify);
					}

					break;

				case ProxyState.FindServer:
					Dictionary<string, object> dict = (Dictionary<string, object>)MiniJSON.Json.Deserialize(notifyMessage);

					findServerNotify = new FindServerNotify();
					MiniJsonConvert.Deserialize_FindServerNotify(ref findServerNotify, dict);

					if (findServerNotify.ErrorCode == ErrorCodeType.None)
					{
						// Only the ResourcePatch and DataPatch results enter a patch phase;
						// AppUpdate and CheckTime only report to the client and leave the state at
						// FindServer.
						switch (findServerNotify.ResultType)
						{
							case FindServerResultType.AppUpdate:
								SmurfDebug.DebugFormat("Proxy -- Reuslt AppUpdate .. minClientVersion : {0}", findServerNotify.MinClientVersion);
								client.AsyncProxyAppUpdate(findServerNotify.MinClientVersion); break;
							case FindServerResultType.CheckTime:
								SmurfDebug.DebugFormat("Proxy -- Reuslt CheckTime .. {0} ~ {1}, {2}", findServerNotify.StartTime, findServerNotify.EndTime, findServerNotify.Content);
								client.AsyncProxyCheckTime(findServerNotify.StartTime, findServerNotify.EndTime, findServerNotify.Content);
								break;
							case FindServerResultType.ResourcePatch: ChangeStep(ProxyState.ResourcePatchStart); break;
							case FindServerResultType.DataPatch: ChangeStep(ProxyState.DataPatchStart); break;
							case FindServerResultType.Connect:
								// The returned IP and port form the websocket URL, and NextStep
								// then moves past FindServer.
								string connectURL = string.Format("ws://{0}:{1}", findServerNotify.IP, findServerNotify.Port);
								client.Open(connectURL, connectionInfo.OpenTimeOut, connectionInfo.SendTimeOut, connectionInfo.MaxSendTimeOutCount);
								NextStep();
								break;
						}
					}
					else
					{
						client.AsyncProxyError(findServerNotify);
					}

					break;
				default:
					// A reply in any other state simply advances to the next step.
					NextStep(); break;
			}
		}

		/// <summary>
		/// Timeouts are reported with their own code, apart from other web failures; neither case
		/// advances the state.
		/// </summary>
		protected override void OnWebException(WebException webEx)
		{
			BaseNotify notify = new BaseNotify();
			notify.ErrorCode = webEx.Status == WebExceptionStatus.Timeout ? ErrorCodeType.ClientWebTimeOut : ErrorCodeType.ClientWebException;
			notify.ErrorMessage = webEx.Status.ToString();

			client.AsyncProxyError(notify);
		}

		/// <summary>
		/// Any other exception is reported with its message and stack trace, and the state stays
		/// where it was.
		/// </summary>
		protected override void OnException(Exception ex)
		{
			BaseNotify notify = new BaseNotify();
			notify.ErrorCode = ErrorCodeType.ClientException;
			notify.ErrorMessage = string.Format("Message : {0}, Trace : {1}", ex.Message, ex.StackTrace);

			client.AsyncProxyError(notify);
		}
		#endregion
		
	}
}
