/*
 * Holds the program's user settings as static fields with built-in defaults, reads them from and
 * writes them to AppProperties.xml in the executable's folder, and converts between adapter serial
 * numbers and 6-byte adapter identifiers. Load replaces only the fields whose elements parse, so
 * defaults or earlier values survive for the rest. Save writes every field back under the same
 * element names, with enums stored as their integer values. The serial-number helpers share one
 * layout of three dash-separated groups of four hex digits followed by a check part, and
 * IsSerialNumberValid chooses a check according to the layout GetSNType recognizes. In the DEMO
 * edition they return fixed results early.
 */
using System;
using System.IO;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Text;
using System.Xml;
using GarroTo.Tools;
using GarroTo.Controls;

namespace QualaTia
{
	/// <summary>
	/// State lives in static fields shared by the whole program; Load and Save move all of it at
	/// once.
	/// </summary>
	public class AppProperties
	{
		/// <summary>Параметры быстродействия COM-порта</summary>
		/// <remarks>Значения этих параметров подбираются эмпирически
		/// и в каждом случае зависят от типа СОМ-порта/адаптера, быстродействия ноута</remarks>
		/// <remarks>Допустимые значения - см. в FormProps.
		/// От них зависит получаемая пользователем скорость обновления экрана и комфортность работы.
		/// </remarks>
		public const int COMPERFORMANCE_LOWEST = 0;
		public const int COMPERFORMANCE_LOW = 1;
		public const int COMPERFORMANCE_MIDDLE = 2;
		public const int COMPERFORMANCE_HIGH = 3;
		public const int COMPERFORMANCE_HIGHEST = 4;

		/// <summary>
		/// Values for AutoStartTask.
		/// </summary>
		public const int AUTOSTART_NOTHING = 0;
		public const int AUTOSTART_WARMUP = 1;
		public const int AUTOSTART_TRIPCOMP = 2;
		public const int AUTOSTART_DIAGNOSTIC = 3;

		/// <summary>
		/// Values for DiagModeFontSize.
		/// </summary>
		public const int FONTSIZE_NORMAL    = 0;
		public const int FONTSIZE_LARGE     = 1;

		/// <summary>
		/// COMPortNo holds this until a port number is loaded or chosen.
		/// </summary>
		public const int COMPORTNO_UNDEFINED = -1;

		public const string URL_QualaTiaRu = "http://www.diag-vendor.example/";
		public const string URL_DaldaVelRu = "http://www.tools-vendor.example/products/autoserv/";

		public enum AdapterSerialNumberType
		{
			SNType_Unknown = 0, //старые версии - не проверяются
			SNType_TheFirst = 1, //первоначальный вариант СН =BtAddr	 
			SNType_SimpleTyped = 2, //тип с СН="+40-EF++++-кодБТ"
		}

		/// <summary>
		/// Empty until loaded; the parameterless GetAdapterIdFromSN and GetSNType read it.
		/// </summary>
		public static string AdapterSerialNo = "";
		public static string COMPortPrefix = "COM";
		public static int    COMPortNo      = COMPORTNO_UNDEFINED;
		/// <summary>
		/// The default 2 is COMPERFORMANCE_MIDDLE; the field is a plain int, so Load accepts any
		/// integer here.
		/// </summary>
		public static int    COMPerformanceLevel = 2;
		public static VersionInfo.EngineTypes EngineType = VersionInfo.EngineTypes.Gasoline;
		public static VersionInfo.ECUProtocols ECUProtocol = VersionInfo.ECUProtocols.AUTODETECT;
		public static bool EnabledPauseOnInit = false;
		/// <summary>
		/// Calibration factors start at 1.0.
		/// </summary>
		public static double SpeedCalibrationValue = 1.000000;
		public static bool FuelConsCalibrated = false;
		public static double FuelConsCalibrationVal = 1.000000;
		public static double FuelPrice = 20.0;		
		/// <summary>
		/// After Load this list always has at least one entry: if the stored history is missing or
		/// any entry fails to parse, it holds only FuelPrice.
		/// </summary>
		public static Collection<double> FuelPriceHistory = new Collection<double>();

		public static int AutoStartTask = AUTOSTART_NOTHING;
		public static int DiagModeFontSize = FONTSIZE_NORMAL;
		public static bool NightDriving = true;
		public static bool EventsLogVisible = false;
		public static int TripCompLogPanSize = 0;
		public static BrickValAlignment TripCompCellsAlignment = BrickValAlignment.Center;
        public static FormTripComp.AlarmOnParams TripCompAlarmOnParams = FormTripComp.AlarmOnParams.DiagOnly;

		/// <summary>Папка с exe-файлом программы</summary>
		public static string GetAppFolder()
		{
			// The first module of the executing assembly is taken as the exe; its directory is the
			// folder used for every settings file.
			Module[] evenasm = VersionInfo.executingAssembly.GetModules();
			return Path.GetDirectoryName(evenasm[0].FullyQualifiedName);
		}

		/// <summary>Папка с файлами пользовательских настроек</summary>
		public static string	GetPropsFilesDir()
		{
			return GetAppFolder();
		}
		/// <summary>Путь к файлу AppProperies</summary>
		public static string GetPropsFilePath()
		{
			return GetPropsFilePath("AppProperties");
		}
		public static string GetPropsFilePath(string propsFileName)
		{
			// Joined with a backslash rather than Path.Combine, so GetPropsFilePath("FormsData")
			// gives the app folder followed by \FormsData.xml.
			return GetPropsFilesDir() + @"\" + propsFileName + ".xml";
		}

		/// <summary>
		/// Загрузка пользовательских настроек из файла
		/// </summary>
		public static bool Load()
		{
			bool Result;
			// Outer try: a missing file or malformed XML ends Load with false and leaves every
			// field as it was.
			try
			{
				XmlDocument xmlDocument = new XmlDocument();
				xmlDocument.Load(GetPropsFilePath());
				// If the root element is missing, node is null, every per-field read below throws
				// and is skipped, and Load still returns true.
				XmlNode node = xmlDocument["AppProperties"];

				// Each setting has its own try, so a missing element, an empty element (FirstChild
				// null) or an unparsable value keeps only that field's current value while the
				// rest still load.
				try
				{
					AdapterSerialNo = node["AdapterSerialNo"].FirstChild.Value;
				}
				catch (Exception)
				{
				}
				try
				{
					COMPortPrefix = node["COMPortPrefix"].FirstChild.Value;
				}
				catch (Exception)
				{
				}
				try
				{
					COMPortNo = Convert.ToInt32(node["COMPortNo"].FirstChild.Value);
				}
				catch (Exception)
				{
				}
				try
				{
					COMPerformanceLevel = Convert.ToInt32(node["COMPerformanceLevel"].FirstChild.Value);
				}
				catch (Exception)
				{
				}
                try {
                    // Enums are stored as integers; the cast accepts any integer, including ones
                    // with no named member.
                    EngineType = (VersionInfo.EngineTypes)Convert.ToInt32(node["EngineType"].FirstChild.Value);
                }
                catch (Exception) {
                }
                try {
                    ECUProtocol = (VersionInfo.ECUProtocols)Convert.ToInt32(node["ECUProtocol"].FirstChild.Value);
                }
                catch (Exception) {
                }
                try {
                    EnabledPauseOnInit = Convert.ToBoolean(node["EnabledPauseOnInit"].FirstChild.Value);
                }
                catch (Exception) {
                }
                try {
                    SpeedCalibrationValue = StrUtils.String2Double(node["SpeedCalibrationValue"].FirstChild.Value);
                }
                catch (Exception) {
                }
                try {
                    FuelConsCalibrated = Convert.ToBoolean(node["FuelConsCalibrated"].FirstChild.Value);
                }
                catch (Exception) {
                }
                try {
                    FuelConsCalibrationVal = StrUtils.String2Double(node["FuelConsCalibrationVal"].FirstChild.Value);
                }
                catch (Exception) {
                }	

				{
					// FuelPrice is read before the history so that an empty or failed history can
					// be seeded with the loaded price.
					try
					{
						FuelPrice = StrUtils.String2Double(node["FuelPrice"].FirstChild.Value);
					}
					catch (Exception)
					{
					}
					try
					{
						FuelPriceHistory.Clear();
						XmlNode priceHist = node["FuelPriceHistory"];
						// Every child is read whatever its name; Save writes them as FuelPrice
						// elements.
						foreach (XmlNode priceNode in priceHist)
						{
							FuelPriceHistory.Add(StrUtils.String2Double(priceNode.FirstChild.Value));
						}
					}
					catch (Exception)
					{
						// One bad entry discards the whole history rather than keeping a partial
						// list.
						FuelPriceHistory.Clear();
					}
					if (FuelPriceHistory.Count == 0)
						FuelPriceHistory.Add(FuelPrice);
				}
				try
				{
					AutoStartTask = Convert.ToInt32(node["AutoStartTask"].FirstChild.Value);
				}
				catch (Exception)
				{
				}
				try
				{
					DiagModeFontSize = Convert.ToInt32(node["DiagModeFontSize"].FirstChild.Value);
				}
				catch (Exception)
				{
				}
				try
				{
					NightDriving = Convert.ToBoolean(node["NightDriving"].FirstChild.Value);
				}
				catch (Exception)
				{
				}
				try
				{
					EventsLogVisible = Convert.ToBoolean(node["EventsLogVisible"].FirstChild.Value);
				}
				catch (Exception)
				{
				}
				try
				{
					TripCompLogPanSize = Convert.ToInt32(node["TripCompLogPanSize"].FirstChild.Value);
				}
				catch (Exception)
				{
				}
				try
				{
					TripCompCellsAlignment = (BrickValAlignment)Convert.ToInt32(node["TripCompCellsAlignment"].FirstChild.Value);
				}
				catch (Exception)
				{
				}
				try
				{
					TripCompAlarmOnParams = (FormTripComp.AlarmOnParams)Convert.ToInt32(node["TripCompAlarmOnParams"].FirstChild.Value);
				}
				catch (Exception)
				{
				}
				
			    // Reached whenever the file parsed, even if individual settings were skipped.
			    Result = true;
			}
			catch (Exception)
			{
			    Result = false;
			}
			return Result;
		}

		/// <summary>Сохранение текущих настроек в файл</summary>
		public static void Save()
		{
			XmlTextWriter textWriter = null;
		    try
		    {
				// XmlTextWriter creates or overwrites the file immediately, so the previous
				// settings are gone as soon as this line succeeds.
				textWriter = new XmlTextWriter(GetPropsFilePath(), Encoding.UTF8);
				textWriter.Formatting = Formatting.Indented;
				textWriter.WriteStartDocument();
				textWriter.WriteStartElement("AppProperties");
				textWriter.WriteElementString("AdapterSerialNo", AdapterSerialNo);
				textWriter.WriteElementString("COMPortPrefix", COMPortPrefix);
				textWriter.WriteElementString("COMPortNo", COMPortNo.ToString());
				textWriter.WriteElementString("COMPerformanceLevel", COMPerformanceLevel.ToString());
				textWriter.WriteElementString("EngineType", ((int)EngineType).ToString());
				textWriter.WriteElementString("ECUProtocol", ((int)ECUProtocol).ToString());
				// bool.ToString gives "True" or "False", which Convert.ToBoolean in Load reads
				// back.
				textWriter.WriteElementString("EnabledPauseOnInit", EnabledPauseOnInit.ToString());
				textWriter.WriteElementString("SpeedCalibrationValue", SpeedCalibrationValue.ToString());
				textWriter.WriteElementString("FuelConsCalibrated", FuelConsCalibrated.ToString());
				textWriter.WriteElementString("FuelConsCalibrationVal", FuelConsCalibrationVal.ToString());
				{
					textWriter.WriteElementString("FuelPrice", FuelPrice.ToString());
					// The history is a nested element with one FuelPrice child per entry in list
					// order, and Load rebuilds the list in that same order.
					textWriter.WriteStartElement("FuelPriceHistory");
					foreach (double fuelPriceItem in FuelPriceHistory)
					{
						textWriter.WriteElementString("FuelPrice", fuelPriceItem.ToString());
					}
					textWriter.WriteEndElement();
				}
				textWriter.WriteElementString("AutoStartTask", AutoStartTask.ToString());
				textWriter.WriteElementString("DiagModeFontSize", DiagModeFontSize.ToString());
				textWriter.WriteElementString("NightDriving", NightDriving.ToString());
				textWriter.WriteElementString("EventsLogVisible", EventsLogVisible.ToString());
				textWriter.WriteElementString("TripCompLogPanSize", TripCompLogPanSize.ToString());
				textWriter.WriteElementString("TripCompCellsAlignment", ((int)TripCompCellsAlignment).ToString());
				textWriter.WriteElementString("TripCompAlarmOnParams", ((int)TripCompAlarmOnParams).ToString());
				textWriter.WriteEndElement();
				textWriter.WriteEndDocument();
				textWriter.Flush();
				textWriter.Close();
			}
		    catch(Exception)
		    {            
				// A failure while closing is ignored so that the error message below is still
				// shown.
				if (textWriter != null)
					try { textWriter.Close(); } catch(Exception) { }	// releases the file
                TxtLib.ShowError(TxtLib.msgCanNotSaveAppProperties);
		    }
		}

		public void SaveFormProps(UniForm uf)
		{
		
		}
		public void LoadFormProps(UniForm uf)
		{
		
		}

		/// <summary>
		/// Builds a type-one serial: each of the six bytes is XORed with 0xAA and written as two
		/// uppercase hex digits, grouped in pairs with dashes, followed by two check bytes.
		/// Example: 01 02 03 04 05 06 gives ABA8-A9AE-AFAC-090C, 19 characters. Any length other
		/// than 6 gives "Invalid data", and outside DEMO a null array throws.
		/// </summary>
		public static string BTAddress2SN(byte[] BTAddress)
		{
			if (VersionInfo.editionCurrent == VersionInfo.Edition.DEMO)
				return "DEMO-DEMO-DEMO-DEMO";
			if (BTAddress.Length != 6)
				return "Invalid data";
			// The check bytes are sums of bytes 0,2,4 and 1,3,5 that wrap to a byte:
			// 0x80+0x90+0xA0 = 0x1B0 becomes 0xB0.
			byte checkByte1 = (byte)(BTAddress[0] + BTAddress[2] + BTAddress[4]);
			byte checkByte2 = (byte)(BTAddress[1] + BTAddress[3] + BTAddress[5]);
			string SN = (
				((byte)(BTAddress[0] ^ 0xAA)).ToString("X2") +
				((byte)(BTAddress[1] ^ 0xAA)).ToString("X2") +
				'-' +
				((byte)(BTAddress[2] ^ 0xAA)).ToString("X2") +
				((byte)(BTAddress[3] ^ 0xAA)).ToString("X2") +
				'-' +
				((byte)(BTAddress[4] ^ 0xAA)).ToString("X2") +
				((byte)(BTAddress[5] ^ 0xAA)).ToString("X2") +
				'-' +
				checkByte1.ToString("X2") +
				checkByte2.ToString("X2"));
			return SN;
		}

		/// <summary>
		///Преобразует серийный номер в  ID KDS адаптера
		/// </summary>
		/// <param name="SN">Серийный номер</param>
		public static byte[] SN2BTAddress(string SN)
		{
			if (VersionInfo.editionCurrent == VersionInfo.Edition.DEMO)
				return new byte[6];
			// Reverses the first part of BTAddress2SN: reads hex pairs at offsets 0, 2, 5, 7, 10
			// and 12, skipping the dashes at 4 and 9, and XORs each with 0xAA. Check digits are
			// not examined here. A null SN, one shorter than 14 characters, or a non-hex pair
			// returns null.
			byte[] BTAddress = new byte[6];
			try
			{
				BTAddress[0] = (byte)(Convert.ToByte(SN.Substring(0, 2), 16) ^ 0xAA);
				BTAddress[1] = (byte)(Convert.ToByte(SN.Substring(2, 2), 16) ^ 0xAA);
				BTAddress[2] = (byte)(Convert.ToByte(SN.Substring(5, 2), 16) ^ 0xAA);
				BTAddress[3] = (byte)(Convert.ToByte(SN.Substring(7, 2), 16) ^ 0xAA);
				BTAddress[4] = (byte)(Convert.ToByte(SN.Substring(10, 2), 16) ^ 0xAA);
				BTAddress[5] = (byte)(Convert.ToByte(SN.Substring(12, 2), 16) ^ 0xAA);
			}
			catch (Exception)
			{
				return null;
			}
			return BTAddress;
		}

		/// <summary>
		/// Uses the same offsets as SN2BTAddress but XORs with 0x55; IsSerialNumberValid uses it
		/// for the SimpleTyped layout, whose first 14 characters are grouped the same way.
		/// </summary>
		public static byte[] GetAdapterIdFromSN(string SN)
		{
			if (VersionInfo.editionCurrent == VersionInfo.Edition.DEMO)
				return new byte[6];
			byte[] BTAddress = new byte[6];
			try
			{
				BTAddress[0] = (byte)(Convert.ToByte(SN.Substring(0, 2), 16) ^ 0x55);
				BTAddress[1] = (byte)(Convert.ToByte(SN.Substring(2, 2), 16) ^ 0x55);
				BTAddress[2] = (byte)(Convert.ToByte(SN.Substring(5, 2), 16) ^ 0x55);
				BTAddress[3] = (byte)(Convert.ToByte(SN.Substring(7, 2), 16) ^ 0x55);
				BTAddress[4] = (byte)(Convert.ToByte(SN.Substring(10, 2), 16) ^ 0x55);
				BTAddress[5] = (byte)(Convert.ToByte(SN.Substring(12, 2), 16) ^ 0x55);
			}
			catch (Exception)
			{
				return null;
			}
			return BTAddress;
		}

		/// <summary>Возвращает  BTAddress</summary>
		public static byte[] GetAdapterIdFromSN()
		{
			// Decodes the stored AdapterSerialNo; outside DEMO an empty or malformed value gives
			// null.
			return GetAdapterIdFromSN(AdapterSerialNo);
		}

		/// <summary>
		/// Type one is chosen on length 19 alone, without looking at the content; SimpleTyped needs
		/// length 21 and "EF" at offsets 15–16; everything else is Unknown. A null SN throws.
		/// </summary>
		public static AdapterSerialNumberType GetSNType(string SN)
		{
			if (SN.Length == 19)
				return AdapterSerialNumberType.SNType_TheFirst;
			if (SN.Length == 21 && SN.Substring(15, 2) == "EF")
				return AdapterSerialNumberType.SNType_SimpleTyped;
			return AdapterSerialNumberType.SNType_Unknown;
		}

		/// <summary>Тип серийного номера</summary>
		public static AdapterSerialNumberType GetSNType()
		{ 
			return GetSNType(AdapterSerialNo);
		}

		public static bool IsSerialNumberValid(string SN)
		{
			// In DEMO only the fixed demo serial is accepted.
			if (VersionInfo.editionCurrent == VersionInfo.Edition.DEMO)
				return SN == "DEMO-DEMO-DEMO-DEMO";
			AdapterSerialNumberType snType = GetSNType(SN);
			// Both layouts split into exactly four dash-separated parts, e.g.
			// "ABA8-A9AE-AFAC-090C"; any other count fails before decoding.
			string[] snParts = SN.Split('-');
			if (snParts.Length != 4)
				return false;
			try
			{
				switch (snType)
				{
					case AdapterSerialNumberType.SNType_TheFirst:
						// Round trip: decoding, re-encoding and comparing checks the XOR pairs,
						// the check bytes, the dash positions and the uppercase hex all at once,
						// so a lowercase but otherwise matching serial fails.
						byte[] BtAddress = SN2BTAddress(SN);
						return BtAddress != null && BTAddress2SN(BtAddress) == SN;
					case AdapterSerialNumberType.SNType_SimpleTyped:
						byte[] adapterID = GetAdapterIdFromSN(SN);
						if (adapterID != null)
						{
							// The check bytes are the byte-wrapped sums of decoded bytes 0,2,4 and
							// 1,3,5, compared as four uppercase hex digits with characters 17–20.
							byte checkByte1 = (byte)(adapterID[0] + adapterID[2] + adapterID[4]);
							byte checkByte2 = (byte)(adapterID[1] + adapterID[3] + adapterID[5]);

							return (
								(checkByte1.ToString("X2") + checkByte2.ToString("X2")) ==
								SN.Substring(17, 4));
						}
						return false;
				}
				// Unknown types are never valid.
				return false;
			}
			catch (Exception)
			{
			}
			return false;
		}
	}
}
