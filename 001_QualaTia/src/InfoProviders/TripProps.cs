/*
 * Holds a trip's title, distance and last-use time, and reads or writes them as attributes of a
 * TripProps XML element. TripsCollection keeps these trips with lookup and replacement by exact
 * title.
 */
using System;
using System.Collections.ObjectModel;
using System.Xml;

using GarroTo.Tools;
using QualaTia.InfoProviders;

namespace QualaTia.InfoProviders
{
	public class TripsCollection : Collection<TripProps>
	{
		public TripProps FindTrip(string title)
		{
			foreach (TripProps x in this)
				if (x.Title == title)
					return x;
			return null;
		}
		/// <summary>
		/// Keeps at most one entry per title. The given object is always appended last, even if it
		/// replaced an existing entry.
		/// </summary>
		public void MustHave(TripProps tp)
		{
			TripProps t = FindTrip(tp.Title);
			if (t != null)
				Remove(t);
			Add(tp);
		}
	}
	/// <summary>
	/// General info about trip
	/// </summary>
	public class TripProps
	{
		public double Distance;
		public DateTime UsageDT;

		public string Title
		{
			get { return title; }
			// The title is trimmed, so a title of only spaces becomes empty and is left out of
			// AllTrips when saving. A null value throws.
			set { title = value.Trim(); }
		}
		string title = "";

		public TripProps(string title, double distance, DateTime dt)
		{
			Title = title;
			Distance = distance;
			UsageDT = dt;
		}
		public TripProps(XmlNode node)
			: this("", 0, DateTime.Now)
		{
			Load(node);
		}


		#region Load/Save
		public void Load(XmlNode node)
		{
			Title = node.Attributes["Title"].Value;
			Distance = StrUtils.String2Double(node.Attributes["Distance"].Value);
			// UsageDT is stored as a tick count. A missing attribute throws, which LoadTrips
			// catches.
			UsageDT = new DateTime(Convert.ToInt64(node.Attributes["UsageDT"].Value));
		}
		public void Save(XmlTextWriter writerXML)
		{
			writerXML.WriteStartElement("TripProps");

			writerXML.WriteAttributeString("Title", Title);
			writerXML.WriteAttributeString("Distance", Distance.ToString());
			writerXML.WriteAttributeString("UsageDT", UsageDT.Ticks.ToString());

			writerXML.WriteEndElement();
		}
		#endregion
	}

}
