/*
 * Holds one scraped airing: title, season, episode, channel, weekday and start time.
 */
using System;

public class NextPlay
{
	public string Name { get;  set; }
	public int Staffel { get;  set; }
	public int Episode { get;  set; }
	public string Sender { get;  set; }
	public string WochenTag { get;  set; }
	public DateTime DatumZeit { get;  set; }
}
