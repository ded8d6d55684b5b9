/*
 * Setting Visible here only stores the value; on Windows CE it shows the bubble.
 */
using System;
using System.Drawing;

// Stands in for Windows CE's notification bubble: keeps its state and raises nothing on its own.
namespace Microsoft.WindowsCE.Forms
{
	public delegate void ResponseSubmittedEventHandler(object sender, ResponseSubmittedEventArgs e);

	public class ResponseSubmittedEventArgs : EventArgs
	{
		private string response;
		public ResponseSubmittedEventArgs(string response)
		{
			this.response = response;
		}
		public string Response { get { return response; } }
	}

	public class Notification
	{
		public bool Visible { get; set; }
		public string Caption { get; set; }
		public string Text { get; set; }
		public Icon Icon { get; set; }
		public int InitialDuration { get; set; }
		public bool Critical { get; set; }
#pragma warning disable 67 // nothing here raises it: a Pocket PC's user would
		public event ResponseSubmittedEventHandler ResponseSubmitted;
#pragma warning restore 67
	}
}
