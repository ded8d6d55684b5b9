/*
 * Holds static edition, version and compatibility data for the whole program; editionCurrent
 * switches ECUDataGateway into demo behaviour. The executing assembly is looked up once and
 * cached, and it supplies both the version string and the application directory.
 */
using System;

namespace QualaTia
{
	public class VersionInfo
	{
		private static System.Reflection.Assembly cachedAssembly = null;

		/// <summary>
		/// Not locked; concurrent first calls may each look up the same assembly.
		/// </summary>
		public static System.Reflection.Assembly executingAssembly
		{
			get
			{
				if (cachedAssembly == null)
					cachedAssembly = System.Reflection.Assembly.GetExecutingAssembly();
				return cachedAssembly;
			}
		}

		/// <summary>
		/// Evaluated at type initialization, in four-part major.minor.build.revision form.
		/// </summary>
		public static string strVersion = executingAssembly.GetName().Version.ToString();
		public static string strCompatibleEngines = "";

		/// <summary>
		/// Returns the folder of the assembly's first module.
		/// </summary>
		public static string GetAppDir()
		{
			System.Reflection.Module[] mods = executingAssembly.GetModules();
			return System.IO.Path.GetDirectoryName(mods[0].FullyQualifiedName);
		}

		public enum Edition
		{
			UNDEFINED = 0x0,
			DEMO,
			OBDII,
			OBDII_CAN,
			SUBARUFORESTER,
			HYUNDAIACCENT,
			TOYOTA,
			VAZ_BOSCH797,
			VAZ_JAN72,
			VAZ_MP70,
			VAZ_M154,
			CHEVROLETLANOS,
			DAEWOONEXIA,
			MIKAS11,
			CHERYTIGGO,
			RENAULTLOGAN,
			KIASPECTRA
		}
		/// <summary>
		/// Stays UNDEFINED until assigned elsewhere; only DEMO changes ECUDataGateway's behaviour.
		/// </summary>
		public static Edition editionCurrent = Edition.UNDEFINED; // current software edition

		public enum EngineTypes
		{
			Gasoline    = 0,
			Diesel        = 1
		}
		public static EngineTypes[] enginesSupported = new EngineTypes[0];

		public enum ECUProtocols
		{
			AUTODETECT = 0,
			OBD_ISO9141 = 1,
			OBD_ISO14230 = 2,
			OBD_ISO9141_ISO14230 = 3,
			OBD_ISO14230_ISO9141 = 4
		}
		public static ECUProtocols[] protocolsSupported = new ECUProtocols[0];

		public static bool allowedPauseOnInit = false;

		public enum AdapterTypes
		{
			INTERNAL = 1
		}
		public enum ComPortSupport
		{
			P232 = 1
		}
		public enum USBSupport
		{
			FTDI = 1
		}

		public struct CompatibleAdapterInfo
		{
			public int hardwareType;
			public int protocolType;
			public int firmwareMinVers;

			public CompatibleAdapterInfo(int hwType, int prType, int fwMinVers)
			{
				hardwareType = hwType;
				protocolType = prType;
				firmwareMinVers = fwMinVers;
			}

			/// <summary>
			/// Passes the three enum values on as their integer values, in the same order.
			/// </summary>
			public CompatibleAdapterInfo(AdapterTypes hwType, ComPortSupport prType, USBSupport fwMinVers)
				: this((int)hwType, (int)prType, (int)fwMinVers)
			{
			}
		}
		/// <summary>
		/// Defaults to a single entry with all three fields zero.
		/// </summary>
		public static CompatibleAdapterInfo[] adaptersCompatible = new CompatibleAdapterInfo[]{new CompatibleAdapterInfo(0, 0, 0)};

		/// <summary>
		/// konstruktor
		/// </summary>
		public VersionInfo()
		{			
		}
	} //class VersionInfo
}
