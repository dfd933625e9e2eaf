// 代替程序要连的三台服务器：目录服务器 http://manager.example:50800/index/info（catalogue.json）、
// 版本服务器 http://updates.example:50800/index/config（version.json）和目录下载地址指向的软件包下载（/files/…，支持 Range 续传）。
// 只在 127.0.0.1 上监听，端口取自命令行第一个参数（默认 50800）；数据文件每次请求都重新读取。
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;

static class Program
{
    static string dataDir;

    static void Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 50800;
        // 数据文件在 stubs/server 里，从程序所在目录往上找
        var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
        while (!File.Exists(Path.Combine(dir.FullName, "catalogue.json"))) dir = dir.Parent;
        dataDir = dir.FullName;

        var listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        // mono 的 HttpListener 按 Host 头匹配前缀；这两个名字在 /etc/hosts 指向本机时才加上，否则会去监听所有地址
        foreach (var host in new[] { "manager.example", "updates.example" })
        {
            try { if (IPAddress.IsLoopback(Dns.GetHostAddresses(host)[0])) listener.Prefixes.Add($"http://{host}:{port}/"); }
            catch (Exception) { }
        }
        listener.Start();
        Console.WriteLine($"listening http://127.0.0.1:{port}/ data {dataDir}");
        while (true)
        {
            var context = listener.GetContext();
            ThreadPool.QueueUserWorkItem(_ => Handle(context));
        }
    }

    static void Handle(HttpListenerContext context)
    {
        var request = context.Request;
        var response = context.Response;
        string path = Uri.UnescapeDataString(request.Url.AbsolutePath);
        try
        {
            byte[] body = null;
            if (path == "/index/info")
            {
                // 下载地址里的 {host} 换成这次请求进来的主机和端口
                body = Encoding.UTF8.GetBytes(ReadJson("catalogue.json").Replace("{host}", request.UserHostName));
                response.ContentType = "application/json; charset=utf-8";
            }
            else if (path == "/index/config")
            {
                body = Encoding.UTF8.GetBytes(ReadJson("version.json"));
                response.ContentType = "application/json; charset=utf-8";
            }
            else if (path.StartsWith("/files/"))
            {
                body = Package(path.Substring("/files/".Length));
                response.ContentType = "application/octet-stream";
            }

            if (body == null)
            {
                response.StatusCode = 404;
            }
            else
            {
                Send(request, response, body);
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine(ex);
            response.StatusCode = 500;
        }
        Console.WriteLine($"{request.HttpMethod} {request.RawUrl} {request.Headers["Range"]} -> {response.StatusCode}");
        response.Close();
    }

    // 整个文件或 Range: bytes=N- / bytes=N-M 要的那一段（206）；HEAD 只回头部
    static void Send(HttpListenerRequest request, HttpListenerResponse response, byte[] body)
    {
        long start = 0, end = body.Length - 1;
        response.AddHeader("Accept-Ranges", "bytes");
        string range = request.Headers["Range"];
        if (range != null && range.StartsWith("bytes="))
        {
            var parts = range.Substring(6).Split('-');
            start = long.Parse(parts[0]);
            if (parts[1] != "") end = Math.Min(end, long.Parse(parts[1]));
            if (start >= body.Length || start > end)
            {
                response.StatusCode = 416;
                response.AddHeader("Content-Range", $"bytes */{body.Length}");
                return;
            }
            response.StatusCode = 206;
            response.AddHeader("Content-Range", $"bytes {start}-{end}/{body.Length}");
        }
        response.ContentLength64 = end - start + 1;
        if (request.HttpMethod != "HEAD")
        {
            response.OutputStream.Write(body, (int)start, (int)(end - start + 1));
        }
    }

    // 数据文件开头以 // 起头的注释行不发给程序
    static string ReadJson(string name)
    {
        return string.Join("\n", File.ReadAllLines(Path.Combine(dataDir, name), Encoding.UTF8).SkipWhile(line => line.StartsWith("//")));
    }

    // 目录里下载地址以 /files/<name> 结尾的条目的文件；没有这样的条目时为 null（404）
    static byte[] Package(string name)
    {
        var catalogue = (Dictionary<string, object>)new JavaScriptSerializer().DeserializeObject(ReadJson("catalogue.json"));
        var entry = catalogue.Values.OfType<object[]>().SelectMany(list => list).OfType<Dictionary<string, object>>()
            .FirstOrDefault(e => e.TryGetValue("下载地址", out var url) && url is string s && s.EndsWith("/files/" + name));
        if (entry == null)
        {
            return null;
        }
        string text = $"代替“{entry["文件名称"]}”的示例文件（{name}）\n";
        if (!name.EndsWith(".zip"))
        {
            return Encoding.UTF8.GetBytes(text);
        }
        // zip 根目录放执行文件名称指定的替身程序（pkg/StandIn.cs 编译出的 standin.exe）；没有执行文件名称时放一个说明文件
        var memory = new MemoryStream();
        using (var zip = new ZipArchive(memory, ZipArchiveMode.Create, true))
        {
            entry.TryGetValue("执行文件名称", out var exeName);
            var zipEntry = zip.CreateEntry(exeName as string ?? "readme.txt");
            // 固定时间，同一个包每次生成的字节都一样，续传才能接上
            zipEntry.LastWriteTime = new DateTimeOffset(2024, 1, 1, 0, 0, 0, TimeSpan.Zero);
            byte[] content = exeName is string ? File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "standin.exe")) : Encoding.UTF8.GetBytes(text);
            using (var stream = zipEntry.Open())
            {
                stream.Write(content, 0, content.Length);
            }
        }
        return memory.ToArray();
    }
}
