/*
 * Serves as the common base of the LiveScout server message classes, each an XML-serializable
 * subclass whose class name matches its root element. The deserializer picks the concrete subclass
 * by turning the message's root element name into a type name. GetMessageType goes the other way
 * and returns that same name, which ToString uses to label an XML dump of the message.
 */
using Renlavan.SDK.Common.Interfaces;
using Renlavan.SDK.Common.Utils;
using System.Xml.Serialization;

namespace Renlavan.SDK.ProtocolProviders.LiveScout.Server
{
	// These XmlInclude entries let XmlSerializer handle the subclasses when it works through the
	// ServerData type, so a new message class needs an entry here too.
	[XmlInclude(typeof(yellow))]
	[XmlInclude(typeof(weatherconditions))]
	[XmlInclude(typeof(tournament))]
	[XmlInclude(typeof(status))]
	[XmlInclude(typeof(sport))]
	[XmlInclude(typeof(dangerousattacks))]
	[XmlInclude(typeof(score))]
	[XmlInclude(typeof(red))]
	[XmlInclude(typeof(shotsofftarget))]
	[XmlInclude(typeof(shotsontarget))]
	[XmlInclude(typeof(throwins))]
	[XmlInclude(typeof(goalkicks))]
	[XmlInclude(typeof(freekicks))]
	[XmlInclude(typeof(shotsblocked))]
	[XmlInclude(typeof(goalkeepersaves))]
	[XmlInclude(typeof(offsides))]
	[XmlInclude(typeof(injuries))]
	[XmlInclude(typeof(possession))]
	[XmlInclude(typeof(pitchconditions))]
	[XmlInclude(typeof(penalties))]
	[XmlInclude(typeof(surfacetype))]
	[XmlInclude(typeof(tiebreak))]
	[XmlInclude(typeof(serve))]
	[XmlInclude(typeof(kickoffteam))]
	[XmlInclude(typeof(suspensions))]
	[XmlInclude(typeof(freethrows))]
	[XmlInclude(typeof(match))]
	[XmlInclude(typeof(category))]
	[XmlInclude(typeof(corners))]
	[XmlInclude(typeof(events))]
	[XmlInclude(typeof(@event))]
	[XmlInclude(typeof(servertime))]
	[XmlInclude(typeof(matchstop))]
	[XmlInclude(typeof(user))]
	[XmlInclude(typeof(login))]
	[XmlInclude(typeof(serverversion))]
	[XmlInclude(typeof(eventconfig))]
	[XmlInclude(typeof(flashconfig))]
	[XmlInclude(typeof(dbfail))]
	[XmlInclude(typeof(infos))]
	[XmlInclude(typeof(info))]
	[XmlInclude(typeof(matchlist))]
	[XmlInclude(typeof(ct))]
	[XmlInclude(typeof(bookmatch))]
	[XmlInclude(typeof(matchlistupdate))]
	[XmlInclude(typeof(black))]
	[XmlInclude(typeof(lineups))]
	[XmlInclude(typeof(player))]
	[XmlInclude(typeof(court))]
	[XmlInclude(typeof(matchdata))]
	[XmlInclude(typeof(matchformat))]
	public class ServerData : IProtocolResponse, IProtocolBase
	{
		#region IProtocolBase

		public string GetMessageType()
		{
			// Uses the runtime type, so a dangerousattacks instance returns "dangerousattacks",
			// the same text as its root element.
			return GetType().Name;
		}

		public override string ToString()
		{
			var buf = new System.Text.StringBuilder();

			// The result reads like "[LiveScout messagetype=sport] " followed by the message's
			// XML.
			buf.AppendFormat("[LiveScout messagetype={0}] ", GetMessageType());
			buf.Append(XmlUtils.ToXml(this));

			return buf.ToString();
		}

		#endregion
	}
}
