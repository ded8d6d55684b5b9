using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace QualaTia.Tests
{
	public class MainWindowTests
	{
		static object Field(object o, string name)
		{
			return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		static void Click(object form, string menuItem)
		{
			((MenuItem)Field(form, menuItem)).PerformClick();
		}

		[Fact]
		public void About_ShowsVersionEditionAdapterAndOpensItsLinks()
		{
			DemoHost.Connect();
			using (FormAbout about = new FormAbout())
			{
				string program = ((Label)Field(about, "labelProgramInfo")).Text;
				Assert.Contains(VersionInfo.strVersion, program);
				Assert.Contains("Демо-версия", program);
				Assert.Equal("Тип: 01.01\nПрошивка: 01", ((Label)Field(about, "labelAdapterInfo")).Text);
				Assert.Contains("тип 01.01, прошивка 01", ((Label)Field(about, "labelCompatibleAdapters")).Text);

				Assert.Equal("http://www.engine-tool.example/", DemoHost.CaptureOpenedUrl(() => Click(about, "menuItemProgramSite")));
				Assert.Equal("http://www.vendor-lab.example/products/autoserv/", DemoHost.CaptureOpenedUrl(() => Click(about, "menuItemDeveloperSite")));
			}
		}
	}
}
