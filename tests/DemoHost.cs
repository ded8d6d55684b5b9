using System;
using System.IO;
using System.Reflection;
using System.Threading;
using QualaTia.ScanProc;

namespace QualaTia.Tests
{
	/// <summary>
	/// Test helper: loads the DEMO scan-processor library the way the main window does (TaskMan)
	/// and connects to its adapter through the program's own Connect processor.
	/// </summary>
	internal static class DemoHost
	{
		const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

		/// <summary>A private field of the object, declared by its class or a base class</summary>
		public static object Field(object o, string name)
		{
			return FieldOf(o, name).GetValue(o);
		}

		public static void SetField(object o, string name, object value)
		{
			FieldOf(o, name).SetValue(o, value);
		}

		static FieldInfo FieldOf(object o, string name)
		{
			for (Type t = o.GetType(); ; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, Private);
				if (f != null)
					return f;
			}
		}

		/// <summary>A private method of the object, as its handlers are called</summary>
		public static object Call(object o, string method, params object[] args)
		{
			return o.GetType().GetMethod(method, Private).Invoke(o, args);
		}

		public static void Connect()
		{
			if (FormTheMain.taskMan == null)
				FormTheMain.taskMan = new TaskMan(null);
			AppProperties.AdapterSerialNo = "DEMO-DEMO-DEMO-DEMO";
			AppProperties.COMPortNo = 3;
			if (ScanChain.adapterIdentAccepted && ECUDataGateway.thePort != null)
				return;

			Connect connect = new Connect();
			ScanChain chain = new ScanChain(new ScanProcessor[] { connect }, true);
			for (int i = 0; i < 200 && !Completed(connect); i++)
				Thread.Sleep(100);
			chain.Stop(true);
		}

		static bool Completed(Connect connect)
		{
			lock (connect.ScanDataLocker)
				return connect.ProcessCompleted;
		}

		/// <summary>Waits until the condition holds, or gives up after the timeout.</summary>
		public static bool WaitFor(Func<bool> condition, int timeoutMs)
		{
			for (int waited = 0; !condition(); waited += 50)
			{
				if (waited >= timeoutMs)
					return false;
				Thread.Sleep(50);
			}
			return true;
		}

		/// <summary>The pattern QualaTia.Messager reads its command line with</summary>
		public const string MessagerPattern = "^(\"\")*\\s*/cap:([^/]*)\\s*/msg:([^/]*)\\s*/tp:([^/]*)\\s*$";

		/// <summary>
		/// Puts a stand-in QualaTia.Messager.exe in the program's folder, one that writes down the
		/// command line it was started with (as the real one reads it), runs the action with a
		/// "written yet" check to wait on, puts the real one back and returns the command line.
		/// </summary>
		public static string RecordMessagerCommandLine(Action<Func<bool>> run)
		{
			string dir = AppProperties.GetAppFolder(), exe = Path.Combine(dir, "QualaTia.Messager.exe");
			string got = Path.Combine(dir, "messager.txt"), saved = exe + ".saved";
			if (File.Exists(exe))
				File.Move(exe, saved);
			try
			{
				System.CodeDom.Compiler.CompilerParameters cp = new System.CodeDom.Compiler.CompilerParameters(new string[] { Path.Combine(dir, "GarroTo.dll") }, exe);
				cp.GenerateExecutable = true;
				if (new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(cp,
					"class M { static void Main() { System.IO.File.WriteAllText(@\"" + got + "\", GarroTo.Tools.ShellStuff.GetCommandLine()); } }").Errors.HasErrors)
					throw new InvalidOperationException("the stand-in Messager did not compile");
				run(() => File.Exists(got) && new FileInfo(got).Length > 0);
				return File.Exists(got) ? File.ReadAllText(got) : null;
			}
			finally
			{
				File.Delete(exe);
				File.Delete(got);
				if (File.Exists(saved))
					File.Move(saved, exe);
			}
		}

		/// <summary>
		/// Puts a recording "explorer" first on PATH, runs the action and returns the URLs that
		/// the program handed to it.
		/// </summary>
		public static string CaptureOpenedUrl(Action action)
		{
			string dir = Path.Combine(Path.GetTempPath(), "qt-explorer-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			string log = Path.Combine(dir, "urls.txt");
			File.WriteAllText(Path.Combine(dir, "explorer"), "#!/bin/sh\necho \"$1\" >> '" + log + "'\n");
			System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(dir, "explorer")).WaitForExit();
			string path = Environment.GetEnvironmentVariable("PATH");
			Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
			try
			{
				action();
				WaitFor(() => File.Exists(log), 5000);
				return File.Exists(log) ? File.ReadAllText(log).Trim() : null;
			}
			finally
			{
				Environment.SetEnvironmentVariable("PATH", path);
			}
		}
	}
}
