// Stands in for the game's config server (the host NetworkConnections.cs names): answers its four
// calls on 127.0.0.1 only. Usage: ConfServer <port, 0 = any free one> [gift codes file]
// Prints its URL on stdout, logs requests on stderr, stops on stdin EOF or SIGTERM.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

static class ConfServer
{
	const string Notice = "Welcome back, commander! Gift codes are entered on the level map. ";
	const int PayModel = 1;
	static string codesFile;

	static async Task Main(string[] args) {
		int port = args.Length > 0 ? int.Parse(args[0]) : 0;
		codesFile = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "giftcodes.txt");
		TcpListener listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Console.WriteLine("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
		CancellationTokenSource stop = new CancellationTokenSource();
		using PosixSignalRegistration term = PosixSignalRegistration.Create(PosixSignal.SIGTERM, c => { c.Cancel = true; stop.Cancel(); });
		_ = Task.Run(() => { Console.In.ReadToEnd(); stop.Cancel(); });
		try {
			while (true) {
				TcpClient client = await listener.AcceptTcpClientAsync(stop.Token);
				_ = Task.Run(() => Serve(client));
			}
		} catch (OperationCanceledException) {
		}
		listener.Stop();
	}

	static void Serve(TcpClient client) {
		try {
			using (client) {
				NetworkStream stream = client.GetStream();
				StreamReader reader = new StreamReader(stream, Encoding.Latin1);
				string[] request = (reader.ReadLine() ?? "").Split(' ');
				int length = 0;
				string line;
				while (!string.IsNullOrEmpty(line = reader.ReadLine())) {
					if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
						length = int.Parse(line.Substring(15).Trim());
				}
				reader.ReadBlock(new char[length], 0, length);
				string path = request.Length > 1 ? request[1].Split('?')[0] : "/";
				string body = Answer(path);
				string status = body == null ? "404 Not Found" : "200 OK";
				body = body ?? "{\"ret\":\"1404\",\"msg\":\"not found\"}";
				Console.Error.WriteLine(request[0] + " " + path + " -> " + body);
				byte[] bytes = Encoding.UTF8.GetBytes(body);
				string head = "HTTP/1.1 " + status + "\r\nContent-Type: application/json; charset=utf-8\r\nContent-Length: " + bytes.Length + "\r\nConnection: close\r\n\r\n";
				stream.Write(Encoding.ASCII.GetBytes(head));
				stream.Write(bytes);
			}
		} catch (Exception e) {
			Console.Error.WriteLine("ConfServer: " + e.Message);
		}
	}

	// The last path part names the module (getModelConf/<app>/<module>) or the code (takeGift/<app>/<code>/<code>).
	static string Answer(string path) {
		string[] parts = path.Split('/');
		string last = WebUtility.UrlDecode(parts[parts.Length - 1]);
		if (path.Contains("/serviceconf/getModelConf/")) {
			switch (last) {
			case "DailyLogIn":
				return "{\"ret\":\"1000\",\"timestamp\":" + DateTimeOffset.UtcNow.ToUnixTimeSeconds() + "}";
			case "GG":
				return "{\"ret\":\"1000\",\"data\":[{\"ggValue\":\"" + Notice + "\"}]}";
			case "PayModel":
				return "{\"ret\":\"1000\",\"data\":[{\"PayModel\":\"" + PayModel + "\"}]}";
			}
			return "{\"ret\":\"1002\",\"msg\":\"unknown module\"}";
		}
		if (path.Contains("/servicecode/takeGift/")) {
			foreach (string row in File.ReadAllLines(codesFile)) {
				string[] f = row.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
				if (f.Length == 4 && !f[0].StartsWith("#") && f[0] == last)
					return "{\"ret\":\"1000\",\"data\":{\"gold\":" + int.Parse(f[1]) + ",\"diamond\":" + int.Parse(f[2]) + ",\"Lightning\":" + int.Parse(f[3]) + "}}";
			}
			return "{\"ret\":\"1001\",\"msg\":\"unknown gift code\"}";
		}
		return null;
	}
}
