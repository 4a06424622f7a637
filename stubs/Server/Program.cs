// Stands in for the game's server, which these machines lack. It listens on 127.0.0.1 on the ports
// that the client picks and answers the client's requests J02F (the meeting, or one race's runners),
// J03 (a system tip) and C01 (is there a newer race card?) from a data file: meeting.json beside the
// program unless a path is given.
//   Server [DATA.json] [--ports 2001,11001-11006]
// A request and a reply are text: fields each followed by "|", the message ended by "~", ASCII on the
// wire; text that is not ASCII goes as U(x), the client's PubF.gStrToUTF8 form. One request per
// connection. Each request and each reply is printed as one line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

public static class Program
{
	const string gSep = "|";
	const string gInd = "~";
	const string gUTF8 = "{[";
	const string gIP = "127.0.0.1";

	static Data gData;

	public static void Main(string[] args)
	{
		string lPath = Path.Combine(AppContext.BaseDirectory, "meeting.json");
		string lPorts = "2001,11001-11006";
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--ports" && i + 1 < args.Length) lPorts = args[++i];
			else lPath = args[i];
		}
		gData = JsonSerializer.Deserialize<Data>(File.ReadAllText(lPath), new JsonSerializerOptions(JsonSerializerDefaults.Web));

		var lLoops = new List<Task>();
		foreach (string lPart in lPorts.Split(','))
		{
			string[] lEnds = lPart.Split('-');
			int lFirst = int.Parse(lEnds[0]);
			int lLast = int.Parse(lEnds[lEnds.Length - 1]);
			for (int lPort = lFirst; lPort <= lLast; lPort++)
			{
				var lListener = new TcpListener(IPAddress.Loopback, lPort);
				lListener.Start();
				lLoops.Add(Listen(lListener, lPort));
			}
		}
		Console.WriteLine("Serving " + gData.Meeting.VenueE + " " + gData.Meeting.Date + " (card " + gData.StrNo + ", "
			+ gData.PubDate + ") from " + lPath + " on " + gIP + " ports " + lPorts);
		Task.WaitAll(lLoops.ToArray());
	}

	static async Task Listen(TcpListener lListener, int lPort)
	{
		while (true)
		{
			TcpClient lClient = await lListener.AcceptTcpClientAsync();
			_ = Task.Run(() => Talk(lClient, lPort));
		}
	}

	static void Talk(TcpClient lClient, int lPort)
	{
		try
		{
			using (lClient)
			{
				NetworkStream lStream = lClient.GetStream();
				lStream.ReadTimeout = 10000;
				string lRequest = string.Empty;
				byte[] lBuf = new byte[1024];
				int n;
				while (lRequest.IndexOf(gInd, StringComparison.Ordinal) < 0 && (n = lStream.Read(lBuf, 0, lBuf.Length)) > 0)
					lRequest += Encoding.ASCII.GetString(lBuf, 0, n);
				Console.WriteLine(":" + lPort + " < " + lRequest);
				int lEnd = lRequest.IndexOf(gInd, StringComparison.Ordinal);
				if (lEnd >= 0) lRequest = lRequest.Substring(0, lEnd);

				string lReply = Answer(lRequest.Split(gSep), lPort) + gInd;
				Console.WriteLine(":" + lPort + " > " + lReply);
				byte[] lBytes = Encoding.ASCII.GetBytes(lReply);
				lStream.Write(lBytes, 0, lBytes.Length);
			}
		}
		catch (Exception e) when (e is IOException || e is SocketException)
		{
			Console.WriteLine(":" + lPort + " ! " + e.Message);
		}
	}

	static string Answer(string[] f, int lPort)
	{
		var s = new StringBuilder();
		switch (f[0])
		{
			case "J02F": J02(s, f, lPort); break;
			case "J03": J03(s, f); break;
			case "C01": C01(s, f); break;
			default: Add(s, "E"); break;
		}
		return s.ToString();
	}

	/// <summary>
	/// J02F|version|device|model/id|oldStrNo|oldStrPubDate|raceNo| gets the news, the addresses and
	/// the system tip list, then a status: E, S (service ended), V (update the app), U (the card is
	/// current) or "" followed by the meeting (raceNo 0) or race raceNo's runners.
	/// </summary>
	static void J02(StringBuilder s, string[] f, int lPort)
	{
		Data d = gData;
		Add(s, "J02", d.NewsE, U(d.NewsC), gIP, gIP, gIP, d.Tips.Count);
		foreach (Tip t in d.Tips) Add(s, t.StrNo, t.UpdateTime);

		double lVersion = 0;
		int lRaceNo = 0;
		Race lRace = null;
		if (f.Length < 7 || !double.TryParse(f[1], NumberStyles.Float, CultureInfo.InvariantCulture, out lVersion)
			|| !int.TryParse(f[6], out lRaceNo) || (lRaceNo != 0 && (lRace = d.Races.Find(r => r.No == lRaceNo)) == null))
			Add(s, "E");
		else if (d.ServiceEnded)
			Add(s, "S", d.EndDateE, U(d.EndDateC));
		else if (lVersion < double.Parse(d.MinVersion, CultureInfo.InvariantCulture))
			Add(s, "V", d.DownloadLink);
		else if (f[4] == Str(d.StrNo) && f[5] == d.PubDate)
			Add(s, "U");
		else if (lRace == null)
		{
			Meeting m = d.Meeting;
			Add(s, "", 0, lPort > 11000 && lPort <= 11006 ? lPort - 11000 : 1, d.StrNo, m.Date, m.VenueE, U(m.VenueC),
				m.TrackE, U(m.TrackC), m.CourseE, U(m.CourseC), m.RaceStr, d.PubDate, d.Races.Count);
			foreach (Race r in d.Races)
				Add(s, r.No, d.StrNo, r.Class, r.ClassE, U(r.ClassC), r.Distance, r.TrackE, U(r.TrackC),
					r.MinPoint, r.MaxPoint, m.Date, r.Time, r.PubDate);
			// One flag per race: fetch its runners when the client holds another meeting's card or
			// the race was published after the client's card.
			foreach (Race r in d.Races)
				Add(s, f[4] != Str(d.StrNo) || string.CompareOrdinal(r.PubDate, f[5]) > 0 ? 1 : 0);
		}
		else
		{
			Add(s, "", lRace.No, lRace.Runners.Count);
			for (int i = 0; i < lRace.Runners.Count; i++)
			{
				Runner h = lRace.Runners[i];
				Jockey j = d.Jockeys.Find(x => x.Code == h.Jockey);
				Add(s, i + 1, d.StrNo, lRace.No, h.HorNo, h.NameE, U(h.NameC), j.Code, j.NameE, U(j.NameC), j.Grade, j.Rm,
					h.Draw, h.Weight, h.Allowance, h.Rating, h.Scratch, h.Starting, h.Styles, h.First400Pos, h.Last400Ver,
					h.GoodTurf, h.GoodAwt, h.Turf, h.Awt, h.Rain, h.Coat, h.Hair, h.Body, h.Sleeve, h.Cap, lRace.PubDate);
			}
		}
	}

	/// <summary>
	/// J03|tipNo|localUpdateTime| gets system tip tipNo: its card number, names, one tip string per
	/// race 1..12 and its update time; E for a tip that the data lacks.
	/// </summary>
	static void J03(StringBuilder s, string[] f)
	{
		int n = 0;
		if (f.Length < 2 || !int.TryParse(f[1], out n) || n < 1 || n > gData.Tips.Count)
		{
			Add(s, "J03", "E");
			return;
		}
		Tip t = gData.Tips[n - 1];
		Add(s, "J03", "", n, t.StrNo, t.NameE, U(t.NameC));
		for (int i = 0; i < 12; i++) Add(s, i < t.Races.Count ? t.Races[i] : string.Empty);
		Add(s, t.UpdateTime);
	}

	/// <summary>
	/// C01|version|oldStrNo|oldStrPubDate gets N when the client's card is older than the current
	/// one, else "", then the minutes to the client's next check.
	/// </summary>
	static void C01(StringBuilder s, string[] f)
	{
		int lOldStrNo = 0;
		if (f.Length < 4 || !int.TryParse(f[2], out lOldStrNo))
			Add(s, "C01", "E", gData.CheckMinutes);
		else if (lOldStrNo < gData.StrNo || (lOldStrNo == gData.StrNo && string.CompareOrdinal(f[3], gData.PubDate) < 0))
			Add(s, "C01", "N", gData.CheckMinutes);
		else
			Add(s, "C01", "", gData.CheckMinutes);
	}

	/// <summary>Appends each value and a separator after it; an int array gives a field per element.</summary>
	static void Add(StringBuilder s, params object[] lValues)
	{
		foreach (object v in lValues)
		{
			if (v is int[] lArr)
				foreach (int x in lArr) s.Append(Str(x)).Append(gSep);
			else
				s.Append(Str(v)).Append(gSep);
		}
	}

	static string Str(object v)
	{
		return Convert.ToString(v, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// The client's PubF.gStrToUTF8 form: the last byte index, a space, each UTF-8 byte as three
	/// digits, then the marker; "" stays "".
	/// </summary>
	static string U(string lStr)
	{
		byte[] lBytes = Encoding.UTF8.GetBytes(lStr ?? string.Empty);
		if (lBytes.Length == 0) return string.Empty;
		var s = new StringBuilder().Append(lBytes.Length - 1).Append(' ');
		foreach (byte b in lBytes) s.Append(b.ToString("000", CultureInfo.InvariantCulture));
		return s.Append(gUTF8).ToString();
	}
}

// The data file's shape (JSON, camelCase names).
public class Data
{
	public int StrNo { get; set; }
	public string PubDate { get; set; }
	public string MinVersion { get; set; }
	public string DownloadLink { get; set; }
	public bool ServiceEnded { get; set; }
	public string EndDateE { get; set; }
	public string EndDateC { get; set; }
	public int CheckMinutes { get; set; }
	public string NewsE { get; set; }
	public string NewsC { get; set; }
	public Meeting Meeting { get; set; }
	public List<Jockey> Jockeys { get; set; }
	public List<Race> Races { get; set; }
	public List<Tip> Tips { get; set; }
}

public class Meeting
{
	public string Date { get; set; }
	public string VenueE { get; set; }
	public string VenueC { get; set; }
	public string TrackE { get; set; }
	public string TrackC { get; set; }
	public string CourseE { get; set; }
	public string CourseC { get; set; }
	public string RaceStr { get; set; }
}

public class Jockey
{
	public string Code { get; set; }
	public string NameE { get; set; }
	public string NameC { get; set; }
	public int Grade { get; set; }
	public int[] Rm { get; set; }
}

public class Race
{
	public int No { get; set; }
	public string Class { get; set; }
	public string ClassE { get; set; }
	public string ClassC { get; set; }
	public int Distance { get; set; }
	public string TrackE { get; set; }
	public string TrackC { get; set; }
	public int MinPoint { get; set; }
	public int MaxPoint { get; set; }
	public string Time { get; set; }
	public string PubDate { get; set; }
	public List<Runner> Runners { get; set; }
}

// Runner number is the place in the race's list. Body, Sleeve and Cap are the silks: style, then
// colours 0..2.
public class Runner
{
	public string HorNo { get; set; }
	public string NameE { get; set; }
	public string NameC { get; set; }
	public string Jockey { get; set; }
	public int Draw { get; set; }
	public int Weight { get; set; }
	public int Allowance { get; set; }
	public int Rating { get; set; }
	public int Scratch { get; set; }
	public int Starting { get; set; }
	public string Styles { get; set; }
	public int First400Pos { get; set; }
	public int Last400Ver { get; set; }
	public string GoodTurf { get; set; }
	public string GoodAwt { get; set; }
	public int Turf { get; set; }
	public int Awt { get; set; }
	public int Rain { get; set; }
	public int Coat { get; set; }
	public int Hair { get; set; }
	public int[] Body { get; set; }
	public int[] Sleeve { get; set; }
	public int[] Cap { get; set; }
}

public class Tip
{
	public long StrNo { get; set; }
	public string NameE { get; set; }
	public string NameC { get; set; }
	public string UpdateTime { get; set; }
	public List<string> Races { get; set; }
}
