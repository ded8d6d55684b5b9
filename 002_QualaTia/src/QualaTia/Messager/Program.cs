/*
 * Runs the hidden message form as the application's main window.
 */
using System;
using System.Windows.Forms;

namespace QualaTia.Messager
{
	internal static class Program
	{
		[MTAThread]
		private static void Main()
		{
			Application.Run(new Messager());
		}
	}
}
