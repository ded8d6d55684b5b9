/*
 * Models a single logged trip event and the event log that holds them. Each event round-trips to a
 * TripEvent XML element, with its time stored as ticks and its type as an integer. The log
 * publishes two info items, the event count and the time of the last change. Overrides of the
 * collection's insert and remove hooks keep them current. The log can also render itself as an RTF
 * fragment.
 */
using System;
using System.Collections.ObjectModel;
using QualaTia.InfoCells;
using System.Xml;

namespace QualaTia.InfoProviders
{
	/// <summary>Type of a trip event, stored as its number in the trip files</summary>
	public enum EventType
	{
		Info,
		Warning,
		Error,
	}

	/// <summary>
	/// Represents a single trip event
	/// </summary>
	public class TripEvent
	{
		public DateTime dt;
		public EventType type;
		public string title;
		public string text;

		public TripEvent(DateTime DT, EventType Tp, string Title, string Text)
		{
			dt = DT;
			type = Tp;
			title = Title;
			text = Text;
		}
		/// <summary>
		/// The shorter constructors chain down to the four-argument one. They default the time to
		/// now, the type to Info and the title to null.
		/// </summary>
		public TripEvent(DateTime DT, EventType Tp, string Text) : this(DT, Tp, null, Text) {}

		public TripEvent(EventType Tp, string Title, string Text) : this(DateTime.Now, Tp, Title, Text) {}

		public TripEvent(EventType Tp, string Text) : this(DateTime.Now, Tp, Text) {}

		public TripEvent(string Text) : this(EventType.Info, Text) {}

		/// <summary>
		/// The string cast selects the Text overload to build a placeholder event; Load then
		/// overwrites every field.
		/// </summary>
		public TripEvent(XmlNode node) : this((string)null)
		{
			Load(node);
		}

		public void Load(XmlNode node)
		{
			// All four attributes are required. A missing one makes its lookup return null, and
			// reading Value then throws.
			dt = new DateTime(Convert.ToInt64(node.Attributes["dt"].Value));
			type = (EventType) Convert.ToInt32(node.Attributes["type"].Value);
			title = node.Attributes["title"].Value;
			text = node.Attributes["text"].Value;
		}

		public void Save(XmlWriter writerXML)
		{
			writerXML.WriteStartElement("TripEvent");

			writerXML.WriteAttributeString("dt", dt.Ticks.ToString());
			writerXML.WriteAttributeString("type", ((int)type).ToString());
			writerXML.WriteAttributeString("title", title);
			writerXML.WriteAttributeString("text", text);

			writerXML.WriteEndElement();//TripEvent
		}
	}

	/// <summary> Represents a collection of TripEvent and provides an InfoProvider with this collection</summary>
	public class TripEvents : Collection<TripEvent>, InfoProvider
	{
		#region InfoProvider
		protected InfoCollection InfoItems = new InfoCollection();

		public string InfoProviderID {get{return "QualaTia.TripEvents";}}

		public InfoCollection InfoProviderAllItems {get{return InfoItems;}}

		public InfoCollection InfoProviderLiveItems {get{return InfoItems;}}
		#endregion
		#region InfoItems
		InfoItem ii_eventsCount;
		TimeInfoItem ii_lastEventTime;

		#endregion

		public TripEvents()
		{
			ii_eventsCount = new InfoItem(this, "EventsCount", TxtLib.groupInfoItem_Other, TxtLib.titleInfoItem_TripEvents_EventsCount, "", "", new MaxAlarmController(0, true));
			ii_lastEventTime = new TimeInfoItem(this, "LastEventTime", TxtLib.groupInfoItem_Other, TxtLib.titleInfoItem_TripEvents_LastEventTime, "", null);

			InfoItems.Add(ii_eventsCount);
			InfoItems.Add(ii_lastEventTime);
		}

		/// <summary>
		/// Returns a full report on the trip events in the rich text format
		/// </summary>
		/// <returns></returns>
		public string GetRTFReport()
		{
			string s = "\\b\\cf10\\ul" + GarroTo.Tools.StrUtils.String2RTF(TxtLib.reportGroup_EventsLog) +
				"\\ul0\\cf0\\b0\\par" + GarroTo.Tools.StrUtils.String2RTF(TxtLib.titleInfoItem_TripEvents_EventsCount + ": " + Count.ToString()) + "\\par ";
			TripEvent e;
			
			// Walks backwards so the newest event is listed first. Only each event's time and text
			// go into the report, not its title or type.
			for (int i = Count - 1; i >= 0; i --)
			{
				e = this[i];
				s += "\\par \\b" + GarroTo.Tools.StrUtils.String2RTF(e.dt.ToString("HH:mm:ss - dd MMMM yyyy") + "\n") + "\\b0" + GarroTo.Tools.StrUtils.String2RTF(e.text) + "\\par ";
			}

			return s;
		}

		#region Collection members
		/// <summary> Add a "simple" info level event (EventsType.Info) with the specified text </summary>
		/// <param name="text"></param>
		public new void Add(string text)
		{
			base.Add(new TripEvent(text));
		}

		/// <summary> Add an event with the specified type and text</summary>
		/// <param name="text"></param>
		public void Add(EventType tp, string text)
		{
			base.Add(new TripEvent(tp, text));
		}

		/// <summary> Add an event with the specified date, type and text</summary>
		/// <param name="text"></param>
		public void Add(DateTime dt, EventType tp, string text)
		{
			base.Add(new TripEvent(dt, tp, text));
		}

		/// <summary>
		/// Add, Insert and the Add overloads above all end here; Remove and Clear end in the
		/// overrides below, so the info items follow every change.
		/// </summary>
		protected override void InsertItem(int index, TripEvent item)
		{
			base.InsertItem (index, item);
			InsertOrRemoveItem();
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			InsertOrRemoveItem();
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			InsertOrRemoveItem();
		}

		private void InsertOrRemoveItem()
		{
			// Stamps the time of the change, not the event's own time, so an event added with a
			// past time still shows now.
			ii_lastEventTime.Set(DateTime.Now);
			ii_eventsCount.Set((long)Count);
		}
		#endregion
	}
}
