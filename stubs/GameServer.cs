// Stand-in for the game's web server, on 127.0.0.1: a GET answers the config file (the five
// comma-separated values WebManager reads); a POST (run or user data) is printed and accepted.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

public class GameServer
{
	HttpListener listener = new HttpListener();
	string configPath;
	public string url;
	public List<string> received = new List<string>();

	public GameServer(int port, string configPath)
	{
		if (port == 0)
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
		}
		this.configPath = configPath;
		url = "http://127.0.0.1:" + port + "/";
		listener.Prefixes.Add(url);
		listener.Start();
		listener.BeginGetContext(Serve, null);
	}

	void Serve(IAsyncResult ar)
	{
		HttpListenerContext context;
		try
		{
			context = listener.EndGetContext(ar);
			listener.BeginGetContext(Serve, null);
		}
		catch (Exception)
		{
			return;
		}
		string answer = "ok";
		if (context.Request.HttpMethod == "POST")
		{
			string body = context.Request.Url.AbsolutePath + " received " + WebUtility.UrlDecode(new StreamReader(context.Request.InputStream).ReadToEnd());
			lock (received)
				received.Add(body);
			Console.Error.WriteLine("server: " + body);
		}
		else
		{
			answer = File.ReadAllText(configPath).Trim();
		}
		byte[] bytes = Encoding.UTF8.GetBytes(answer);
		context.Response.OutputStream.Write(bytes, 0, bytes.Length);
		context.Response.Close();
	}

	public void Stop()
	{
		listener.Close();
	}
}
