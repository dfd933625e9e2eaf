/*
 * Wraps HttpWebRequest in static helpers for GET, form or JSON POST, multipart file upload and
 * streamed file download, each in a blocking and a Task-based form. Every call builds its request
 * through CreateRequest, which reads the mutable static defaults at that moment, so changing a
 * default affects all later requests in the process. Calls that carry a body write it
 * (WriteRequestData, or the multipart writer in UploadFile) before asking for the response.
 * GetResponse then turns the reply into an HttpResult whose body is read fully as text. Error
 * statuses that arrive with a response are rethrown as the HttpRequestException declared below,
 * carrying that HttpResult; downloads skip this and let WebException through.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace IxsaRio.Utils
{
    /// <summary>
    /// HTTP请求工具类
    /// </summary>
    public class HttpHelper
    {
        #region 默认配置

        /// <summary>
        /// 默认编码
        /// </summary>
        public static Encoding DefaultEncoding { get; set; } = Encoding.UTF8;

        /// <summary>
        /// 默认超时时间（毫秒）
        /// </summary>
        public static int DefaultTimeout { get; set; } = 100000;

        /// <summary>
        /// 默认UserAgent
        /// </summary>
        public static string DefaultUserAgent { get; set; } = "Mozilla/5.0 (Windows NT 10.0; Win64; x64)";

        /// <summary>
        /// 是否允许自动重定向
        /// </summary>
        public static bool AllowAutoRedirect { get; set; } = true;

        /// <summary>
        /// 最大自动重定向次数
        /// </summary>
        public static int MaximumAutomaticRedirections { get; set; } = 10;

        /// <summary>
        /// 是否保持连接
        /// </summary>
        public static bool KeepAlive { get; set; } = true;

        /// <summary>
        /// 是否使用默认凭据
        /// </summary>
        public static bool UseDefaultCredentials { get; set; } = false;

        /// <summary>
        /// 是否忽略SSL证书验证
        /// </summary>
        public static bool IgnoreSslCertificateErrors { get; set; } = false;

        #endregion

        #region 核心请求方法

        /// <summary>
        /// 发送HTTP请求
        /// </summary>
        /// <param name="url">请求URL</param>
        /// <param name="method">请求方法</param>
        /// <param name="data">请求数据</param>
        /// <param name="headers">请求头</param>
        /// <param name="contentType">内容类型</param>
        /// <param name="timeout">超时时间</param>
        /// <param name="cookies">Cookies</param>
        /// <param name="proxy">代理设置</param>
        /// <returns>HTTP结果</returns>
        public static HttpResult Request(string url, string method = "GET", object data = null,
            Dictionary<string, string> headers = null, string contentType = null, int? timeout = null,
            CookieContainer cookies = null, IWebProxy proxy = null)
        {
            // Settings and headers are fixed here, before any body is written, because
            // HttpWebRequest rejects header changes once its request stream has been opened.
            var request = CreateRequest(url, method, headers, contentType, timeout, cookies, proxy);
            
            // With null data no body is written and ContentLength stays unset; this is the path
            // every Get call takes.
            if (data != null)
            {
                WriteRequestData(request, data, contentType);
            }

            // GetResponse sends or completes the request, and throws HttpRequestException instead
            // of returning when HttpWebRequest raises a WebException.
            return GetResponse(request);
        }

        /// <summary>
        /// 异步发送HTTP请求
        /// </summary>
        /// <param name="url">请求URL</param>
        /// <param name="method">请求方法</param>
        /// <param name="data">请求数据</param>
        /// <param name="headers">请求头</param>
        /// <param name="contentType">内容类型</param>
        /// <param name="timeout">超时时间</param>
        /// <param name="cookies">Cookies</param>
        /// <param name="proxy">代理设置</param>
        /// <returns>HTTP结果</returns>
        public static async System.Threading.Tasks.Task<HttpResult> RequestAsync(string url, string method = "GET", object data = null,
            Dictionary<string, string> headers = null, string contentType = null, int? timeout = null,
            CookieContainer cookies = null, IWebProxy proxy = null)
        {
            // Creating the request is synchronous; only the body write and the wait for the
            // response are awaited.
            var request = CreateRequest(url, method, headers, contentType, timeout, cookies, proxy);
            
            if (data != null)
            {
                await WriteRequestDataAsync(request, data, contentType);
            }

            return await GetResponseAsync(request);
        }

        #endregion

        #region GET请求

        /// <summary>
        /// 发送GET请求
        /// </summary>
        /// <param name="url">请求URL</param>
        /// <param name="headers">请求头</param>
        /// <param name="timeout">超时时间</param>
        /// <param name="cookies">Cookies</param>
        /// <param name="proxy">代理设置</param>
        /// <returns>HTTP结果</returns>
        public static HttpResult Get(string url, Dictionary<string, string> headers = null, int? timeout = null,
            CookieContainer cookies = null, IWebProxy proxy = null)
        {
            // contentType is null, so the request has no Content-Type unless headers supplies one.
            return Request(url, "GET", null, headers, null, timeout, cookies, proxy);
        }

        /// <summary>
        /// 异步发送GET请求
        /// </summary>
        /// <param name="url">请求URL</param>
        /// <param name="headers">请求头</param>
        /// <param name="timeout">超时时间</param>
        /// <param name="cookies">Cookies</param>
        /// <param name="proxy">代理设置</param>
        /// <returns>HTTP结果</returns>
        public static System.Threading.Tasks.Task<HttpResult> GetAsync(string url, Dictionary<string, string> headers = null, int? timeout = null,
            CookieContainer cookies = null, IWebProxy proxy = null)
        {
            // Nothing is awaited here; because RequestAsync is async, any failure, including one
            // from CreateRequest, is carried by the returned task.
            return RequestAsync(url, "GET", null, headers, null, timeout, cookies, proxy);
        }

        #endregion

        #region POST请求

        /// <summary>
        /// 发送POST请求
        /// </summary>
        /// <param name="url">请求URL</param>
        /// <param name="data">请求数据</param>
        /// <param name="headers">请求头</param>
        /// <param name="contentType">内容类型</param>
        /// <param name="timeout">超时时间</param>
        /// <param name="cookies">Cookies</param>
        /// <param name="proxy">代理设置</param>
        /// <returns>HTTP结果</returns>
        public static HttpResult Post(string url, object data, Dictionary<string, string> headers = null, string contentType = "application/x-www-form-urlencoded", int? timeout = null,
            CookieContainer cookies = null, IWebProxy proxy = null)
        {
            // Under the default form content type only byte[], string or Dictionary<string,
            // string> data is accepted. Any other object reaches the ArgumentException in
            // WriteRequestData, because its JSON branch needs "json" in the content type.
            return Request(url, "POST", data, headers, contentType, timeout, cookies, proxy);
        }

        /// <summary>
        /// 异步发送POST请求
        /// </summary>
        /// <param name="url">请求URL</param>
        /// <param name="data">请求数据</param>
        /// <param name="headers">请求头</param>
        /// <param name="contentType">内容类型</param>
        /// <param name="timeout">超时时间</param>
        /// <param name="cookies">Cookies</param>
        /// <param name="proxy">代理设置</param>
        /// <returns>HTTP结果</returns>
        public static System.Threading.Tasks.Task<HttpResult> PostAsync(string url, object data, Dictionary<string, string> headers = null, string contentType = "application/x-www-form-urlencoded", int? timeout = null,
            CookieContainer cookies = null, IWebProxy proxy = null)
        {
            return RequestAsync(url, "POST", data, headers, contentType, timeout, cookies, proxy);
        }

        /// <summary>
        /// 发送JSON POST请求
        /// </summary>
        /// <param name="url">请求URL</param>
        /// <param name="data">请求数据</param>
        /// <param name="headers">请求头</param>
        /// <param name="timeout">超时时间</param>
        /// <param name="cookies">Cookies</param>
        /// <param name="proxy">代理设置</param>
        /// <returns>HTTP结果</returns>
        public static HttpResult PostJson(string url, object data, Dictionary<string, string> headers = null, int? timeout = null,
            CookieContainer cookies = null, IWebProxy proxy = null)
        {
            // The content type contains "json", so an object or dictionary is serialized with
            // JsonConvert. A string or byte[] is still sent unchanged, because those branches are
            // checked first: data "{\"a\":1}" goes out as that exact text and is not quoted again.
            return Request(url, "POST", data, headers, "application/json", timeout, cookies, proxy);
        }

        /// <summary>
        /// 异步发送JSON POST请求
        /// </summary>
        /// <param name="url">请求URL</param>
        /// <param name="data">请求数据</param>
        /// <param name="headers">请求头</param>
        /// <param name="timeout">超时时间</param>
        /// <param name="cookies">Cookies</param>
        /// <param name="proxy">代理设置</param>
        /// <returns>HTTP结果</returns>
        public static System.Threading.Tasks.Task<HttpResult> PostJsonAsync(string url, object data, Dictionary<string, string> headers = null, int? timeout = null,
            CookieContainer cookies = null, IWebProxy proxy = null)
        {
            return RequestAsync(url, "POST", data, headers, "application/json", timeout, cookies, proxy);
        }

        #endregion

        #region 文件上传

        /// <summary>
        /// 上传文件
        /// </summary>
        /// <param name="url">上传URL</param>
        /// <param name="filePath">文件路径</param>
        /// <param name="fileFieldName">文件字段名</param>
        /// <param name="formData">表单数据</param>
        /// <param name="headers">请求头</param>
        /// <param name="timeout">超时时间</param>
        /// <param name="cookies">Cookies</param>
        /// <param name="proxy">代理设置</param>
        /// <param name="progressCallback">进度回调</param>
        /// <returns>HTTP结果</returns>
        public static HttpResult UploadFile(string url, string filePath, string fileFieldName = "file",
            Dictionary<string, string> formData = null, Dictionary<string, string> headers = null, int? timeout = null,
            CookieContainer cookies = null, IWebProxy proxy = null, Action<long, long> progressCallback = null)
        {
            // The check runs before any request is created, so a missing file fails without
            // network traffic; the file can still disappear before the FileStream below opens it.
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("文件不存在", filePath);
            }

            // The boundary is "----" followed by the current tick count in lowercase hex; it is
            // not checked against the file or form contents.
            var boundary = "----" + DateTime.Now.Ticks.ToString("x");
            // Each part is preceded by CRLF, "--", boundary, CRLF, so the body starts with a CRLF
            // before the first delimiter, and multipart parsers treat that as preamble.
            var boundaryBytes = Encoding.ASCII.GetBytes("\r\n--" + boundary + "\r\n");
            // The closing delimiter adds "--" after the boundary; it is written once, after the
            // file part.
            var endBoundaryBytes = Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");

            // The boundary must appear in Content-Type for the server to split the parts. A
            // Content-Type entry in headers would replace this whole value, boundary included,
            // because CreateRequest applies headers after contentType.
            var request = CreateRequest(url, "POST", headers, "multipart/form-data; boundary=" + boundary, timeout, cookies, proxy);

            // The stream is opened once, and the parts are written in a fixed order: form fields,
            // then the file, then the closing delimiter; disposing the stream ends the body before
            // GetResponse runs.
            using (var requestStream = request.GetRequestStream())
            {
                // 写入表单数据
                if (formData != null)
                {
                    // Fields go out in the dictionary's enumeration order, each as its own part
                    // with no Content-Type line.
                    foreach (var item in formData)
                    {
                        // Key and value are placed into the part text verbatim and then encoded
                        // with DefaultEncoding.
                        var formItem = $"Content-Disposition: form-data; name=\"{item.Key}\"\r\n\r\n{item.Value}";
                        var formItemBytes = DefaultEncoding.GetBytes(formItem);
                        requestStream.Write(boundaryBytes, 0, boundaryBytes.Length);
                        requestStream.Write(formItemBytes, 0, formItemBytes.Length);
                    }
                }

                // 写入文件数据
                var fileName = Path.GetFileName(filePath);
                // The file part always declares application/octet-stream, whatever the file type.
                // filename is only the last path segment, so "C:\data\a.txt" is sent as "a.txt".
                var fileHeader = $"Content-Disposition: form-data; name=\"{fileFieldName}\"; filename=\"{fileName}\"\r\nContent-Type: application/octet-stream\r\n\r\n";
                var headerBytes = DefaultEncoding.GetBytes(fileHeader);

                requestStream.Write(boundaryBytes, 0, boundaryBytes.Length);
                requestStream.Write(headerBytes, 0, headerBytes.Length);

                // The file is copied in 4096-byte chunks, so it is never held in memory whole.
                using (var fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    var buffer = new byte[4096];
                    int bytesRead;
                    long totalBytesRead = 0;
                    long fileLength = fileStream.Length;

                    // Read returns 0 only at end of file, which ends the loop; a short read just
                    // writes fewer bytes.
                    while ((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) != 0)
                    {
                        requestStream.Write(buffer, 0, bytesRead);
                        // The running total is a long, so files over 2 GB are counted correctly.
                        totalBytesRead += bytesRead;
                        // Called after every chunk with (bytes sent so far, file length), on the
                        // calling thread. A 10000-byte file gives calls at 4096, 8192 and 10000;
                        // an empty file gives none.
                        progressCallback?.Invoke(totalBytesRead, fileLength);
                    }
                }

                // 写入结束边界
                requestStream.Write(endBoundaryBytes, 0, endBoundaryBytes.Length);
            }

            // The body is complete only once the using block above has disposed the stream, and
            // only then is the response requested.
            return GetResponse(request);
        }

        /// <summary>
        /// 异步上传文件
        /// </summary>
        /// <param name="url">上传URL</param>
        /// <param name="filePath">文件路径</param>
        /// <param name="fileFieldName">文件字段名</param>
        /// <param name="formData">表单数据</param>
        /// <param name="headers">请求头</param>
        /// <param name="timeout">超时时间</param>
        /// <param name="cookies">Cookies</param>
        /// <param name="proxy">代理设置</param>
        /// <param name="progressCallback">进度回调</param>
        /// <returns>HTTP结果</returns>
        public static async System.Threading.Tasks.Task<HttpResult> UploadFileAsync(string url, string filePath, string fileFieldName = "file",
            Dictionary<string, string> formData = null, Dictionary<string, string> headers = null, int? timeout = null,
            CookieContainer cookies = null, IWebProxy proxy = null, Action<long, long> progressCallback = null)
        {
            // Same multipart layout and order as UploadFile, with every stream operation awaited.
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("文件不存在", filePath);
            }

            var boundary = "----" + DateTime.Now.Ticks.ToString("x");
            var boundaryBytes = Encoding.ASCII.GetBytes("\r\n--" + boundary + "\r\n");
            var endBoundaryBytes = Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");

            var request = CreateRequest(url, "POST", headers, "multipart/form-data; boundary=" + boundary, timeout, cookies, proxy);

            using (var requestStream = await request.GetRequestStreamAsync())
            {
                // 写入表单数据
                if (formData != null)
                {
                    foreach (var item in formData)
                    {
                        var formItem = $"Content-Disposition: form-data; name=\"{item.Key}\"\r\n\r\n{item.Value}";
                        var formItemBytes = DefaultEncoding.GetBytes(formItem);
                        await requestStream.WriteAsync(boundaryBytes, 0, boundaryBytes.Length);
                        await requestStream.WriteAsync(formItemBytes, 0, formItemBytes.Length);
                    }
                }

                // 写入文件数据
                var fileName = Path.GetFileName(filePath);
                var fileHeader = $"Content-Disposition: form-data; name=\"{fileFieldName}\"; filename=\"{fileName}\"\r\nContent-Type: application/octet-stream\r\n\r\n";
                var headerBytes = DefaultEncoding.GetBytes(fileHeader);

                await requestStream.WriteAsync(boundaryBytes, 0, boundaryBytes.Length);
                await requestStream.WriteAsync(headerBytes, 0, headerBytes.Length);

                using (var fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    var buffer = new byte[4096];
                    int bytesRead;
                    long totalBytesRead = 0;
                    long fileLength = fileStream.Length;

                    while ((bytesRead = await fileStream.ReadAsync(buffer, 0, buffer.Length)) != 0)
                    {
                        await requestStream.WriteAsync(buffer, 0, bytesRead);
                        totalBytesRead += bytesRead;
                        // As in UploadFile, progress is reported after each chunk, on whichever
                        // thread resumes after the await.
                        progressCallback?.Invoke(totalBytesRead, fileLength);
                    }
                }

                // 写入结束边界
                await requestStream.WriteAsync(endBoundaryBytes, 0, endBoundaryBytes.Length);
            }

            return await GetResponseAsync(request);
        }

        #endregion

        #region 文件下载

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="url">下载URL</param>
        /// <param name="savePath">保存路径</param>
        /// <param name="headers">请求头</param>
        /// <param name="timeout">超时时间</param>
        /// <param name="cookies">Cookies</param>
        /// <param name="proxy">代理设置</param>
        /// <param name="progressCallback">进度回调</param>
        public static void DownloadFile(string url, string savePath, Dictionary<string, string> headers = null, int? timeout = null,
            CookieContainer cookies = null, IWebProxy proxy = null, Action<long, long> progressCallback = null)
        {
            // contentType is null: a plain GET with no body and no Content-Type.
            var request = CreateRequest(url, "GET", headers, null, timeout, cookies, proxy);

            // Downloads do not go through GetResponse, so an error status surfaces here as a plain
            // WebException and not as HttpRequestException; its error response is closed first.
            HttpWebResponse response;
            try { response = (HttpWebResponse)request.GetResponse(); }
            catch (WebException ex) { ex.Response?.Close(); throw; }
            // The file is opened only after a successful response, so a failed request leaves any
            // existing file at savePath untouched. FileMode.Create replaces or truncates that
            // file, and a failure during the copy leaves a partial file.
            using (response)
            using (var responseStream = response.GetResponseStream())
            using (var fileStream = new FileStream(savePath, FileMode.Create, FileAccess.Write))
            {
                var buffer = new byte[4096];
                int bytesRead;
                long totalBytesRead = 0;
                // ContentLength is -1 when the server sends no Content-Length, so callbacks then
                // receive -1 as the total, for example (4096, -1).
                long contentLength = response.ContentLength;

                // The loop runs until the response stream reports end of body, whatever
                // ContentLength said.
                while ((bytesRead = responseStream.Read(buffer, 0, buffer.Length)) != 0)
                {
                    fileStream.Write(buffer, 0, bytesRead);
                    totalBytesRead += bytesRead;
                    progressCallback?.Invoke(totalBytesRead, contentLength);
                }
            }
        }

        /// <summary>
        /// 异步下载文件
        /// </summary>
        /// <param name="url">下载URL</param>
        /// <param name="savePath">保存路径</param>
        /// <param name="headers">请求头</param>
        /// <param name="timeout">超时时间</param>
        /// <param name="cookies">Cookies</param>
        /// <param name="proxy">代理设置</param>
        /// <param name="progressCallback">进度回调</param>
        public static async System.Threading.Tasks.Task DownloadFileAsync(string url, string savePath, Dictionary<string, string> headers = null, int? timeout = null,
            CookieContainer cookies = null, IWebProxy proxy = null, Action<long, long> progressCallback = null)
        {
            var request = CreateRequest(url, "GET", headers, null, timeout, cookies, proxy);

            HttpWebResponse response;
            // Same handling as DownloadFile: an error status surfaces as WebException, its
            // response is closed and no HttpResult is built.
            try { response = (HttpWebResponse)await request.GetResponseAsync(); }
            catch (WebException ex) { ex.Response?.Close(); throw; }
            using (response)
            using (var responseStream = response.GetResponseStream())
            using (var fileStream = new FileStream(savePath, FileMode.Create, FileAccess.Write))
            {
                var buffer = new byte[4096];
                int bytesRead;
                long totalBytesRead = 0;
                long contentLength = response.ContentLength;

                // Progress is reported after each awaited write, on whichever thread resumes the
                // await.
                while ((bytesRead = await responseStream.ReadAsync(buffer, 0, buffer.Length)) != 0)
                {
                    await fileStream.WriteAsync(buffer, 0, bytesRead);
                    totalBytesRead += bytesRead;
                    progressCallback?.Invoke(totalBytesRead, contentLength);
                }
            }
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// 创建HTTP请求
        /// </summary>
        private static HttpWebRequest CreateRequest(string url, string method, Dictionary<string, string> headers,
            string contentType, int? timeout, CookieContainer cookies, IWebProxy proxy)
        {
            // WebRequest.Create picks the request class from the URL scheme. The cast expects http
            // or https and throws InvalidCastException for schemes such as file or ftp; a
            // malformed URL throws UriFormatException.
            var request = (HttpWebRequest)WebRequest.Create(url);

            // 忽略SSL证书验证
            if (IgnoreSslCertificateErrors)
            {
                // The callback returns true for every certificate and policy error. It is set per
                // request, only when the flag is on at the moment this request is created.
                request.ServerCertificateValidationCallback = (sender, certificate, chain, sslPolicyErrors) => true;
            }

            // Uppercasing lets callers pass "post" or "Get". method must not be null, since
            // ToUpper is called on it.
            request.Method = method.ToUpper();
            request.UserAgent = DefaultUserAgent;
            request.AllowAutoRedirect = AllowAutoRedirect;
            request.MaximumAutomaticRedirections = MaximumAutomaticRedirections;
            request.KeepAlive = KeepAlive;
            request.UseDefaultCredentials = UseDefaultCredentials;

            // 设置超时
            if (timeout.HasValue)
            {
                // Timeout bounds the wait for the response or request stream, and ReadWriteTimeout
                // bounds each read or write on those streams. Both take the same value in
                // milliseconds; the default 100000 is 100 seconds.
                request.Timeout = timeout.Value;
                request.ReadWriteTimeout = timeout.Value;
            }
            else
            {
                request.Timeout = DefaultTimeout;
                request.ReadWriteTimeout = DefaultTimeout;
            }

            // 设置内容类型
            if (!string.IsNullOrEmpty(contentType))
            {
                // Skipped for null or empty, so GET and download requests carry no Content-Type of
                // their own.
                request.ContentType = contentType;
            }

            // 设置Cookies
            if (cookies != null)
            {
                // The caller's container is attached to the request, so cookies set by the
                // response are stored back into it and sent by later requests that share it.
                request.CookieContainer = cookies;
            }

            // 设置代理
            if (proxy != null)
            {
                // Without a proxy argument the request keeps the default proxy that WebRequest
                // assigned.
                request.Proxy = proxy;
            }

            // 设置请求头
            if (headers != null)
            {
                foreach (var header in headers)
                {
                    // These four are restricted headers on HttpWebRequest and must be set through
                    // its properties, because Headers.Add throws ArgumentException for them. Names
                    // are compared ignoring case, so "content-type" also matches.
                    if (header.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase))
                    {
                        // This overrides the contentType argument set above, since headers are
                        // applied afterwards.
                        request.ContentType = header.Value;
                    }
                    else if (header.Key.Equals("User-Agent", StringComparison.OrdinalIgnoreCase))
                    {
                        request.UserAgent = header.Value;
                    }
                    else if (header.Key.Equals("Accept", StringComparison.OrdinalIgnoreCase))
                    {
                        request.Accept = header.Value;
                    }
                    else if (header.Key.Equals("Referer", StringComparison.OrdinalIgnoreCase))
                    {
                        request.Referer = header.Value;
                    }
                    else
                    {
                        // Other restricted names, such as Host, Connection or Content-Length,
                        // still throw here.
                        request.Headers.Add(header.Key, header.Value);
                    }
                }
            }

            return request;
        }

        /// <summary>
        /// 写入请求数据
        /// </summary>
        private static void WriteRequestData(HttpWebRequest request, object data, string contentType)
        {
            // Every branch that does not throw assigns bytes, so ContentLength below always comes
            // from it.
            byte[] bytes = null;

            // Type checks run in a fixed order and the first match wins: raw bytes, then text,
            // then JSON chosen by content type, then the form dictionary.
            if (data is byte[])
            {
                // A byte array is sent as given, with no re-encoding.
                bytes = data as byte[];
            }
            else if (data is string)
            {
                var str = data as string;
                // Strings are encoded with DefaultEncoding whatever contentType says, so a string
                // is never JSON-serialized or form-encoded.
                bytes = DefaultEncoding.GetBytes(str);
            }
            else if (contentType != null && contentType.Contains("json"))
            {
                // Reached for any data that is neither string nor byte[] when contentType contains
                // "json". The test is case-sensitive, so "application/JSON" does not match. For
                // example, new { id = 1 } becomes {"id":1}.
                var json = JsonConvert.SerializeObject(data);
                bytes = DefaultEncoding.GetBytes(json);
            }
            else if (data is Dictionary<string, string>)
            {
                // Reached only without a json content type; a Dictionary<string, string> becomes a
                // url-encoded body such as a=1&b=2.
                var formData = BuildFormDataString(data as Dictionary<string, string>);
                bytes = DefaultEncoding.GetBytes(formData);
            }
            else
            {
                // Any other object under a non-JSON content type ends here, before a single byte
                // is written; an anonymous object posted with the form default is one example.
                throw new ArgumentException("不支持的数据类型", nameof(data));
            }

            // ContentLength must be set before GetRequestStream is called; an empty array sends a
            // zero-length body.
            request.ContentLength = bytes.Length;

            // Disposing the stream completes the body; the response is requested only after this
            // method returns.
            using (var requestStream = request.GetRequestStream())
            {
                requestStream.Write(bytes, 0, bytes.Length);
            }
        }

        /// <summary>
        /// 异步写入请求数据
        /// </summary>
        private static async System.Threading.Tasks.Task WriteRequestDataAsync(HttpWebRequest request, object data, string contentType)
        {
            // Mirrors WriteRequestData branch for branch; only opening and writing the stream are
            // awaited.
            byte[] bytes = null;

            if (data is byte[])
            {
                bytes = data as byte[];
            }
            else if (data is string)
            {
                var str = data as string;
                bytes = DefaultEncoding.GetBytes(str);
            }
            else if (contentType != null && contentType.Contains("json"))
            {
                var json = JsonConvert.SerializeObject(data);
                bytes = DefaultEncoding.GetBytes(json);
            }
            else if (data is Dictionary<string, string>)
            {
                var formData = BuildFormDataString(data as Dictionary<string, string>);
                bytes = DefaultEncoding.GetBytes(formData);
            }
            else
            {
                throw new ArgumentException("不支持的数据类型", nameof(data));
            }

            request.ContentLength = bytes.Length;

            using (var requestStream = await request.GetRequestStreamAsync())
            {
                await requestStream.WriteAsync(bytes, 0, bytes.Length);
            }
        }

        /// <summary>
        /// 构建表单数据字符串
        /// </summary>
        private static string BuildFormDataString(Dictionary<string, string> formData)
        {
            // Builds an application/x-www-form-urlencoded string: {"q":"a b","x":"1&2"} gives
            // q=a%20b&x=1%262, with spaces as %20 rather than +.
            var sb = new StringBuilder();
            foreach (var item in formData)
            {
                // Every pair appends at least "=", so after the first pair the builder is never
                // empty and "&" goes before each later pair. An empty dictionary yields "".
                if (sb.Length > 0)
                {
                    sb.Append("&");
                }
                sb.Append(Uri.EscapeDataString(item.Key));
                sb.Append("=");
                // Uri.EscapeDataString throws ArgumentNullException for a null value.
                sb.Append(Uri.EscapeDataString(item.Value));
            }
            return sb.ToString();
        }

        /// <summary>
        /// 获取响应
        /// </summary>
        private static HttpResult GetResponse(HttpWebRequest request)
        {
            try
            {
                // Disposing the response after CreateHttpResult frees the connection; the result
                // keeps the body text plus references to the response's headers and cookies.
                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    return CreateHttpResult(response);
                }
            }
            catch (WebException ex)
            {
                // A WebException carries a Response for HTTP error statuses such as 404 or 500;
                // that response's body and headers are read into the exception's Result.
                if (ex.Response != null)
                {
                    // The using closes the error response even though the throw happens inside the
                    // block.
                    using (var response = (HttpWebResponse)ex.Response)
                    {
                        throw new HttpRequestException(CreateHttpResult(response), ex);
                    }
                }
                // Failures without a response, such as a failed name lookup or a timeout, give a
                // null Result, and the message then has empty status and description.
                throw new HttpRequestException(null, ex);
            }
        }

        /// <summary>
        /// 异步获取响应
        /// </summary>
        private static async System.Threading.Tasks.Task<HttpResult> GetResponseAsync(HttpWebRequest request)
        {
            // Same conversion as GetResponse; the catch also sees a WebException raised from the
            // awaited call.
            try
            {
                using (var response = (HttpWebResponse)await request.GetResponseAsync())
                {
                    return CreateHttpResult(response);
                }
            }
            catch (WebException ex)
            {
                if (ex.Response != null)
                {
                    using (var response = (HttpWebResponse)ex.Response)
                    {
                        throw new HttpRequestException(CreateHttpResult(response), ex);
                    }
                }
                throw new HttpRequestException(null, ex);
            }
        }

        /// <summary>
        /// 创建HTTP结果对象
        /// </summary>
        private static HttpResult CreateHttpResult(HttpWebResponse response)
        {
            // The whole body is read into one string with ReadToEnd, so binary content passes
            // through text decoding and may not come back byte for byte.
            using (var stream = response.GetResponseStream())
            using (var reader = new StreamReader(stream, GetEncoding(response)))
            {
                var content = reader.ReadToEnd();
                // Headers and Cookies are the response's own collections, taken before the
                // response is disposed.
                return new HttpResult
                {
                    StatusCode = response.StatusCode,
                    StatusDescription = response.StatusDescription,
                    Content = content,
                    Headers = response.Headers,
                    Cookies = response.Cookies,
                    ContentType = response.ContentType,
                    ContentLength = response.ContentLength,
                    CharacterSet = response.CharacterSet,
                    ResponseUri = response.ResponseUri
                };
            }
        }

        /// <summary>
        /// 获取响应编码
        /// </summary>
        private static Encoding GetEncoding(HttpWebResponse response)
        {
            // The charset from the response's Content-Type, such as utf-8 or iso-8859-1, is used
            // if the runtime recognizes it. An unknown name throws inside Encoding.GetEncoding and
            // falls back to DefaultEncoding.
            if (!string.IsNullOrEmpty(response.CharacterSet))
            {
                try
                {
                    return Encoding.GetEncoding(response.CharacterSet);
                }
                catch
                {
                    // 忽略编码错误
                }
            }
            // Also used when the response names no charset at all.
            return DefaultEncoding;
        }

        #endregion
    }

    /// <summary>
    /// HTTP响应结果
    /// </summary>
    public class HttpResult
    {
        /// <summary>
        /// HTTP状态码
        /// </summary>
        public HttpStatusCode StatusCode { get; set; }

        /// <summary>
        /// HTTP状态描述
        /// </summary>
        public string StatusDescription { get; set; }

        /// <summary>
        /// 响应内容
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 响应头
        /// </summary>
        public WebHeaderCollection Headers { get; set; }

        /// <summary>
        /// Cookies
        /// </summary>
        public CookieCollection Cookies { get; set; }

        /// <summary>
        /// 内容类型
        /// </summary>
        public string ContentType { get; set; }

        /// <summary>
        /// 内容长度
        /// </summary>
        public long ContentLength { get; set; }

        /// <summary>
        /// 字符集
        /// </summary>
        public string CharacterSet { get; set; }

        /// <summary>
        /// 响应URI
        /// </summary>
        public Uri ResponseUri { get; set; }

        /// <summary>
        /// 是否成功
        /// </summary>
        public bool IsSuccess => (int)StatusCode >= 200 && (int)StatusCode < 300;
    }

    /// <summary>
    /// HTTP请求异常
    /// </summary>
    public class HttpRequestException : Exception
    {
        /// <summary>
        /// HTTP响应结果
        /// </summary>
        public HttpResult Result { get; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public HttpRequestException(HttpResult result, Exception innerException)
            : base($"HTTP请求失败: {result?.StatusCode} - {result?.StatusDescription}", innerException)
        {
            // Result is null when no HTTP response arrived, so check it before reading status or
            // content. The type is distinct from System.Net.Http.HttpRequestException, and code
            // importing both namespaces must qualify the name.
            Result = result;
        }
    }
}
