/*
 * Sends one HTTP request per call and reports its outcome through four abstract callbacks that a
 * subclass implements. For plain and data requests, Request opens a JSON POST, _ReadCallback
 * writes the encrypted and compressed body once the request stream is ready, and _BeginResponse
 * then waits for the reply. File downloads go straight to _BeginResponse with no body.
 * _AsyncFinishWebRequest handles the reply on a thread-pool thread: it decodes text replies and
 * streams file downloads to disk. The request text, type and web request are kept in fields, so a
 * second Request before the first finishes replaces the state that the pending callbacks read.
 */
using System;
using System.Net;
using System.IO;
using System.Text;
using System.Threading;
using SelleRia.Common;

namespace SelleRia.Client
{
    public abstract class HttpRequest
    {
        /// <summary>
        /// Milliseconds, so the default is 30 seconds. It becomes webRequest.Timeout, which
        /// _BeginResponse also uses as the wait limit for the reply.
        /// </summary>
        public const int kDefaultTimeOut = 30 * 1000;
        /// <summary>
        /// Size of the read buffer in bytes (10 KB). Replies are copied in chunks of at most this
        /// size, and each chunk of a file download produces one OnProcess call.
        /// </summary>
        public const int kMaxBytesToRead = 10 * 1024;
        public const int kMaxDataPatchSize = 10 * 1024;

        // Member Variable
        string requestMessage;
        /// <summary>
        /// Holds the last decoded reply text; each reply overwrites it.
        /// </summary>
        string notifyMessage;

        HttpWebRequest webRequest;
        /// <summary>
        /// _AsyncFinishWebRequest reads this field again to choose how to handle the reply, so it
        /// must not change until the reply arrives.
        /// </summary>
        HttpRequestType requestType;

        protected abstract void OnProcess(int currentTotalDownSize);
        protected abstract void OnNotify(string notifyMessage);
        protected abstract void OnException(Exception ex);
        protected abstract void OnWebException(WebException webEx);

        /// <summary>
        /// For None and DataDownload, request is the JSON text sent as the body. For FileDownload,
        /// it is the full path the downloaded file is written to, and nothing is sent. Setup
        /// errors, such as a malformed url, go to OnWebException or OnException instead of to the
        /// caller.
        /// </summary>
        public void Request(string url, string request, HttpRequestType requestType = HttpRequestType.None, int timeOut = kDefaultTimeOut)
        {
            try
            {
                requestMessage = request;
                this.requestType = requestType;

                switch (requestType)
                {
                    case HttpRequestType.None:
                    case HttpRequestType.DataDownload:
                        webRequest = (HttpWebRequest)WebRequest.Create(url);
                        webRequest.Method = "POST";
                        webRequest.ContentType = "application/json; charset=utf-8";
                        webRequest.Timeout = timeOut;

                        // The body is written in _ReadCallback once the stream is available, and
                        // the web request itself travels as the async state.
                        webRequest.BeginGetRequestStream(new AsyncCallback(_ReadCallback), webRequest);
                        break;

                    case HttpRequestType.FileDownload:
                        webRequest = (HttpWebRequest)WebRequest.Create(url);
                        // No Method is set, so the request uses the default GET and goes straight
                        // to the response.
                        webRequest.Timeout = timeOut;
                        _BeginResponse();
                        break;
                }

            }
            catch (WebException webEx)
            {
                OnWebException(webEx);
            }
            catch (Exception ex)
            {
                OnException(ex);
            }
        }

        private void _BeginResponse()
        {
            var arr = webRequest.BeginGetResponse(new AsyncCallback(_AsyncFinishWebRequest), webRequest);
            // The registered wait fires once, since executeOnlyOnce is true. If the response has
            // not completed within webRequest.Timeout milliseconds, _AsyncTimeoutCallback aborts
            // the request; that makes EndGetResponse throw, and the error reaches OnWebException.
            ThreadPool.RegisterWaitForSingleObject(arr.AsyncWaitHandle, _AsyncTimeoutCallback, webRequest, webRequest.Timeout, true);

            SmurfDebug.DebugFormat("HttpRequest : Url : {0}", webRequest.RequestUri.ToString());
        }

        private void _ReadCallback(IAsyncResult result)
        {
            try
            {
                var request = result.AsyncState as HttpWebRequest;

                using (var stream = request.EndGetRequestStream(result))
                {
                    // The message is encrypted and compressed before being UTF-8 encoded into the
                    // body.
                    var enCompressMessage = Global.DefaultEncryptNCompress(requestMessage);

                    byte[] buff = Encoding.UTF8.GetBytes(enCompressMessage);
                    stream.Write(buff, 0, enCompressMessage.Length);
                    stream.Flush();
                    stream.Close();
                }

                // The response is requested only after the body is fully written and the stream is
                // closed.
                _BeginResponse();
                 
            }
            catch (WebException webEx)
            {
                OnWebException(webEx);
            }
            catch (Exception ex)
            {
                OnException(ex);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Called once by the registered wait. When it fires because the operation completed,
        /// timedOut is false and nothing is done.
        /// </summary>
        private void _AsyncTimeoutCallback(object state, bool timedOut)
        {
            if (timedOut)
            {
                var wr = state as HttpWebRequest;
                if (wr != null)
                {
                    wr.Abort();
                }
            }
        }

        private void _AsyncFinishWebRequest(IAsyncResult result)
        {
            var wr = result.AsyncState as HttpWebRequest;
            if (wr == null)
                return;
             
            try
            {
                // A null or non-HTTP response ends the call with no callback at all.
                var response = wr.EndGetResponse(result) as HttpWebResponse;
                if (response == null)
                    return;

                //일반 통신 Raw Data (Json)

                if (requestType == HttpRequestType.None)
                {
                    // Plain requests read the whole reply as one string, decode it and pass the
                    // text to OnNotify.
                    using (var reader = new StreamReader(response.GetResponseStream()))
                    {
                        notifyMessage = reader.ReadToEnd();
                        notifyMessage = Global.DefaultDecryptNDeCompress(notifyMessage);
                         
                        OnNotify(notifyMessage);
                    }
                }
                else
                { 
                    //통신인지 및 파일 다운로드인지 체크

                    using (var stream = response.GetResponseStream())
                    {
                        Stream fileStream = null;

                        switch (requestType)
                        {
                            //일반 Data 통신은 File 저장이 아닌 Stream으로 데이터만 가지고 있는다.
                            case HttpRequestType.DataDownload:
                                // Data downloads are gathered in memory and decoded as a whole
                                // after the last chunk.
                                fileStream = new MemoryStream();
                                break;

                            //File 다운이기 때문에 FileStream 사용. RequestMessage는 Full Path로 사용된다.
                            case HttpRequestType.FileDownload:
                                // FileMode.Create replaces any existing file at the path.
                                fileStream = File.Open(requestMessage, FileMode.Create, FileAccess.Write, FileShare.None);
                                break;

                        }

                        byte[] buffer = new byte[kMaxBytesToRead];
                        int totalDownSize = 0;
                        int bytesRead = 0;

                        try
                        {
                            do
                            {
                                // The loop ends on the first read that returns 0. That last pass
                                // writes nothing but still reports the unchanged total for file
                                // downloads. For instance, reads of 10240, 10240, 5120 and 0 bytes
                                // give OnProcess totals of 10240, 20480, 25600 and 25600.
                                bytesRead = stream.Read(buffer, 0, kMaxBytesToRead);

                                totalDownSize += bytesRead;

                                //버퍼 단위만큼 전송한다. 일반 요청시에는 사용되지 않는다.
                                fileStream.Write(buffer, 0, bytesRead);

                                if (requestType == HttpRequestType.FileDownload)
                                {
                                    OnProcess(totalDownSize);
                                }
                            }
                            while (bytesRead > 0);
                        }
                        catch
                        {
                            // A read that fails midway (a timeout's abort) closes the file before
                            // the error is reported.
                            fileStream.Close();
                            // The rethrown error reaches the outer catch and so goes to
                            // OnWebException or OnException.
                            throw;
                        }


                        //일반 통신은 전송받은 Data를 읽어서 보내주면 된다.
                        //FileDown일 경우는 requestMessage에 Full Path가 보완된 FinalFile이 사용된다.
                        switch (requestType)
                        {
                            case HttpRequestType.DataDownload:
                                // Rewinds so the reader starts at the first byte written and not
                                // at the end.
                                fileStream.Position = 0; 

                                using (var reader = new StreamReader(fileStream)) 
                                {
                                    notifyMessage = reader.ReadToEnd();
                                    notifyMessage = Global.DefaultDecryptNDeCompress(notifyMessage);

                                    OnNotify(notifyMessage);
                                }
                                break;

                            case HttpRequestType.FileDownload:
                                // A finished file download reports its file path in place of
                                // content, once the file is closed and so whole and free to open.
                                fileStream.Close();
                                OnNotify(requestMessage);
                                break;
                        }
                          
                        fileStream.Close();
                    }
                }
            }
            catch (WebException webEx)
            {
                OnWebException(webEx);
                  
            }
            catch (Exception ex)
            {
                OnException(ex);   
            }
             
        }
    }
}
