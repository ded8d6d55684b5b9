/*
 * Chains the parameter and error processors, opening the scan session on loop entry and closing it
 * on exit.
 */
using QualaTia.ScanProc;

namespace QualaTia.ScanChains
{
	class Diag : ScanChain
	{
		public Diag(Params procParams, Errors procErrors)
			: base(new ScanProcessor[] { procParams, procErrors }, false)
		{ }

		protected override void EnterProcessingLoop()
		{
			OpenScanSession();
		}

		protected override void ExitProcessingLoop()
		{
			CloseScanSession();
		}
	}
}
