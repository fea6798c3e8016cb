// Stand-in for the game's web server (the addresses in pubvar), reached through http_proxy. The
// login, certificate and registration paths are the licence and sign-in service: they always refuse.
using System;
using System.IO;
using System.Net;
using System.Text;

public static class VocabServer
{
    public static void Main(string[] args)
    {
        string port = args.Length > 0 ? args[0] : "8080";
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://*:" + port + "/");
        listener.Start();
        Console.WriteLine("VocabServer stand-in on port " + port);
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            string path = context.Request.Url.AbsolutePath;
            string fields = new StreamReader(context.Request.InputStream).ReadToEnd();
            Console.WriteLine(path + " " + WebUtility.UrlDecode(fields));
            string answer = Answer(path);
            if (answer == null)
            {
                context.Response.StatusCode = 404;
                answer = "not found";
            }
            byte[] body = Encoding.UTF8.GetBytes(answer);
            context.Response.ContentType = "text/plain; charset=utf-8";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }

    static string Answer(string path)
    {
        switch (path)
        {
            case "/VQScore/getdatetime.php": return DateTime.Now.ToString("yyyyMMdd HHmmss");
            case "/testing/loginget3rd.php": return "-5";
            case "/testing/getCertData.php": return "-1";
            case "/testing/AAA-regsave.php": return "-1";
            case "/testing/loginOnline.php": return "1";
            case "/VQScore/scoresave8.php": return "1";
            default: return null;
        }
    }
}
