/*
 * Looks up a series on wunschliste.de and returns its next TV airing. It loads the search page,
 * follows the link in the second tab menu entry to the listing page, and reads name, season,
 * episode, channel, weekday and date-time from the first listing block. Any failure along the way
 * yields an empty NextPlay instead of an exception.
 */
using HtmlAgilityPack;

using System;
using System.Globalization;
using System.Linq;
namespace LORLALIN.Wunschliste_de
{
	public class Wunschliste_de
	{
		public static NextPlay GetSerienNextPlay(string serienName)
		{
			try
			{
				var docWeb = new HtmlWeb();
				var docSuche = docWeb.Load("http://www.wunschliste.de/suche/" + serienName);

				var epgLink = docSuche.DocumentNode.SelectSingleNode("//li[@id='tabmenu_2']/a[@href]");
				// Retries with the name in quotes when the plain search has no usable tab link.
				if (epgLink == null || epgLink.ChildNodes.Count() == 0)
				{
					docSuche = docWeb.Load("http://www.wunschliste.de/suche/\"" + serienName + "\"/");
					epgLink = docSuche.DocumentNode.SelectSingleNode("//li[@id='tabmenu_2']/a[@href]");
				}

				// If the retry also finds no link, this throws and the catch returns an empty
				// result.
				var url = epgLink.GetAttributeValue("href", "");

				var docEpg = docWeb.Load("http://www.wunschliste.de" + url);

				// Only the first matching block is read, so one airing comes back.
				var programm = docEpg.DocumentNode.SelectSingleNode("//div[@class='l']");
				var nameDesc = programm.SelectSingleNode(".//span[@class='l4']/a").InnerText.Replace("NEU", "");
				var staffelS = programm.SelectSingleNode(".//span[@class='epg_st']").InnerText;
				var episodeS = programm.SelectSingleNode(".//span[@class='epg_ep']").InnerText;
				var senderS = programm.SelectSingleNode(".//span[@class='l1']").GetAttributeValue("title", "");
				var wochentag = programm.SelectSingleNode(".//span[@class='l2a']").InnerText;
				var datum = programm.SelectSingleNode(".//span[@class='l2b']").InnerText;
				var zeit = programm.SelectSingleNode(".//span[@class='l2c']").InnerText;
				// Turns a time like "20.15 h" into "20:15" so DateTime.Parse accepts it with the
				// site's German day.month order.
				zeit = zeit.Replace(" h", "").Replace(".", ":");
				var dtm = DateTime.Parse(datum + " " + zeit, CultureInfo.GetCultureInfo("de-DE"));
				return new NextPlay { Name = nameDesc, Staffel = int.Parse(staffelS), Episode = int.Parse(episodeS), Sender = senderS, WochenTag = wochentag, DatumZeit = dtm };
			}
			catch (Exception)
			{
				// Strings stay null, numbers zero and DatumZeit DateTime.MinValue.
				return new NextPlay();
			}
		}
	}
}
