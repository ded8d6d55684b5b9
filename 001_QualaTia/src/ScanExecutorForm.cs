namespace QualaTia
{
	/// <summary>A task's form: TaskMan shows it and calls it on every tick</summary>
	public interface ScanExecutorForm
	{
		void UpdateVisbleStuff();
	}
}
