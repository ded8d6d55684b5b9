/*
 * Writes three trip events into an XML element, reads each child node back through the TripEvent
 * node constructor, and compares type, time and text.
 */
using System;
using System.IO;
using System.Xml;
using QualaTia.InfoProviders;
using Xunit;

namespace QualaTia.Tests
{
	public class TripEventsTests
	{
		[Fact]
		public void EventsSurviveSaveAndLoadWithTheirTypes()
		{
			TripEvents events = new TripEvents();
			events.Add(new DateTime(2024, 5, 1, 10, 0, 0), EventType.Warning, "Температура");
			events.Add(new DateTime(2024, 5, 1, 10, 5, 0), EventType.Error, "Ошибка");
			// Text-only Add is expected to give the Info type, checked after loading.
			events.Add("Старт");

			StringWriter sw = new StringWriter();
			XmlTextWriter wr = new XmlTextWriter(sw);
			wr.WriteStartElement("Events");
			foreach (TripEvent e in events)
				e.Save(wr);
			wr.WriteEndElement();
			wr.Flush();

			XmlDocument doc = new XmlDocument();
			doc.LoadXml(sw.ToString());
			TripEvents loaded = new TripEvents();
			// Each child of the Events root becomes one loaded event, in document order.
			foreach (XmlNode n in doc["Events"])
				loaded.Add(new TripEvent(n));

			Assert.Equal(3, loaded.Count);
			for (int i = 0; i < events.Count; i++)
			{
				Assert.Equal(events[i].type, loaded[i].type);
				Assert.Equal(events[i].dt, loaded[i].dt);
				Assert.Equal(events[i].text, loaded[i].text);
			}
			Assert.Equal(EventType.Info, loaded[2].type);
		}
	}
}
