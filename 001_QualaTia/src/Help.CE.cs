using GarroTo.Tools;

namespace QualaTia
{
	public class Help
	{
		//Запуск подсистемы помощи на требуемую тему
		public static void Show( string strTopic ) 
		{
			if( ShellStuff.IsPlatformCE() )
			{ // We run on CE - launch the help viewer:
				ShellStuff.StartProcess("peghelp.exe", "\\Windows\\QualaTia.htm#"+strTopic);
			}
			else
			{
				ShellStuff.OpenURL("file://" + AppProperties.GetAppFolder() + "\\Help.htm?" + strTopic);
			}
		}
	
		//Экспортируемые темы:
		internal const string topicMain_Contents  = "Main_Contents";
		internal const string topicTripComp       = "TripComp";
		internal const string topicDiagnostic     = "Diagnostic";
		internal const string topicWarmup         = "Warmup";
	}
}
