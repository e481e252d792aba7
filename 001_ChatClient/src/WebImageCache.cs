/*
 * Disk cache for files fetched by URL. Each URL maps to a file in the cache folder named by
 * CalculateMD5Hash plus an optional extension, and a lookup returns that path at once when the
 * file exists. Otherwise a WebImageRequest is posted to an ActionBlock that runs at most two
 * downloads at a time. The worker writes into name.tmp and moves it onto the final name only after
 * a full download, so a partial file never sits under the cache name. Temp-file handling and final
 * moves run under lock(this), shared with SaveImage and MoveToCache.
 */
namespace Bellanex.ChatClient
{
    using System;
    using System.IO;
    using System.Net.Http;
    using System.Security.Cryptography;
    using System.Text;
    using System.Threading.Tasks;
    using System.Threading.Tasks.Dataflow;

    /// <summary>
    /// One queued download: the URL, success and error callbacks that get Tag back as their second
    /// argument, a progress callback fed (bytes written, Content-Length or -1), and the extension
    /// added to the cache name.
    /// </summary>
    public class WebImageRequest
    {
        public string Url;
        public Action<string, object> CallBack;
        public Action<Exception, object> ErrorCallBack;
        public Action<long, long> ProgressCallBack;
        public object Tag;
        public string Ext;
    }

    public class WebImageCache: IDisposable
    {
        /// <summary>
        /// 缓存目录
        /// </summary>
        private string _CacheFolder;
        /// <summary>
        /// http队列，并发数2
        /// </summary>
        private ActionBlock<WebImageRequest> ActionQueue;

        /// <summary>
        /// Public and set to null by Dispose; the download methods all go through it.
        /// </summary>
        public HttpClient _client;

        public WebImageCache(string CacheFolder)
        {
            _CacheFolder = CacheFolder;
            //2并发
            ActionQueue = new ActionBlock<WebImageRequest>(new Func<WebImageRequest, Task>(_ProcessReq), new ExecutionDataflowBlockOptions { MaxDegreeOfParallelism = 2 });
            // HttpClient.Timeout limits each request attempt to 15 seconds.
            _client = new HttpClient() { Timeout = new TimeSpan(0, 0, 15) };
        }

        /// <summary>
        /// 获取临时文件FileStream
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        private FileStream GetTempFile(string filename)
        {
            // Returns a new name.tmp stream, or null when a leftover temp file exists and cannot
            // be deleted. The check, delete and CreateNew run under the lock so two threads cannot
            // both create it; CreateNew still throws if the file exists.
            string tmpfilename = filename + ".tmp";
            bool ret = false;
            FileStream fileStream = null;
            lock (this)
            {
                if (File.Exists(tmpfilename))
                {
                    try
                    {
                        File.Delete(tmpfilename);
                    }
                    catch (Exception)
                    {
                        //设置为正在使用
                        ret = true;
                    }
                }
                if (!ret)
                {
                    fileStream = File.Open(tmpfilename, FileMode.CreateNew);
                }
            }

            return fileStream;
        }
        /// <summary>
        /// 关闭一个临时文件
        /// 关闭临时文件流，并重命名为可用文件
        /// </summary>
        /// <param name="fileStream"></param>
        /// <param name="filename"></param>
        private void CloseTempFile(FileStream fileStream, string filename)
        {
            // The stream is closed before the move because File.Move needs the file released;
            // File.Move throws if filename already exists, for example when another thread
            // finished the same URL first.
            string tmpfilename = filename + ".tmp";
            lock (this)
            {
                fileStream.Close();
                fileStream.Dispose();
                File.Move(tmpfilename, filename);
            }
        }
        /// <summary>
        /// 直接保存图片
        /// 已有则不保存
        /// </summary>
        /// <param name="url"></param>
        /// <param name="data"></param>
        public void SaveImage(string url, byte[] data)
        {
            // The name has no extension added, so it matches GetImage or GetImageAsync lookups
            // only when their ext is empty.
            string filename = Path.Combine(this._CacheFolder, CalculateMD5Hash(url));
            if(File.Exists(filename))
            {
                return;
            }
            // A null stream means the temp file for this URL is busy, and the data is dropped
            // without error.
            var fileStream = GetTempFile(filename);
            if(fileStream != null)
            {
                fileStream.Write(data, 0, data.Length);
                CloseTempFile(fileStream, filename);
            }
        }

        public void MoveToCache(string url, string file, bool force = true)
        {
            // With force an existing cache file is deleted and replaced; without it the call
            // returns and leaves the source file where it is.
            var filename = Path.Combine(this._CacheFolder, CalculateMD5Hash(url));
            lock (this)
            {
                if (File.Exists(filename))
                {
                    if (force)
                    {
                        File.Delete(filename);
                    }
                    else
                    {
                        return;
                    }
                }
                File.Move(file, filename);
            }
            
        }
        /// <summary>
        /// 获取图片
        /// </summary>
        /// <param name="url"></param>
        /// <param name="finishcb"></param>
        /// <param name="arg"></param>
        /// <param name="errorcb"></param>
        /// <returns></returns>
        public string GetImage(string url, Action<string, object> finishcb, object arg, Action<Exception, object> errorcb = null, Action<long, long> ProgressAction = null, string ext = "")
        {
            // A hit returns the path at once and no callback runs. A miss returns null, and only
            // when finishcb is given is a request queued; finishcb later runs on a worker with the
            // path and arg.
            string filename = Path.Combine(this._CacheFolder, CalculateMD5Hash(url)) + ext;
            if (File.Exists(filename))
            {
                return filename;
            }
            else
            {
                if (finishcb != null)
                {
                    var req = new WebImageRequest() { CallBack = finishcb, ErrorCallBack = errorcb, ProgressCallBack = ProgressAction, Url = url, Tag = arg, Ext = ext };
                    //投入队列，等待线程处理
                    ActionQueue.Post(req);
                }
                return null;
            }
        }

        public async Task<string> GetImageAsync(string url, Action<long, long> ProgressAction = null, string ext = "")
        {
            string filename = Path.Combine(this._CacheFolder, CalculateMD5Hash(url)) + ext;
            if (File.Exists(filename))
            {
                return filename;
            }

            // The TaskCompletionSource travels as the request Tag, and the two callbacks below
            // complete it with the path or the exception.
            var cmpl = new TaskCompletionSource<string>();
            var req = new WebImageRequest() { CallBack = GetImageAsyncFinishCallBack, ErrorCallBack = GetImageAsyncErrorCallBack, 
                ProgressCallBack = ProgressAction, Url = url, Tag = cmpl, Ext = ext };
            //投入队列，等待线程处理
            ActionQueue.Post(req);

            return await cmpl.Task;
        }

        private void GetImageAsyncFinishCallBack(string res, object arg2)
        {
            var TaskSrc = (TaskCompletionSource<string>)arg2;
            // This TaskCompletionSource runs continuations inline by default, so completing it on
            // the thread pool keeps the awaiting caller's code off the queue worker.
            Task.Run(() =>{
                TaskSrc?.SetResult(res);
            });
        }

        private void GetImageAsyncErrorCallBack(Exception obj, object arg2)
        {
            var TaskSrc = (TaskCompletionSource<string>)arg2;
            Task.Run(() => {
                // Same hand-off as the success path, so an awaiting caller sees the download or
                // move exception rethrown.
                TaskSrc?.SetException(obj);
            });
        }

        /// <summary>
        /// 由URL计算得到的MD5值（不是充血）
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private string CalculateMD5Hash(string input)
        {
            // step 1, calculate MD5 hash from input
            MD5 md5 = System.Security.Cryptography.MD5.Create();
            // The name starts with the MD5 digest of the UTF-8 URL as 32 uppercase hex digits.
            byte[] inputBytes = Encoding.UTF8.GetBytes(input);
            byte[] hash = md5.ComputeHash(inputBytes);

            // step 2, convert byte array to hex string
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < hash.Length; i++)
            {
                sb.Append(hash[i].ToString("X2"));
            }
            // It then adds the hex of two characters starting third from the end: a URL ending
            // ".png" adds "pn" as 706E. The input needs at least 3 characters or Substring throws.
            inputBytes = Encoding.UTF8.GetBytes(input.Substring(input.Length - 3, 2));
            for (int i = 0; i < inputBytes.Length; i++)
            {
                sb.Append(inputBytes[i].ToString("X2"));
            }
            return sb.ToString();
        }

        public void Dispose()
        {
            // Only the HttpClient is released; requests still queued will then fail when they
            // reach _client.
            _client?.Dispose();
            _client = null;
        }

        /// <summary>
        /// Queue worker for one request. It re-checks the cache, takes the temp file under the
        /// lock, downloads in up to three attempts, then moves the file into place in up to three
        /// attempts, reporting through the callbacks. Every callback call is wrapped, so a throwing
        /// callback cannot fault the ActionBlock and stop the queue.
        /// </summary>
        async Task _ProcessReq(WebImageRequest req)
        {
            try
            {
                //有没有现成
                var filename = Path.Combine(this._CacheFolder, CalculateMD5Hash(req.Url)) + req.Ext;
                // The file may have been written after this request was queued, for example by an
                // earlier request for the same URL; then the path is reported straight away.
                if (File.Exists(filename))
                {
                    try
                    {
                        req.CallBack?.Invoke(filename, req.Tag);
                    }
                    catch { }
                    return;
                }
                var tmpfilename = filename + ".tmp";
                bool ret = false;
                FileStream fileStream = null;
                //lock不能和await配合使用
                lock (this)
                {
                    //管他的就是他
                    if(File.Exists(tmpfilename))
                    {
                        try
                        {
                            // A leftover temp file is renamed to a unique name and then deleted to
                            // free the temp name; if either step throws, ret marks it as busy.
                            string tmp2 = filename + Guid.NewGuid().ToString("N");
                            File.Move(tmpfilename, tmp2);
                            File.Delete(tmp2);
                        }
                        catch(Exception)
                        {
                            ret = true;
                        }
                    }
                    if (!ret)
                    {
                        // FileShare.None gives this worker sole access to the temp file while it
                        // writes.
                        fileStream = File.Open(tmpfilename, FileMode.CreateNew, FileAccess.Write, FileShare.None);
                    }
                }
                //框文件被占用
                if (ret)
                {
                    // Busy temp file: wait one second and post the same request again, so it
                    // retries behind the queued work; the wait holds one of the two worker slots.
                    await Task.Delay(1000);
                    ActionQueue.Post(req);
                    return;
                }
                //下载（超时15s）
                Exception ex = null;
                // Up to three download attempts; on a failure the stream is rewound to position 0
                // so the next attempt writes from the start.
                for (int i = 0; i < 3; i++)
                {
                    try
                    {
                        //读aio
                        using (var resp = await _client.GetAsync(req.Url, HttpCompletionOption.ResponseHeadersRead))
                        using (var strm = await resp.EnsureSuccessStatusCode().Content.ReadAsStreamAsync())
                        {
                            byte[] buf = new byte[1024];
                            // Reads 1024-byte chunks until ReadAsync returns 0, and after each
                            // write reports (bytes written so far, Content-Length or -1 when the
                            // server sends none).
                            while (strm.CanRead)
                            {
                                int rret = await strm.ReadAsync(buf, 0, 1024);
                                if (rret == 0)
                                {
                                    break;
                                }
                                //写
                                await fileStream.WriteAsync(buf, 0, rret);

                                try
                                {
                                    req.ProgressCallBack?.Invoke(fileStream.Position, resp.Content.Headers.ContentLength ?? -1);
                                }
                                catch(Exception)
                                {

                                }

                            }
                        }
                        // Clearing ex after a full read means only a failure on the last attempt
                        // is reported.
                        ex = null;
                        break;
                    }
                    catch (Exception eex)
                    {
                        ex = eex;
                        fileStream.Seek(0, SeekOrigin.Begin);
                    }
                }
                //下载成功
                if (ex == null)
                {
                    // The stream is closed and nulled before the move so its handle cannot block
                    // the rename, and later attempts skip it through the null checks. A failed
                    // move waits 300 ms and retries, three times in all.
                    for (int i = 0; i < 3; i++)
                    {
                        try
                        {
                            //关件
                            lock (this)
                            {
                                fileStream?.Close();
                                fileStream?.Dispose();
                                fileStream = null;
                                File.Move(tmpfilename, filename);
                            }
                            //callback
                            try
                            {
                                req.CallBack?.Invoke(filename, req.Tag);
                            }
                            catch { }
                            return;
                        }
                        catch (Exception mex)
                        {
                            ex = mex;
                            await Task.Delay(300);
                        }
                    }
                    try
                    {
                        // All three moves failed, so the last move exception goes to the error
                        // callback.
                        req.ErrorCallBack?.Invoke(ex, req.Tag);
                    }
                    catch { }
                }
                else
                {
                    // The download failed three times: the temp stream is closed and the last
                    // exception reported. The partial name.tmp stays on disk until the next
                    // request for this URL clears it.
                    fileStream.Close();
                    fileStream.Dispose();
                    fileStream = null;
                    try
                    {
                        req.ErrorCallBack?.Invoke(ex, req.Tag);
                    }
                    catch { }
                    return;
                }
            }
            catch(Exception pex)
            {
                try
                {
                    // Any other exception, such as CreateNew failing, goes to the error callback
                    // and the request is not retried.
                    req.ErrorCallBack?.Invoke(pex, req.Tag);
                }
                catch { }

            }
        }


        /// <summary>
        /// 下载文件，超时15s
        /// </summary>
        /// <param name="url"></param>
        /// <param name="path"></param>
        /// <param name="ProgressAction"></param>
        /// <returns></returns>
        public async Task DownloadFile(string url, string path, Action<long, long> ProgressAction = null)
        {
            // Writes into path.tmp, which File.Create truncates or creates, and moves it to path
            // only after a full download; this path has no lock or busy check.
            var tmpfilename = path + ".tmp";
            FileStream fileStream = File.Create(tmpfilename);
            Exception ex = null;
            // Same three-attempt loop as the queue worker, rewinding the stream before each retry.
            for (int i = 0; i < 3; i++)
            {
                try
                {
                    //读aio
                    using (var resp = await _client.GetAsync(url, HttpCompletionOption.ResponseHeadersRead))
                    using (var strm = await resp.EnsureSuccessStatusCode().Content.ReadAsStreamAsync())
                    {
                        byte[] buf = new byte[1024];
                        while (strm.CanRead)
                        {
                            int rret = await strm.ReadAsync(buf, 0, 1024);
                            if (rret == 0)
                            {
                                break;
                            }
                            //写
                            await fileStream.WriteAsync(buf, 0, rret);
                            try
                            {
                                ProgressAction?.Invoke(fileStream.Position, resp.Content.Headers.ContentLength ?? -1);
                            }
                            catch(Exception)
                            {

                            }

                        }
                    }
                    ex = null;
                    break;
                }
                catch (Exception eex)
                {
                    ex = eex;
                    fileStream.Seek(0, SeekOrigin.Begin);
                }
            }

            // The stream is closed before either outcome. On failure the last exception is thrown
            // and path.tmp stays behind; on success File.Move throws if path already exists.
            fileStream.Close();
            fileStream.Dispose();
            //下载失败
            if (ex != null)
            {
                throw ex;
            }
            else
            {
                //移动
                File.Move(tmpfilename, path);
            }
        }

        public async Task<string> GetHttp(string url)
        {
            // Returns the body text for a success status and null for any other status; network
            // errors and timeouts still throw.
            HttpResponseMessage respond = await _client.GetAsync(url);
            if(respond.IsSuccessStatusCode)
            {
                return await respond.Content.ReadAsStringAsync();
            }
            else
            {
                return null;
            }
        }

    }

}
