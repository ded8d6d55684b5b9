/*
 * Shows a message to the user in one of two ways. On Pocket PC it uses one reused Windows CE
 * Notification bubble with a QualaTia button and a cancel button. Elsewhere it launches
 * QualaTia.Messager.exe with the caption, text and a type word as command-line switches. ShowInfo,
 * ShowWarning and ShowError only pick the caption and icon.
 */
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

using GarroTo.Tools;

using QualaTia.InfoCells;

namespace QualaTia
{
	internal static class Notifications
	{
		#region CE
		private static Notification notification;
		private static void wnd_ResponseSubmitted(object sender, ResponseSubmittedEventArgs e)
		{
			notification.Visible = false;

			// Response holds the name of the pressed HTML button; only the button named Check
			// launches QualaTia.CE.exe.
			if( e.Response == "Check" )
			{
				ShellStuff.StartProcess( AppProperties.GetAppFolder()+"\\QualaTia.CE.exe", "" );
			}
		}
		private static void wnd_Show(string msg, string cap, MessageBoxIcon icon )
		{
			// The notification is created and subscribed only once; a visible one is hidden before
			// its content is replaced.
			if ( notification == null )
			{
				notification = new Notification();
				notification.ResponseSubmitted += new ResponseSubmittedEventHandler(wnd_ResponseSubmitted);
			}
			else if( notification.Visible )
				notification.Visible = false;

			notification.Caption = cap;

			notification.Text = @"<html><body>"
				+ msg.Replace("\n","<br>")
				+ @"<div align=right style=""padding-top:5px;""'>"
				+ @"<input type=button name=Check value="" QualaTia ""> "
				+ @"<input type=button name=Ignore value="" "+TxtLib.word_Cancel+" \">"
				+ @"</div><body></html>";

			// Содержимое патворного окна должно быть не меньше некоторой величины
			if ( ShellStuff.GetSystemMetrics(ShellStuff.SM_CXSCREEN) > 240 /*минимальная ширина патворного окна при отображении в нём картинки*/ 
				&& ShellStuff.GetSystemMetrics(ShellStuff.SM_CYSCREEN) > 240/*минимальная высота патворного окна при отображении в нём картинки*/ ) 
				notification.Icon = Properties.Resources.iconNotification32x32;
			else
				notification.Icon = Properties.Resources.iconNotification16x16;

			// InitialDuration is in seconds, so the bubble stays up for 30 minutes unless it is
			// answered.
			notification.InitialDuration = 1800;

			// Warning and Stop mark the notification critical; the Asterisk icon used by ShowInfo
			// does not.
			notification.Critical = ( icon == MessageBoxIcon.Warning || icon == MessageBoxIcon.Stop );

			notification.Visible = true;
		}
		#endregion
		#region PPC
		private static void directExecute(string msg, string cap, MessageBoxIcon icon )
		{
			// Exclamation marks are doubled first so that the ! added by the slash replacement is
			// not doubled again: a/b! becomes a!\b!!.
			string reshap_cap = cap.Replace("!", "!!").Replace("/", "!\\" ),
				reshap_msg = msg.Replace("!", "!!").Replace("/", "!\\" );
			string title;

			switch(icon)
			{
				case MessageBoxIcon.Warning:	title = "Warning";	break;
				case MessageBoxIcon.Stop: 		title = "Error";	break;
				default:						title = "Info";		break;
			}

			ShellStuff.StartProcess( AppProperties.GetAppFolder() + "\\QualaTia.Messager.exe", "/cap:"+ reshap_cap + " /msg:" + reshap_msg + " /tp:" + title );
		}
		#endregion

		public static void Show(string msg, string cap, MessageBoxIcon icon )
		{
			if( ShellStuff.IsPlatformPocketPC() )
				wnd_Show( msg, cap, icon );
			else
				directExecute( msg, cap, icon );
		}
		public static void ShowInfo(string msg)
		{
			Show( msg, TxtLib.capInfo, MessageBoxIcon.Asterisk );
		}
		public static void ShowWarning(string msg)
		{
			Show( msg, TxtLib.capWarning, MessageBoxIcon.Warning );
		}
		public static void ShowError(string msg)
		{
			Show( msg, TxtLib.capError, MessageBoxIcon.Stop );
		}
	}
}
