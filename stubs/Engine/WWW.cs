// Stands in for UnityEngine's WWW and WWWForm: the form is really posted over HTTP in the background.
// GAME_SERVER (e.g. http://127.0.0.1:8099) replaces the scheme, host and port of every URL; without
// it no request is made and error says the network is unreachable.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine {
	public sealed class WWWForm {
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public WWWForm() { }
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
	}

	public sealed class WWW {
		static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		internal static readonly List<Task> pending = new List<Task>();
		volatile bool finished;
		string body = "", failure;

		public WWW(string url, WWWForm form) {
			var server = Environment.GetEnvironmentVariable("GAME_SERVER");
			if (string.IsNullOrEmpty(server)) {
				failure = "Cannot connect to destination host: network is unreachable";
				finished = true;
				return;
			}
			var target = Rebase(url, server);
			var task = Task.Run(async () => {
				try {
					using (var answer = form == null ? await http.GetAsync(target)
							: await http.PostAsync(target, new FormUrlEncodedContent(form.fields))) {
						body = await answer.Content.ReadAsStringAsync();
						if (!answer.IsSuccessStatusCode) failure = (int)answer.StatusCode + " " + answer.ReasonPhrase;
					}
				} catch (Exception e) {
					failure = e.Message;
				} finally {
					finished = true;
				}
			});
			lock (pending) { pending.RemoveAll(t => t.IsCompleted); pending.Add(task); }
		}

		public bool isDone { get { return finished; } }
		public string text { get { return finished ? body : ""; } }
		public string error { get { return finished ? failure : null; } }

		// Keeps the path and query of url, takes scheme, host and port from server.
		static string Rebase(string url, string server) {
			int scheme = url.IndexOf("://", StringComparison.Ordinal);
			int path = url.IndexOf('/', scheme < 0 ? 0 : scheme + 3);
			return server.TrimEnd('/') + (path < 0 ? "/" : url.Substring(path));
		}
	}
}
