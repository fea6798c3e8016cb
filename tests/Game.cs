using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the game through the player with the player's commands. The server stand-in runs here,
/// behind a proxy of the tests' own that records each request and can answer in its place.
/// </summary>
public static class Game
{
    /// <summary>The tests' own answer for a path; null hands the request on to the server stand-in.</summary>
    public static Func<string, string> Reply;
    /// <summary>The proxy answers 502 Bad Gateway, as for a stopped server.</summary>
    public static bool ServerDown;
    public static readonly List<string> Requests = new List<string>();

    static Game()
    {
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Directory.CreateTempSubdirectory().FullName);
        int server = FreePort(), proxy = FreePort();
        new Thread(() => VocabServer.Main(new[] { server.ToString() })) { IsBackground = true }.Start();
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://*:" + proxy + "/");
        listener.Start();
        new Thread(() => Proxy(listener, server)) { IsBackground = true }.Start();
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + proxy);
        Program.LoadScenes();
    }

    static int FreePort()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    static void Proxy(HttpListener listener, int server)
    {
        HttpClient client = new HttpClient(new SocketsHttpHandler { UseProxy = false });
        while (true)
        {
            HttpListenerContext c = listener.GetContext();
            string path = c.Request.Url.AbsolutePath;
            string body = new StreamReader(c.Request.InputStream).ReadToEnd();
            lock (Requests) Requests.Add(path + " " + WebUtility.UrlDecode(body));
            string reply = Reply == null ? null : Reply(path);
            if (ServerDown)
            {
                c.Response.StatusCode = 502; // as a proxy answers for a server that is down
                reply = "";
            }
            if (reply == null)
            {
                for (int i = 0; i < 50 && reply == null; i++)
                {
                    try
                    {
                        HttpResponseMessage answer = client.PostAsync("http://127.0.0.1:" + server + path,
                            new StringContent(body, Encoding.UTF8, "application/x-www-form-urlencoded")).Result;
                        c.Response.StatusCode = (int)answer.StatusCode;
                        reply = answer.Content.ReadAsStringAsync().Result;
                    }
                    catch (AggregateException)
                    {
                        Thread.Sleep(100); // the stand-in is still starting
                    }
                }
            }
            byte[] bytes = Encoding.UTF8.GetBytes(reply ?? "");
            c.Response.OutputStream.Write(bytes, 0, bytes.Length);
            c.Response.Close();
        }
    }

    /// <summary>A new start of the program at scene, with what a login sets when loggedIn, and then what setup sets.</summary>
    public static string Start(string scene, bool loggedIn = false, Action setup = null)
    {
        Reply = null;
        ServerDown = false;
        lock (Requests) Requests.Clear();
        pubvar.LoginSuccessFlag = loggedIn ? 1 : 0;
        pubvar.anaFlag = loggedIn;
        pubvar.PKAuth = loggedIn ? "1" : null;
        pubvar.myPermit_ID = loggedIn ? "A123456789" : "";
        pubvar.numOnLine = loggedIn ? 1 : 0;
        pubvar.myMsg = pubvar.stringOfEmail = pubvar.stringOfPwd = pubvar.atxt1 = pubvar.atxt2 = "";
        pubvar.MyYNdiag = pubvar.MyYesBtn = pubvar.ScoreAlreadySent = false;
        pubvar.xmode = 0;
        for (int i = 0; i < pubvar.toggleTxt.Length; i++) pubvar.toggleTxt[i] = true;
        for (int i = 0; i < pubvar.RanktoggleTxt.Length; i++) pubvar.RanktoggleTxt[i] = true;
        Array.Clear(pubvar.oxs, 0, pubvar.oxs.Length);
        Array.Clear(pubvar.mypick.youranswer, 0, pubvar.mypick.youranswer.Length);
        Array.Clear(pubvar.mypick.rightwrong, 0, pubvar.mypick.rightwrong.Length);
        if (setup != null) setup();
        return Player.Start(scene);
    }

    public static string Do(string command)
    {
        return Player.Do(command);
    }

    /// <summary>The number of the first widget on the screen whose line holds text.</summary>
    public static int At(params string[] texts)
    {
        int at = Player.Screen.FindIndex(line => texts.Any(text => (line + "\n").Contains(text)));
        if (at < 0) throw new InvalidOperationException("not on the screen: " + texts[0] + "\n" + Screen);
        return at;
    }

    /// <summary>Clicks the button or toggle whose text is text.</summary>
    public static string Click(string text)
    {
        int at = At(" button " + text + "\n", " toggle [x] " + text + "\n", " toggle [ ] " + text + "\n");
        return Do("click " + at);
    }

    /// <summary>Types into the n-th text or password field (from 0).</summary>
    public static string Type(int n, string text)
    {
        int at = Player.Screen.FindAll(line => line.Split(' ')[1] == "field" || line.Split(' ')[1] == "password")
            .Select(line => int.Parse(line.Split(' ')[0])).ElementAt(n);
        return Do("type " + at + " " + text);
    }

    public static bool Shows(string text)
    {
        return Player.Screen.Any(line => line.Contains(text.Replace("\n", "\\n")));
    }

    public static string Screen
    {
        get { return string.Join("\n", Player.Screen); }
    }

    /// <summary>Answers the running test's item by its option key, right or wrong.</summary>
    public static string Answer(bool right)
    {
        int p = pubvar.myoptions[5];
        return Do("key Alpha" + (right ? p : p % 4 + 1));
    }

    public static int Requested(string path)
    {
        lock (Requests) return Requests.Count(r => r.StartsWith(path));
    }
}
