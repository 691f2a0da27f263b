// Stand-in for the Facebook SDK (a sign-in service, not rebuilt): Init is ready at once, Login signs
// in unless a test's own call told the next login to cancel or fail, and Feed prints and records the
// post instead of sending it.
using System;
using System.Collections.Generic;

namespace Facebook
{
	public delegate void InitDelegate();
	public delegate void FacebookDelegate(FBResult result);

	public class FBResult
	{
		public string Error;
	}

	public static class FB
	{
		static bool cancelNextLogin;
		static string nextLoginError;

		public static bool IsLoggedIn { get; private set; }

		/// <summary>Every post, as "name: description (link)".</summary>
		public static readonly List<string> posts = new List<string>();

		/// <summary>For tests: makes the next login cancelled by the player, or failed with the error.</summary>
		public static void SetNextLogin(bool cancel, string error)
		{
			cancelNextLogin = cancel;
			nextLoginError = error;
		}

		/// <summary>For tests: ends the session.</summary>
		public static void LogOut()
		{
			IsLoggedIn = false;
		}

		public static void Init(InitDelegate onInitComplete)
		{
			onInitComplete();
		}

		public static void Login(string scope, FacebookDelegate callback)
		{
			FBResult result = new FBResult();
			if (nextLoginError != null)
			{
				result.Error = nextLoginError;
			}
			else if (!cancelNextLogin)
			{
				IsLoggedIn = true;
			}
			Console.WriteLine("facebook: " + (result.Error != null ? "login failed" : IsLoggedIn ? "logged in" : "login cancelled"));
			SetNextLogin(false, null);
			callback(result);
		}

		public static void Feed(string link = "", string linkName = "", string linkCaption = "", string linkDescription = "", string picture = "", Dictionary<string, string[]> properties = null)
		{
			string post = linkName + ": " + linkDescription + " (" + link + ")";
			posts.Add(post);
			Console.WriteLine("facebook feed: " + post);
		}
	}
}
