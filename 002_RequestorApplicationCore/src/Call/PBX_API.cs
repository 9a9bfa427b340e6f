using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Log;
using System;
using LinqKit;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Web;

namespace Requestor.Application.Core.Call
{
	/// <summary>
	/// API to Agent
	/// </summary>
	public class PBX_API
	{
		/// <summary>
		/// PBX API access token.
		/// </summary>
		private static string lastBearerToken = null;

		/// <summary>
		/// Bearer token expiration in UTC.
		/// </summary>
		private static DateTime lastBearerTokenExpiration = DateTime.MinValue;

		/// <summary>
		/// Last error that occurred.
		/// </summary>
		public string LastError { get; private set; }

		/// <summary>
		/// Clears the last error.
		/// </summary>
		public void ClearLastError()
		{
			this.LastError = null;
		}

		private AuthenticationHeaderValue MakeBasicAuthenticationHeader(string userName, string password)
		{
			return new AuthenticationHeaderValue(
				"Basic",
				Convert.ToBase64String(
					Encoding.UTF8.GetBytes(string.Format("{0}:{1}", userName, password))
				)
			);
		}

		private async Task<HttpResponseMessage> GetAPIResponseAsync(RequestType requestType, string path, IDictionary<string, string> queryParams, object content, FENROMEXConfig.MELBELIA_API melbeLia_API, bool useBasicAuthentication, string bearerToken)
		{
			if (requestType == RequestType.Get && content != null)
				throw new ArgumentException("Content cannot be set for GET.");

			HttpResponseMessage result;

			// A new HttpClient is created and disposed per request, so headers set on it never
			// leak between calls.
			using (var httpClient = new HttpClient())
			{
				if (useBasicAuthentication)
					httpClient.DefaultRequestHeaders.Authorization = MakeBasicAuthenticationHeader(melbeLia_API.Key, melbeLia_API.Secret);
				else if (bearerToken != null)
					httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", bearerToken);

				var builder = new UriBuilder(melbeLia_API.URI);
				// Ensures a separator so a base URI such as "/api/v1" plus path "calls" yields
				// "/api/v1/calls" and not "/api/v1calls".
				if (!builder.Path.EndsWith("/"))
					builder.Path += "/";
				builder.Path += path;

				if (queryParams != null)
				{
					// Query pairs already on the base URI are kept and merged with queryParams; a
					// duplicate key makes Add throw.
					var query = HttpUtility.ParseQueryString(builder.Uri);
					queryParams.ForEach(p => query.Add(p.Key, p.Value));
					builder.Query = HttpUtility.QueryToString(query);
				}

				FormUrlEncodedContent formUrlEncodedContent = null;

				if (content != null)
				{
					var keyValuePairs = new List<KeyValuePair<string, string>>();
					foreach (PropertyInfo prop in content.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
						keyValuePairs.Add(new KeyValuePair<string, string>(prop.Name, prop.GetValue(content).ToString()));
					formUrlEncodedContent = new FormUrlEncodedContent(keyValuePairs);
				}

				switch (requestType)
				{
					case RequestType.Get:
						result = await httpClient.GetAsync(builder.Uri).ConfigureAwait(false);
						break;

					case RequestType.Post:
						// Accept is set to the form type on POST and PUT only; GET keeps the
						// default.
						httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/x-www-form-urlencoded"));
						result = await httpClient.PostAsync(builder.Uri, formUrlEncodedContent).ConfigureAwait(false);
						break;

					case RequestType.Put:
						httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/x-www-form-urlencoded"));
						result = await httpClient.PutAsync(builder.Uri, formUrlEncodedContent).ConfigureAwait(false);
						break;

					default:
						throw new ArgumentException("Unknown request type.");
				}
			}

			return result;
		}

		protected async Task<object> ProcessAPIRequestAsync(RequestType requestType, string path, IDictionary<string, string> queryParams = null, object content = null, bool useBasicAuthentication = true, string bearerToken = null, Stream rawOutput = null)
		{
			return await this.ProcessAPIRequestAsync<object>(requestType, path, queryParams, content, useBasicAuthentication, bearerToken, rawOutput).ConfigureAwait(false);
		}

		/// <param name="requestType">GET, POST or PUT</param>
		/// <param name="path">relative url</param>
		/// <param name="queryParams">queryParams</param>
		/// <param name="content">must be null in case of GET</param>
		/// <param name="useBasicAuthentication">Not set if Bearer Token is used.</param>
		protected async Task<T> ProcessAPIRequestAsync<T>(RequestType requestType, string path, IDictionary<string, string> queryParams = null, object content = null, bool useBasicAuthentication = true, string bearerToken = null, Stream rawOutput = null) where T : class
		{
			HttpResponseMessage response = null;

			try
			{
				response = await this.GetAPIResponseAsync(requestType, path, queryParams, content, FENROMEXConfig.loadedConfig.API, useBasicAuthentication, bearerToken).ConfigureAwait(false);

				if (response.IsSuccessStatusCode)
				{
					// With rawOutput set, the body is copied into the stream and the method
					// returns null even on success.
					if (rawOutput != null)
						await response.Content.CopyToAsync(rawOutput).ConfigureAwait(false);
					else
						return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
				}
				else
				{
					// A non-success status is logged and recorded in LastError instead of
					// throwing; the caller gets null.
					this.LastError = PBX_API.ComposeAPILog(response, path, queryParams);
					Logs.AddErrorLog(this.LastError);
				}
			}
			catch (Exception ex)
			{
				// Any exception, including JSON errors, is caught so callers see null and read
				// LastError for the reason.
				this.LastError = PBX_API.ComposeAPIErrorLog(ex, path, queryParams);
				Logs.AddErrorLog(this.LastError);
			}
			finally
			{
				if (response != null)
					response.Dispose();
			}
			// Reached on failure or after streaming to rawOutput.
			return null;
		}

		private static string ComposeAPILog(HttpResponseMessage response, string path, IDictionary<string, string> queryParams)
		{
			return string.Format(
				"PBX API ({0}{1}): {2} - {3}",
				path,
				ComposeQueryParamsLog(queryParams),
				response.StatusCode,
				response.ReasonPhrase
			);
		}

		private static string ComposeAPIErrorLog(Exception ex, string path, IDictionary<string, string> queryParams)
		{
			string logText = ex.Message;

			if (ex is HttpException httpException)
				logText += " (" + httpException.ErrorCode.ToString() + " )";

			if (ex.InnerException is Exception innerException)
				logText += " {" + innerException.Message + " }";

			return string.Format(
				"PBX API ({0}{1}): {2}",
				path,
				ComposeQueryParamsLog(queryParams),
				logText
			);
		}

		private static string ComposeQueryParamsLog(IDictionary<string, string> queryParams)
		{
			var log = new StringBuilder();

			if (queryParams != null)
				foreach (var param in queryParams)
					log.Append(";" + param.Key + ":" + param.Value + ";");

			return log.ToString();
		}


		/// <summary>
		///	Request PUT - http://127.0.0.1/api/version/members/:member_id/login
		///	Параметр:
		///	Параметр		Описание
		///	member_id		ID пользователя
		///	Данные запроса:
		///	Параметр		Описание
		///	queue (query)	Id или Имя очереди
		///	line (body)		Линия (Sip-224,Dongle-1 ...)
		///	Ответ
		///	Code			Text			Описание
		///	200				OK				Успешно
		///	400				Bad Request		В случае, если не переданы необходимые параметры
		///	422				Unprocessable	В случае ошибок доступа к связанным сущностям(очередь, линия)
		/// </summary>
		/// <param name="memberId">ID пользователя</param>
		/// <param name="queueName">Имя очереди</param>
		/// <param name="line">Линия (Sip-224,Dongle-1 ...)</param>
		public async Task AgentLogin(string memberId, string queueName, string line)
		{
			// The queue goes in the query string while the line is sent as a form body field.
			var queryParams = new Dictionary<string, string>(2)
			{
				["queue"] = queueName
			};
			var content = new { line };

			// The result is discarded; failure shows only through LastError.
			await this.ProcessAPIRequestAsync(RequestType.Put, "members/" + memberId + "/login", queryParams, content).ConfigureAwait(false);
		}

		/// <summary>
		///	Request PUT - http://127.0.0.1/api/version/members/:member_id/logout
		///	Параметр:
		///	Параметр		Описание
		///	member_id		ID пользователя
		///	Данные запроса:
		///	Параметр		Описание
		///	queue (query)	Id или Имя очереди
		///	Ответ
		///	Code			Text			Описание
		///	200				OK				Успешно
		///	400				Bad Request		В случае, если не переданы необходимые параметры
		///	422				Unprocessable	В случае ошибок доступа к связанным сущностям(очередь, линия)
		/// </summary>
		/// <param name="memberId">ID пользователя</param>
		/// <param name="queueName">Имя очереди</param>
		public async Task AgentLogout(string memberId, string queueName)
		{
			var queryParams = new Dictionary<string, string>(1)
			{
				["queue"] = queueName
			};

			await this.ProcessAPIRequestAsync(RequestType.Put, "members/" + memberId + "/logout", queryParams).ConfigureAwait(false);
		}

		public async Task<IEnumerable<AgentListItem>> GetAgentListAsync()
		{
			return await ProcessAPIRequestAsync<IEnumerable<AgentListItem>>(RequestType.Get, "members").ConfigureAwait(false);
		}

		public async Task<IEnumerable<PauseListItem>> GetPausesListAsync()
		{
			return await ProcessAPIRequestAsync<IEnumerable<PauseListItem>>(RequestType.Get, "pauses").ConfigureAwait(false);
		}

		/// <summary>
		/// Gets the call history item of the call.
		/// </summary>
		/// <param name="uniqueId">Reference to the current call bit</param>
		public async Task<CallHistoryItem> GetCallHistoryAsync(string uniqueId)
		{
			var queryParams = new Dictionary<string, string>()
			{
				{ "uniqueId", uniqueId }
			};

			var callHistoryResult = await ProcessAPIRequestAsync<CallHistoryResult>(RequestType.Get, "calls", queryParams).ConfigureAwait(false);

			// Null-conditional guard: a null result or a null Items list yields null.
			if (callHistoryResult?.Items?.Any() == true)
				return callHistoryResult.Items.First();
			else
				return null;
		}

		/// <summary>
		/// Request PUT - members/:member_id/pause
		/// </summary>
		/// <param name="memberId">ID пользователя</param>
		/// <param name="queueName">Имя очереди, or null for all queues</param>
		/// <param name="reason">Pause reason</param>
		public async Task AgentPause(string memberId, string queueName, string reason)
		{
			// A null queue sends no query string, which the API treats as all queues.
			var queryParams = queueName == null ? null : new Dictionary<string, string>
			{
				["queue"] = queueName
			};
			var content = new { reason };

			await this.ProcessAPIRequestAsync(RequestType.Put, "members/" + memberId + "/pause", queryParams, content).ConfigureAwait(false);
		}

		/// <summary>
		/// Request PUT - members/:member_id/unpause
		/// </summary>
		/// <param name="memberId">ID пользователя</param>
		/// <param name="queueName">Имя очереди, or null for all queues</param>
		public async Task AgentUnpause(string memberId, string queueName)
		{
			var queryParams = queueName == null ? null : new Dictionary<string, string>
			{
				["queue"] = queueName
			};

			await this.ProcessAPIRequestAsync(RequestType.Put, "members/" + memberId + "/unpause", queryParams).ConfigureAwait(false);
		}

		/// <summary>
		///POST http://[domain]/api/v1/calls
		///Параметр					Описание
		///line (param: body | string)				Линия
		///to (param: body | string)				Номер
		///Код							Текст					Описание
		///200							OK				Успешно
		///400							Bad Request		В случае, если не переданы необходимые параметры
		/// </summary>
		/// <param name="line">Линия</param>
		/// <param name="to">Номер, на который следует позвонить</param>
		public async Task<MakeCallResult> MakeCall(string line, string to)
		{
			return await ProcessAPIRequestAsync<MakeCallResult>(RequestType.Post, "calls", content: new { type = "line", line, to }).ConfigureAwait(false);
		}

		/// <summary>
		/// POST http://[domain]/api/v1/auth/token
		/// Параметр				Описание
		/// line(param: body | string)		Линия
		/// Код				Текст			Описание
		/// 200				OK				Успешно
		/// </summary>
		/// <param name="line">Линия</param>
		public async Task<BearerAuthorization> Authorize(string line, DateTime utcNow)
		{
			var bearerAuth = await ProcessAPIRequestAsync<BearerAuthorization>(RequestType.Post, "auth/token", content: new { type = "line", line } ).ConfigureAwait(false);
			if (bearerAuth != null)
			{
				// Expiry is computed from the caller's clock, e.g. utcNow 10:00:00 with ExpiresIn
				// 3600 gives 11:00:00.
				lastBearerTokenExpiration = utcNow.AddSeconds(bearerAuth.ExpiresIn);
				lastBearerToken = bearerAuth.Token;
			}

			return bearerAuth;
		}

		/// <summary>
		/// GET http://[domain]/api/v1/records/:fileId/stream
		/// Параметр			Описание
		/// token(param: query, string)						Токен
		/// fileId(param: path | string)					ID Файла записи (Предоставляется в calls)
		/// Код				Текст			Описание
		/// 200				OK				Успешно
		/// </summary>
		/// <param name="uniqueId">ID Файла записи (Предоставляется в calls)</param>
		/// <param name="line">Line reference</param>
		public async Task<Stream> GetRecordContentAsync(string uniqueId, string line)
		{
			var utcNow = DateTime.UtcNow;
			// Re-authorizes only once the stored expiry has passed; the token is used right up to
			// that moment.
			if (lastBearerTokenExpiration < utcNow)
				await Authorize(line, utcNow).ConfigureAwait(false);

			// The caller owns this stream; it is returned rewound to the start of the written
			// data.
			Stream result = new MemoryStream();

			// Uses the bearer token instead of basic authentication; if authorization failed the
			// token may be stale or null.
			await ProcessAPIRequestAsync(RequestType.Get, "records/" + uniqueId + "/stream", useBasicAuthentication: false, bearerToken: lastBearerToken, rawOutput: result).ConfigureAwait(false);
			result.Position = 0;

			return result;
		}

		/// <summary>
		/// GET - http://[domain]/api/v1/members/:member_id/status
		/// Параметр			Описание
		/// member_id(path)		ID пользователя 
		/// queue(query)	Id или Имя очереди
		/// [{queue_id}]
		/// state_agent[status]		string	available, ringinuse, ringing, inuse, busy; unavailable или undefined. Можно передавать несколько значений.
		/// state_agent[paused]		bool	
		/// state_agent[loggedin]	bool  
		/// queue_call_count		int	Длина очереди  
		///	login_time_total		seconds	Общее время зарегистрированного состояния логина длительной неактивности(ожидание часов и т. д.)
		///	login_time_paused		seconds	Общее время нахождения в состоянии паузы
		///	login_time_talk			seconds	Время, проведенное в режиме разговора
		///	login_time_talk_average	seconds	Рассчетное время среднего разговора
		///	login_time_talk_assumed	seconds	Чистое время разговора + статистическое среднее значение для исходящих звонков.
		///	login_time_remainder	seconds	Оставшееся время New = Login_time_total - (login_time_paused + login_time_talk_assumed)
		///	login_calls_answered	int	Принятые вызовы
		///	login_calls_remainder	int	If = 0 then login_time_remainder = 0 else login_time_remainder / login_calls_remainder
		///	member_status			string	0 – нет очереди; 1 – свободен; 2 – занят; 5 – не беспокоить; – – не зарегистрирован
		/// Код				Текст			Описание
		/// 200				OK				Успешно
		/// 500				Internal Server	Ошибка на сервєра.
		/// </summary>
		/// <param name="memberId">ID пользователя</param>
		public async Task<IDictionary<string, AgentStatusQueueContent>> GetAgentStatusAsync(string memberId)
		{
			var result = await ProcessAPIRequestAsync<JObject>(RequestType.Get, "members/" + memberId + "/status").ConfigureAwait(false);
			if (result != null)
			{
				const string yes = "yes";
				// The response is an object keyed by queue, each value holding that queue's flags.
				var	operatingQueues = new Dictionary<string, AgentStatusQueueContent>(result.Count);
				foreach (var queueProperty in result.Properties())
				{
					var queueOutput = queueProperty.Value.ToObject<JObject>();
					var parsedState = new AgentStatusQueueContent
					{
					};

					foreach (var queueOutputProperty in queueOutput.Properties())
					{
						switch (queueOutputProperty.Name)
						{
							case "loggedin":
								// A flag is true only for the exact string "yes"; any other value
								// or a missing property leaves it false.
								parsedState.LoggedIn = queueOutputProperty.Value.ToObject<string>() == yes;
								break;
							case "pause":
								parsedState.Paused = queueOutputProperty.Value.ToObject<string>() == yes;
								break;
							case "incall":
								parsedState.InCall = queueOutputProperty.Value.ToObject<string>() == yes;
								break;
						}
					}

					// The queue name from the response becomes the key; duplicates would throw,
					// but JSON property names are unique here.
					operatingQueues.Add(queueProperty.Name, parsedState);
				}

				return operatingQueues;
			}

			return null;
		}

		public class MakeCallResult
		{
			public string UniqueId;
		}

		public class BearerAuthorization
		{
			public string Token;

			[JsonProperty("expires_in")]
			public int ExpiresIn;
		}

		public class AgentStatusQueueContent
		{
			public bool LoggedIn;
			public bool Paused;
			public bool InCall;
		}

		public class AgentListItem
		{
			public string AgentId;
			public IEnumerable<string> Queues;
		}

		public class PauseListItem
		{
			public string Reason;
			public string Billable;
			public string Description;
		}

		public class CallHistoryResult
		{
			public IEnumerable<CallHistoryItem> Items;
		}

		public class CallHistoryItem
		{
			public DateTime CallDate;
			public string CLID;
			public string SRC;
			public string DST;
			public int Duration;
			public string Disposition;
			public string UniqueId;
			public string Filename;
			public string Way;
			public string Line;
			public string Hangupcause;
			public string PeerIp;
			public string RecvIp;
			public string UserAgent;
			public DateTime Stamp;
			public string LinkedId;
			public string Id;
			public string CallId;
		}

		public enum RequestType
		{
			Get,
			Post,
			Put
		}

		private static class HttpUtility
		{
			private const Int32 INITIAL_CAPACITY = 50;

			public static Dictionary<string, string> ParseQueryString(Uri uri)
			{
				// Splits on '&' and '='; pairs without exactly one '=' (e.g. "a" or "a=b=c") are
				// dropped.
				var queries = uri.Query
					.Substring(uri.Query.IndexOf('?') + 1)
					.Split('&')
					.Select(o => o.Split('='))
					.Where(items => items.Count() == 2);

				var result = queries.ToDictionary(pair => Uri.UnescapeDataString(pair[0]), pair => Uri.UnescapeDataString(pair[1]));
				return result;
			}

			public static string QueryToString(Dictionary<string, string> query)
			{
				var resultBuilder = new StringBuilder(INITIAL_CAPACITY);

				Int32 itemIndex = 0;

				foreach (var item in query)
				{
					// Only values are escaped; keys are written as given.
					resultBuilder.Append(item.Key + "=" + Uri.EscapeDataString(item.Value));

					// Adds '&' between items but not after the last, e.g. two items give
					// "a=1&b=2".
					if (++itemIndex < query.Count)
						resultBuilder.Append('&');
				}

				return resultBuilder.ToString();
			}
		}
	}
}
