/*
 * Entry point: runs the main form's message loop on an MTA thread.
 */
using System;
using System.Windows.Forms;

using GarroTo.Controls;
using GarroTo.Tools;

namespace QualaTia
{
	internal static class Program
	{
		[MTAThread]
		static void Main()	{
			Application.Run(new FormTheMain());
		}
	}
}
