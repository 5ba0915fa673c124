using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using GameAnalyticsSDK.Wrapper;
using UnityEngine;

// Base of every test: a fresh engine (empty scene, time 0, stand-ins reset) and empty PlayerPrefs.
public abstract class GameTest : IDisposable
{
    readonly IWebProxy proxy = HttpClient.DefaultProxy;
    TcpListener web;

    protected GameTest()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        // The game's own static state outlives scenes: each test starts from a fresh single-player game.
        CentralVariables.GAME_TYPE = CentralVariables.gType.single;
        CentralVariables.GAME_MODE = CentralVariables.MP_MODE.None;
        CentralVariables.isLocalMultiplayer = false;
        AlertComponent.hidePlayer = false;
    }

    public virtual void Dispose() { HttpClient.DefaultProxy = proxy; web?.Stop(); }

    // The internet check goes through the proxy setting: a listener on 127.0.0.1 answering 200, or a closed port.
    protected void Internet(bool up)
    {
        web?.Stop();
        web = new TcpListener(IPAddress.Loopback, 0);
        web.Start();
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)web.LocalEndpoint).Port);
        if (!up) { web.Stop(); return; }
        var l = web;
        Task.Run(async () =>
        {
            try
            {
                while (true)
                    using (var c = await l.AcceptTcpClientAsync())
                    {
                        var s = c.GetStream();
                        await s.ReadAsync(new byte[4096]);
                        await s.WriteAsync(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 2\r\nConnection: close\r\n\r\nok"));
                    }
            }
            catch (Exception) { }
        });
    }

    // The analytics events sent so far, as text.
    protected static string[] Events() { return GA_Wrapper.Events.Select(e => e.ToString()).ToArray(); }

    // A scene object under parent (or a root), tagged when a tag is given.
    protected static GameObject Obj(string name, GameObject parent = null, string tag = null)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        if (tag != null) go.tag = tag;
        return go;
    }

    // An inactive child, as a scene's hidden panels and popups are.
    protected static GameObject Hidden(string name, GameObject parent = null)
    {
        var go = Obj(name, parent);
        go.SetActive(false);
        return go;
    }
}
