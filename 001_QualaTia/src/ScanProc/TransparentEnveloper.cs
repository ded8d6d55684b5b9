/*
 * Envelope that passes data through unchanged: both methods return the array they receive.
 */
namespace QualaTia.ScanProc
{
	// Конверт, не изменяющий данные
	public abstract class TransparentEnveloper : Enveloper
	{
		public override byte[] CloseEnvelope(byte[] data)
		{
			return data;
		}

		public override byte[] OpenEnvelope(byte[] data)
		{
			return data;
		}
	}
}
