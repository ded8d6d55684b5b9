/*
 * Snapshots the current trip or rebuilds one from an XML file, then writes it back as XML or
 * pushes it into the live trip objects. Save writes a TripInfo root with UserComment, Props, Info
 * and Events children, the same layout the file constructor reads back. Apply hands the record to
 * the trip and replaces the live event list.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Collections.ObjectModel;
using QualaTia.InfoProviders;
using QualaTia.ScanProc;

namespace QualaTia
{
	public class TripInfo
	{
		public Collection<MonitoringInfo> Info;
		public TripProps Props;
		public TripEvents Events;
		public string UserComment;
		public string LoadedFrom;

		public TripInfo(TheTrip theTrip, TripEvents tripEvents, FuelCons fcProc)
		{
			TripProps p = theTrip.CurrentTrip;
			Props = new TripProps(p.Title, p.Distance, p.UsageDT);

			UserComment = theTrip.CurrentTripComment;

			// copy info
			lock(fcProc.ScanDataLocker)
			{
				Info = new Collection<MonitoringInfo>();
				MonitoringInfo mi;
				foreach(MonitoringInfo m in fcProc.miHistory)
				{
					mi = new MonitoringInfo();
					mi.AdsorbFrom(m);
					Info.Add(mi);
				}
			}

			//copy events
			Events = new TripEvents();
			// Events are rebuilt as new objects, so later edits to the live log do not reach this
			// snapshot.
			foreach(TripEvent e in tripEvents)
				Events.Add(new TripEvent(e.dt, e.type, e.title, e.text));
		}

		/// <summary>
		/// загружает себя из сохраненного файла
		/// </summary>
		/// <param name="infoPath"></param>
		public TripInfo(string infoPath)
		{
			// load xml
			XmlDocument xmlDoc = new XmlDocument();
			// With no resolver, references to external resources in the file are not fetched.
			xmlDoc.XmlResolver = null;
			xmlDoc.Load(infoPath);

			XmlNode rootNode = xmlDoc["TripInfo"];

			UserComment = "";
			// An empty comment is saved as an element with no text node. FirstChild is then null,
			// the exception is swallowed and UserComment stays empty.
			try
			{
				UserComment = rootNode["UserComment"].FirstChild.Value;
			}
			catch(Exception) {}

			XmlNode nodeProps = rootNode["Props"];
			Props = new TripProps(nodeProps["TripProps"]);

			Info = new Collection<MonitoringInfo>();
			XmlNode nodeInfo = rootNode["Info"];
			MonitoringInfo mi;
			foreach(XmlNode n in nodeInfo)
			{
				mi = new MonitoringInfo();
				mi.Load(n);
				Info.Add(mi);
			}

			Events = new TripEvents();
			XmlNode nodeEvents = rootNode["Events"];
			foreach(XmlNode n in nodeEvents)
			{
				Events.Add(new TripEvent(n));
			}

			// Set only here; a snapshot taken from the live trip leaves it null.
			LoadedFrom = infoPath;
		}

		internal bool Save(string infoPath)
		{
			try
			{
				XmlTextWriter xml = new XmlTextWriter(infoPath, System.Text.Encoding.UTF8);

				xml.Formatting = System.Xml.Formatting.Indented;
				xml.WriteStartDocument();

				xml.WriteStartElement("TripInfo");
				xml.WriteElementString("UserComment", UserComment);

				xml.WriteStartElement("Props");
				Props.Save(xml);
				xml.WriteEndElement();

				xml.WriteStartElement("Info");
				foreach(MonitoringInfo mi in Info)
					mi.Save(xml);
				xml.WriteEndElement(); // Info

				xml.WriteStartElement("Events");
				foreach(TripEvent e in Events)
					e.Save(xml);
				xml.WriteEndElement(); //Events

				xml.WriteEndElement(); //TripInfo

				xml.WriteEndDocument();
				xml.Flush();
				xml.Close();
			}
			catch(Exception e)
			{
				GarroTo.Tools.Trace.TRACE("Exception catched on saving TripInfo: " + e.Message);
				TxtLib.ShowError(TxtLib.msgFileReadWrtiteError);
				return false;
			}
			return true;
		}

		internal void Apply(TheTrip theTrip, TripEvents tripEvents, FuelCons fcProc)
		{
			theTrip.Apply(this);

			// The live list gets the same event objects as this record, not copies. Each Add runs
			// TripEvents.InsertItem, which refreshes the count and last-event-time items.
			tripEvents.Clear();
			foreach(TripEvent e in Events)
				tripEvents.Add(e);
		}
	}
}
