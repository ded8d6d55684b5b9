/*
 * Declares the operations a chain uses to wrap and unwrap data and to open and close an ECU
 * session.
 */
using GarroTo.Tools;
using QualaTia.ScanProc;
using QualaTia.InfoCells;

namespace QualaTia.ScanProc
{
	public abstract class Enveloper
	{
		public abstract byte[] CloseEnvelope(byte[] data);
		public abstract byte[] OpenEnvelope(byte[] data);
		public abstract bool PerformOpenSession();
		public abstract void PerformCloseSession();
	}
}
