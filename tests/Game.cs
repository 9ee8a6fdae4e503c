using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

// The engine stand-in's state is global, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the example does, with a listener on 127.0.0.1 in place of the ad-config
/// server and the review-mail endpoint, reached through the proxy setting.
/// </summary>
public static class Game {

	// The config served for a .json path; null answers 500.
	public static string config;
	public static List<string> requests = new List<string>();
	static StringWriter log;

	static Game() {
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		new Thread(() => {
			while(true) {
				using(TcpClient client = listener.AcceptTcpClient()) {
					StreamReader reader = new StreamReader(client.GetStream());
					string url = reader.ReadLine().Split(' ')[1];
					while(reader.ReadLine() != "") { }
					lock(requests) requests.Add(url);
					string status = url.EndsWith(".json") && config == null ? "500 Internal Server Error" : "200 OK";
					byte[] body = Encoding.UTF8.GetBytes(url.EndsWith(".json") ? config ?? "" : "");
					client.GetStream().Write(Encoding.UTF8.GetBytes("HTTP/1.1 " + status + "\r\nContent-Length: " + body.Length
						+ "\r\nConnection: close\r\n\r\n").Concat(body).ToArray());
				}
			}
		}) { IsBackground = true }.Start();
		HttpClient.DefaultProxy = new WebProxy("http://" + listener.LocalEndpoint);
	}

	// A new start of the game with every network having ads and an empty log.
	public static void Reset() {
		Engine.Reset();
		Prime31.AdMob.noAd = AdColony.noAd = HeyzapAds.noAd = Chartboost.noAd = PlayHaven.noAd = false;
		TapJoy.noAd = UnityAds.noAd = Vungle.noAd = false;
		lock(requests) requests.Clear();
		log = new StringWriter();
		System.Console.SetOut(log);
	}

	// Scene 0 with the config served, run until level 1 is loaded.
	public static void Start(string served) {
		Reset();
		config = served;
		Example.StartGame();
	}

	public static string Log => log.ToString();

	public static int Count(string text) => Log.Split('\n').Count(line => line.StartsWith(text));

	public static void Frames(float seconds) {
		for(float time = 0; time < seconds; time += 0.02f) {
			Engine.Frame(0.02f);
		}
	}

	public static IEnumerable<T> All<T>() => Engine.scene.Select(g => g.GetComponent<T>()).Where(c => c != null);
}
