using QualaTia.ScanProc;
using QualaTia;

namespace QualaTia.ScanChains
{
  /// <summary>
  /// Scan chain for trip computer mode
  /// </summary>
  class TripComp : ScanChain
  {
    public TripComp(FuelCons procFC, Params procParams, ScanProc.Errors procErrors)
      : base(new ScanProcessor[] { procFC, procParams, procErrors }, true)
    { }

    protected override bool WantLostConnectionDialog()
    {
      return false;
    }
  }
}
