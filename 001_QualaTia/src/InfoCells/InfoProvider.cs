namespace QualaTia.InfoCells
{
	/// <summary>A source of info items: cells and the trip computer find its items by ID</summary>
	public interface InfoProvider
	{
		string InfoProviderID { get; }

		InfoCollection InfoProviderAllItems { get; }

		InfoCollection InfoProviderLiveItems { get; }
	}
}
