/*
 * Checks that a warning text holding slashes and exclamation marks reaches the Messager process's
 * command line and decodes back to the same text.
 */
using System;
using System.Reflection;
using System.Text.RegularExpressions;
using Xunit;

namespace QualaTia.Tests
{
	public class NotificationsTests
	{
		[Fact]
		public void AMessageWithSlashesAndExclamationsReachesTheMessagerWhole()
		{
			DemoHost.Connect();
			const string text = "Путь a/b/c! Важно!!";
			// The private ClearMsg is fetched by reflection to turn command-line fields back into
			// plain text.
			MethodInfo clearMsg = typeof(Messager.Messager).GetMethod("ClearMsg", BindingFlags.NonPublic | BindingFlags.Instance);
			using (Messager.Messager messager = new Messager.Messager())
			{
				string cmd = DemoHost.RecordMessagerCommandLine(recorded =>
				{
					// The static ShowWarning is found by type name in the main assembly; the
					// recording must report within 10 seconds.
					typeof(FormTheMain).Assembly.GetType("QualaTia.Notifications").GetMethod("ShowWarning").Invoke(null, new object[] { text });
					Assert.True(DemoHost.WaitFor(recorded, 10000));
				});
				// In MessagerPattern, group 2 holds the caption, group 3 the message and group 4
				// the kind.
				Match m = Regex.Match(cmd, DemoHost.MessagerPattern);
				Assert.True(m.Success);
				Assert.Equal(text, clearMsg.Invoke(messager, new object[] { m.Groups[3].Value.Trim() }));
				Assert.Equal(TxtLib.capWarning, clearMsg.Invoke(messager, new object[] { m.Groups[2].Value.Trim() }));
				Assert.Equal("Warning", m.Groups[4].Value);
			}
		}
	}
}
