/*
 * TuneUp overwrites shared VersionInfo settings: the DEMO edition, a fixed engine description, an
 * empty protocol array and one compatible adapter built from INTERNAL, P232 and FTDI.
 */
namespace QualaTia.ScanProc.DEMO {
	public class LibMan
	{
    public static void TuneUp ()
    {
      VersionInfo.strCompatibleEngines = "Демо-версия, тип двигателя не определен";
      VersionInfo.editionCurrent = VersionInfo.Edition.DEMO;
      VersionInfo.protocolsSupported = new VersionInfo.ECUProtocols [] {};
      VersionInfo.adaptersCompatible = new VersionInfo.CompatibleAdapterInfo [1] {
        new VersionInfo.CompatibleAdapterInfo (
          VersionInfo.AdapterTypes.INTERNAL,
          VersionInfo.ComPortSupport.P232,
          VersionInfo.USBSupport.FTDI)
      };
    }
  }
}
