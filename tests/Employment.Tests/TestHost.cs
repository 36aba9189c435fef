/*
 * Runs one FormMain per test in a private APPDATA folder, talking to a Python server over a copy
 * of the given JSON. A WinForms timer closes every extra window with OK and keeps its text in
 * Messages, so start-up and actions that open dialogs do not block. Pump runs the message loop
 * until a condition holds, while Call and Get reach private members of the form by reflection.
 * Dispose undoes all of this.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Employment;
using Xunit;

// One window at a time: every test starts its own FormMain and server stand-in.
[assembly: CollectionBehavior(DisableTestParallelization = true, MaxParallelThreads = 1)]

namespace Employment.Tests
{
	/// <summary>
	/// Starts the server stand-in on a copy of a data file, points a fresh APPDATA folder at it
	/// and runs FormMain's start as the program does.
	/// </summary>
	public sealed class TestHost : IDisposable
	{
		/// <summary>
		/// Walks up from the test binaries to the first folder that holds stubs/server.py.
		/// </summary>
		public static readonly string Root = FindRoot();
		/// <summary>
		/// A new folder per host, so tests share no files.
		/// </summary>
		public readonly string AppData = Path.Combine(Path.GetTempPath(), "emp" + Guid.NewGuid().ToString("N"));
		public readonly string DataFile;
		public readonly string DsIni;
		public readonly FormMain Form;
		public readonly List<string> Messages = new List<string>();
		private readonly Process server;
		private readonly string oldAppData = Environment.GetEnvironmentVariable("APPDATA");
		private Func<System.Windows.Forms.Form, bool> handler;
		private Timer timer;

		public TestHost() : this(File.ReadAllText(Path.Combine(Root, "stubs", "data.json"))) {}

		public TestHost(string json, string extraIni = "")
		{
			Directory.CreateDirectory(Path.Combine(AppData, "AETR Control", "DiscScanner"));
			DataFile = Path.Combine(AppData, "data.json");
			File.WriteAllText(DataFile, json);
			// Port 0 leaves the choice of port to the server.
			server = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(Root, "stubs", "server.py") + "\" --port 0 --data \"" + DataFile + "\"")
				{ UseShellExecute = false, RedirectStandardOutput = true });
			// The port is the third space-separated word of the server's first output line.
			string port = server.StandardOutput.ReadLine().Split(' ')[2];
			DsIni = Path.Combine(AppData, "AETR Control", "DiscScanner", "DiscScanner.ini");
			// The ini and APPDATA must be set before FormMain is built, as its start reads them.
			File.WriteAllText(DsIni, "[GENERAL]\r\nServer=http://127.0.0.1:" + port + "/\r\nProgramID=T1\r\n" + extraIni);
			Environment.SetEnvironmentVariable("APPDATA", AppData);

			// A WinForms timer ticks only while messages are pumped, which Pump and modal dialog
			// loops both do.
			timer = new Timer { Interval = 50 };
			timer.Tick += delegate { Answer(); };
			timer.Start();
			Form = new FormMain();
			Form.Show();
			// Start-up is done once the cards have arrived, or after 5 s.
			Pump(() => Get<DataEmployment>("DATA").ListCards.Count > 0, 5000);
		}

		/// <summary>
		/// While fn runs, each window that opens besides the main one goes to the handler; one it
		/// leaves open is closed with OK after its text is kept in Messages.
		/// </summary>
		public void AnswerDialogs(Func<System.Windows.Forms.Form, bool> dialogHandler, Action fn)
		{
			handler = dialogHandler;
			try { fn(); } finally { handler = null; }
		}

		private void Answer()
		{
			// A copy, because closing a dialog changes OpenForms during the loop.
			foreach (System.Windows.Forms.Form f in new List<System.Windows.Forms.Form>(EnumerateForms()))
			{
				// The Tag mark keeps a window from being handled twice before it closes.
				if (f == Form || !f.Visible || f.Tag as string == "answered") continue;
				if (handler != null && handler(f)) { f.Tag = "answered"; continue; }
				// Windows with a private msgbox_text field give that text; others give their
				// caption.
				FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
				Messages.Add(text != null ? (string)text.GetValue(f) : f.Text);
				f.Tag = "answered";
				f.DialogResult = DialogResult.OK;
			}
		}

		private static IEnumerable<System.Windows.Forms.Form> EnumerateForms()
		{
			foreach (System.Windows.Forms.Form f in Application.OpenForms) yield return f;
		}

		public void Pump(Func<bool> until, int ms)
		{
			Stopwatch sw = Stopwatch.StartNew();
			// Ends on the condition or the timeout without failing.
			while (!until() && sw.ElapsedMilliseconds < ms) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
			Application.DoEvents();
		}

		public object Call(string method, params object[] args)
		{
			MethodInfo m = typeof(FormMain).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
			return m.Invoke(Form, args);
		}

		public T Get<T>(string field)
		{
			return (T)typeof(FormMain).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Form);
		}

		public string ServerData()
		{
			return File.ReadAllText(DataFile);
		}

		private static string FindRoot()
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			while (!File.Exists(Path.Combine(dir, "stubs", "server.py"))) dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
			return dir;
		}

		public void Dispose()
		{
			// The timer stops first so it cannot touch windows while they close; APPDATA is
			// restored before the folder is deleted.
			timer.Dispose();
			Form.Close();
			Form.Dispose();
			try { server.Kill(); } catch {}
			Environment.SetEnvironmentVariable("APPDATA", oldAppData);
			try { Directory.Delete(AppData, true); } catch {}
		}
	}
}
