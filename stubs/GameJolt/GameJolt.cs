// Stand-in for the GameJolt game service and its Unity API: the signed-in user, score tables and
// trophies, kept in memory for the program's run, with only the members that the game's scripts and
// the start call. Sign-in takes the user that the environment variable GAMEJOLT_USER names. Not the
// service.
using System;
using System.Collections.Generic;
using System.Linq;
using GameJolt.API.Core;
using GameJolt.API.Objects;

namespace GameJolt.API.Objects {
	public class User {
		public string Name;
	}

	public class Score {
		public string PlayerName;
		public int Value;
	}

	public class Trophy {
		public string Title;
		public bool Unlocked;

		public void Unlock(Action<bool> callback) {
			Unlocked = true;
			callback(true);
		}
	}
}

namespace GameJolt.API.Core {
	/// <summary>
	/// The service's tables: scores by table id, the game's trophies by id, and each user's trophies.
	/// </summary>
	public static class Tables {
		public static readonly Dictionary<int, List<Score>> Scores = new Dictionary<int, List<Score>>();
		public static readonly SortedDictionary<int, string> Trophies = new SortedDictionary<int, string>();
		public static readonly Dictionary<string, Trophy> UserTrophies = new Dictionary<string, Trophy>();

		public static Trophy UserTrophy(string user, int id) {
			var key = user + "/" + id;
			if (!UserTrophies.ContainsKey(key))
				UserTrophies[key] = new Trophy { Title = Trophies[id] };
			return UserTrophies[key];
		}
	}
}

namespace GameJolt.API {
	public class Manager {
		public static readonly Manager Instance = new Manager();

		public User CurrentUser;
	}

	public static class Scores {
		public static void Add(int value, string text, int tableID, string extraData, Action<bool> callback) {
			Add(value, text, Manager.Instance.CurrentUser.Name, tableID, extraData, callback);
		}

		public static void Add(int value, string text, string guestName, int tableID, string extraData, Action<bool> callback) {
			if (!Tables.Scores.ContainsKey(tableID))
				Tables.Scores[tableID] = new List<Score>();
			Tables.Scores[tableID].Add(new Score { PlayerName = guestName, Value = value });
			callback(true);
		}

		/// <summary>
		/// Calls back with the table's scores, best first, at most limit.
		/// </summary>
		public static void Get(Action<Score[]> callback, int tableID, int limit) {
			var scores = Tables.Scores.ContainsKey(tableID) ? Tables.Scores[tableID] : new List<Score>();
			callback(scores.OrderByDescending(s => s.Value).Take(limit).ToArray());
		}
	}

	public static class Trophies {
		/// <summary>
		/// Calls back with the signed-in user's trophy of that id, or null where the game has none.
		/// </summary>
		public static void Get(int id, Action<Trophy> callback) {
			var user = Manager.Instance.CurrentUser;
			callback(user == null || !Tables.Trophies.ContainsKey(id) ? null : Tables.UserTrophy(user.Name, id));
		}
	}
}

namespace GameJolt.UI {
	public class Manager {
		public static readonly Manager Instance = new Manager();

		/// <summary>
		/// Stands in for the sign-in window: signs in the user that GAMEJOLT_USER names.
		/// </summary>
		public void ShowSignIn(Action<bool> callback) {
			var name = Environment.GetEnvironmentVariable("GAMEJOLT_USER");
			if (!string.IsNullOrEmpty(name))
				API.Manager.Instance.CurrentUser = new User { Name = name };
			callback(!string.IsNullOrEmpty(name));
		}

		public void ShowTrophies() {
			var user = API.Manager.Instance.CurrentUser.Name;
			Console.WriteLine("Trophies of " + user + ":");
			foreach (var id in Tables.Trophies.Keys) {
				var trophy = Tables.UserTrophy(user, id);
				Console.WriteLine("  " + trophy.Title + (trophy.Unlocked ? ": unlocked" : ": locked"));
			}
		}
	}
}
