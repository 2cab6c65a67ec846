using System;
using System.IO;
using GoogleServices;
using rgo150k;

namespace Security.Tests
{
	/// <summary>
	/// One stand-in Google server for all Drive tests, with XGO.BaseUrl pointed at it.
	/// </summary>
	internal static class DriveServer
	{
		public const string Token = "test-access-token";

		private static readonly Lazy<GoogleServer> server = new Lazy<GoogleServer>(() =>
		{
			var s = new GoogleServer(Token);
			s.Start();
			XGO.BaseUrl = s.BaseUrl;
			return s;
		});

		public static GoogleServer Server => server.Value;

		public static XGO Client(string token = Token)
		{
			var unused = Server;
			var drive = new XGO(null, null);
			((XIb)drive).F("Bearer " + token);
			return drive;
		}

		public static string TempFile(string name, byte[] content)
		{
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			string path = Path.Combine(dir, name);
			File.WriteAllBytes(path, content);
			return path;
		}
	}
}
