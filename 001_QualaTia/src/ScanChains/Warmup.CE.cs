using GarroTo.Tools;

using QualaTia.ScanProc;

namespace QualaTia.ScanChains
{
	// Опрос ЭБУ, для определения состояния готовности
	// идёт в отдельном треде, однако модификация результатов - в нашем треде
	internal class Warmup : ScanChain
	{
		public Warmup(QualaTia.ScanProc.Warmup procWarmup) : base(new QualaTia.ScanProcessor[] { procWarmup }, true)
		{	}

		#region ScanChain implementation:
		protected override void EnterProcessingLoop()
		{
			OpenScanSession();
		}
		protected override void ExitProcessingLoop()
		{
			CloseScanSession();
		}
		#endregion
	}



}
