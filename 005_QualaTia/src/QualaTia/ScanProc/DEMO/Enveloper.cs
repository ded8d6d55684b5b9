/*
 * Opens a session by waiting 700 ms and always reporting success; closing does nothing.
 */
using System.Threading;

using QualaTia;


namespace QualaTia.ScanProc.DEMO
{
  public class Enveloper : TransparentEnveloper
  {
    public override bool PerformOpenSession ()
    {
      Thread.Sleep (700);
      return true;
    }

    public override void PerformCloseSession ()
    {
    }
  }
}
