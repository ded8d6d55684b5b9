/*
 * Exposes screen width and height in pixels by calling ShellStuff.GetSystemMetrics on every read,
 * with no caching.
 */
namespace GarroTo.Tools{
	public static class SystemMetrics{
		public static int ScreenWidth{get{return ShellStuff.GetSystemMetrics(ShellStuff.SM_CXSCREEN);}}
		public static int ScreenHeight{get{return ShellStuff.GetSystemMetrics(ShellStuff.SM_CYSCREEN);}}
	}
}
