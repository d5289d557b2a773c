// Stand-in for the password manager's self-service web services AuthSvc.asmx (question-based
// authentication), PwdResetSvc.asmx (account unlock, password reset) and KeyRecoverySvc.asmx (user
// key recovery), SOAP on 127.0.0.1, over a data file of users, their security questions and answers
// and their lock state. Faults name the service's exception types, as the site's SoapFaultConverter
// reads them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using StandIn.Soap;

namespace StandIn.PasswordManager
{
	/// <summary>
	/// Data file: &lt;passwordManager maxAttempts= maskAnswers= confirmAnswers= minPasswordLength=&gt;
	/// with &lt;user name= domain= password= [locked=] [disabled=] [selfServiceLocked=]
	/// tasks="AccountUnlock AccountPasswordReset" [keyRecovery="QBA"]&gt; holding
	/// &lt;question answer="..."&gt;text&lt;/question&gt; elements. Answers are compared without
	/// case. maxAttempts wrong answers in a row lock the user out of self service. A new password
	/// needs minPasswordLength characters of three of the kinds upper, lower, digit and other, and
	/// must not hold the user name. State is kept in memory while the service runs.
	/// </summary>
	public sealed class PasswordManagerService
	{
		public const string NS = "http://obrotro.com/PasswordManager/Service/";
		private const string UNABLE = "System.Web.Services.Protocols.SoapException: Server was unable to process request. ---> ";
		private const string QBASED = "Obrotro.PasswordManager.Service.WSAuth.Authenticators.QBased.";
		private const string ENTITIES = "Obrotro.PasswordManager.Service.WSAuth.Entities.Exceptions.";
		private const string AUTHORITY = "Obrotro.PasswordManager.Service.SSPR.AuthAuthority.";
		private const string NOT_CONFIGURED = "Obrotro.PasswordManager.Service.WSAuth.Utils.Exceptions.ServiceHasNotBeenConfiguredForUserException";

		private sealed class User
		{
			public string Name, Domain, Password, KeyRecovery, KeyPassword;
			public bool Locked, Disabled, SelfServiceLocked;
			public HashSet<string> Tasks;
			public List<KeyValuePair<string, string>> Questions;
			public int Failures;
		}

		private sealed class Ticket
		{
			public User User;
			public string Task;
			public int Next = 1;
			public bool Authenticated;
		}

		private readonly List<User> users;
		private readonly int maxAttempts, minPasswordLength;
		private readonly bool maskAnswers, confirmAnswers;
		private readonly Dictionary<string, Ticket> tickets = new Dictionary<string, Ticket>();
		private readonly SoapListener listener;

		public PasswordManagerService(string dataFile, int port)
		{
			XElement root = XDocument.Load(dataFile).Root;
			maxAttempts = (int?) root.Attribute("maxAttempts") ?? 3;
			minPasswordLength = (int?) root.Attribute("minPasswordLength") ?? 8;
			maskAnswers = (bool?) root.Attribute("maskAnswers") ?? true;
			confirmAnswers = (bool?) root.Attribute("confirmAnswers") ?? false;
			users = root.Elements("user").Select(u => new User
			{
				Name = (string) u.Attribute("name"),
				Domain = (string) u.Attribute("domain") ?? "",
				Password = (string) u.Attribute("password"),
				KeyRecovery = (string) u.Attribute("keyRecovery"),
				KeyPassword = (string) u.Attribute("password"),
				Locked = (bool?) u.Attribute("locked") ?? false,
				Disabled = (bool?) u.Attribute("disabled") ?? false,
				SelfServiceLocked = (bool?) u.Attribute("selfServiceLocked") ?? false,
				Tasks = new HashSet<string>(((string) u.Attribute("tasks") ?? "").Split((char[]) null, StringSplitOptions.RemoveEmptyEntries), StringComparer.OrdinalIgnoreCase),
				Questions = u.Elements("question").Select(q => new KeyValuePair<string, string>(q.Value.Trim(), (string) q.Attribute("answer"))).ToList()
			}).ToList();
			listener = new SoapListener(port, NS, NS, answer);
		}

		public int Port { get { return listener.Port; } }

		public void Start() { listener.Start(); }

		public void Stop() { listener.Stop(); }

		private static SoapFault fault(string exceptionType, string message)
		{
			return new SoapFault("Server", UNABLE + exceptionType + ": " + message);
		}

		private XElement answer(string path, string operation, Dictionary<string, string> args)
		{
			string service = path.Substring(path.LastIndexOf('/') + 1).ToLowerInvariant();
			lock (this)
			{
				switch (service + " " + operation)
				{
					case "authsvc.asmx StartQBAuthentication":
						return start(arg(args, "userName"), arg(args, "domain"), arg(args, "task"));
					case "authsvc.asmx GetQuestion":
						return new XElement(XNamespace.Get(NS) + "GetQuestionResult", question(ticket(args), number(args)).Key);
					case "authsvc.asmx AnswerQuestion":
						return new XElement(XNamespace.Get(NS) + "AnswerQuestionResult", answerQuestion(ticket(args), number(args), arg(args, "answer")) ? "true" : "false");
					case "pwdresetsvc.asmx UnlockAccount":
						unlock(authenticated(ticket(args), "AccountUnlock"));
						return null;
					case "pwdresetsvc.asmx ResetPassword":
						reset(authenticated(ticket(args), "AccountPasswordReset"), arg(args, "newPassword"));
						return null;
					case "keyrecoverysvc.asmx RecoverKey":
						recoverKey(authenticated(ticket(args), null), arg(args, "ukrName"));
						return null;
				}
			}
			throw new SoapFault("Client", "Server did not recognize the operation " + operation + " of " + path);
		}

		private static string arg(Dictionary<string, string> args, string name)
		{
			string value;
			return args.TryGetValue(name, out value) ? value : null;
		}

		private static int number(Dictionary<string, string> args)
		{
			int n;
			if (!int.TryParse(arg(args, "questionNumber"), out n))
			{
				throw new SoapFault("Client", "questionNumber is not a number");
			}
			return n;
		}

		private XElement start(string userName, string domain, string task)
		{
			if (!users.Any(u => string.Equals(u.Domain, domain ?? "", StringComparison.OrdinalIgnoreCase)))
			{
				throw fault("Obrotro.PasswordManager.Service.Security.CannotResolveDomainNameException", "Cannot resolve the domain name " + domain);
			}
			User user = users.FirstOrDefault(u => string.Equals(u.Name, userName, StringComparison.OrdinalIgnoreCase) && string.Equals(u.Domain, domain ?? "", StringComparison.OrdinalIgnoreCase));
			if (user == null)
			{
				throw fault("Obrotro.PasswordManager.SyncPointClient.Exceptions.SPLocationNotFoundException", "No user " + userName + " in " + domain);
			}
			if (user.Disabled)
			{
				throw fault(AUTHORITY + "AAUserDisabledException", "The account is disabled");
			}
			if (task == null || !user.Tasks.Contains(task))
			{
				throw fault(NOT_CONFIGURED, task + " has not been configured for the user");
			}
			if (user.Questions.Count == 0)
			{
				throw fault(QBASED + "QBAuthRegNotFoundException", "The user has not registered security questions");
			}
			if (user.SelfServiceLocked)
			{
				throw fault(ENTITIES + "SSAULockoutException", "The user is locked out of self service");
			}
			string token = Guid.NewGuid().ToString("N");
			tickets[token] = new Ticket { User = user, Task = task };
			XNamespace ns = NS;
			return new XElement(ns + "StartQBAuthenticationResult",
				new XElement(ns + "AuthToken", token),
				new XElement(ns + "QuestionCount", user.Questions.Count),
				new XElement(ns + "MaskAnswers", maskAnswers ? "true" : "false"),
				new XElement(ns + "ConfirmAnswers", confirmAnswers ? "true" : "false"));
		}

		private Ticket ticket(Dictionary<string, string> args)
		{
			Ticket t;
			string token = arg(args, "authToken");
			if (token == null || !tickets.TryGetValue(token, out t))
			{
				throw fault(ENTITIES + "ExpiredAuthTokenException", "The authentication token has expired");
			}
			return t;
		}

		private static KeyValuePair<string, string> question(Ticket t, int n)
		{
			if (n != t.Next || n > t.User.Questions.Count)
			{
				throw new SoapFault("Client", "Question " + n + " is not the current question");
			}
			return t.User.Questions[n - 1];
		}

		/// <summary>True when the last question has been answered right.</summary>
		private bool answerQuestion(Ticket t, int n, string answerText)
		{
			if (t.User.SelfServiceLocked)
			{
				throw fault(QBASED + "AnswerLockoutException", "The user is locked out of self service");
			}
			KeyValuePair<string, string> q = question(t, n);
			if (!string.Equals((answerText ?? "").Trim(), q.Value, StringComparison.OrdinalIgnoreCase))
			{
				t.User.Failures++;
				int remaining = maxAttempts - t.User.Failures;
				if (remaining <= 0)
				{
					t.User.SelfServiceLocked = true;
					throw fault(QBASED + "AnswerLockoutException", "Too many wrong answers; the user is locked out of self service");
				}
				throw fault(QBASED + "InvalidAnswerException", "The answer is wrong. AttemptsRemaining=" + remaining);
			}
			t.Next++;
			if (t.Next > t.User.Questions.Count)
			{
				t.Authenticated = true;
				t.User.Failures = 0;
			}
			return t.Authenticated;
		}

		/// <summary>The ticket's user, when the ticket is authenticated (for the task, if one is named).</summary>
		private static User authenticated(Ticket t, string task)
		{
			if (!t.Authenticated || (task != null && !string.Equals(t.Task, task, StringComparison.OrdinalIgnoreCase)))
			{
				throw fault(NOT_CONFIGURED, "The token is not authenticated for " + (task ?? "this service"));
			}
			return t.User;
		}

		private static void unlock(User user)
		{
			if (!user.Locked)
			{
				throw fault(NOT_CONFIGURED, "The account is not locked out");
			}
			user.Locked = false;
		}

		private void reset(User user, string newPassword)
		{
			string password = newPassword ?? "";
			int kinds = (password.Any(char.IsUpper) ? 1 : 0) + (password.Any(char.IsLower) ? 1 : 0)
				+ (password.Any(char.IsDigit) ? 1 : 0) + (password.Any(c => !char.IsLetterOrDigit(c)) ? 1 : 0);
			if (password.Length < minPasswordLength || kinds < 3 || password.IndexOf(user.Name, StringComparison.OrdinalIgnoreCase) >= 0)
			{
				throw fault(AUTHORITY + "AABadPasswordException", "The password does not meet the password policy");
			}
			user.Password = password;
		}

		/// <summary>The user's key, protected by the old password, is protected by the new one.</summary>
		private static void recoverKey(User user, string ukrName)
		{
			if (user.KeyRecovery == null || !string.Equals(user.KeyRecovery, ukrName, StringComparison.OrdinalIgnoreCase))
			{
				throw fault(ENTITIES + "UKRRegNotFoundException", "The user is not registered for " + ukrName + " key recovery");
			}
			user.KeyPassword = user.Password;
		}
	}
}
