// Stand-in for the house-ad server, answering the engine stand-in's WWW: a banner request gives
// "<text>-vg-<click address>-vg-<image address>" for its ID, the image a small blank PNG, and the
// click address with &givelink=1 the advertiser's link.
using System;
using System.Text;

public static class HouseAdServer
{
	const string Host = "http://ads.example/";
	static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAIAAAACCAIAAAD91JpzAAAADklEQVR4nGP4DwYMEAoAU7oL9ZisIGcAAAAASUVORK5CYII=");

	public static byte[] Answer(string url)
	{
		if (!url.StartsWith(Host)) return null;
		if (url.Contains("&givelink=1")) return Encoding.UTF8.GetBytes("http://advertiser.example/app");
		if (url.StartsWith(Host + "banner.png")) return Png;
		if (!url.StartsWith(Host + "md.request.php?s=")) return null;
		string id = url.Substring(url.IndexOf("s=") + 2).Split('&')[0];
		return Encoding.UTF8.GetBytes("House ad " + id + "-vg-" + Host + "click.php?s=" + id + "-vg-" + Host + "banner.png?s=" + id);
	}
}
