// Stand-in for the parcel tracking service at www.tracker.example (src/utils/QueryHelper.cs):
// /dallavex/gs (parcel status), /dallavex/gv (captcha), /dallavex/bu (backup upload and restore),
// /modms/checkcv/8 (newest version) and /modms/reg/8/MACHINE/CODE (the licence server: it always
// refuses). It answers the program's proxy requests on 127.0.0.1 from plain files in its data
// folder, re-read on every request: shipments.txt, accounts.txt, version.txt; backups/ holds
// the uploaded backups, one file per user.
// Usage: mono TrackingService.exe [port, default 8642] [data folder, default .]
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace TrackingService
{
    class Program
    {
        static string dataDir = ".";
        static readonly Encoding utf8 = new UTF8Encoding(false);
        static readonly Encoding latin1 = Encoding.GetEncoding(28591);
        static readonly Random random = new Random();
        static readonly Dictionary<string, string> captchas = new Dictionary<string, string>();
        static readonly object sync = new object();

        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8642;
            if (args.Length > 1)
            {
                dataDir = args[1];
            }
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("tracking service stand-in on 127.0.0.1:" + port + ", data in " + Path.GetFullPath(dataDir));
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                ThreadPool.QueueUserWorkItem(delegate { Serve(client); });
            }
        }

        static void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    NetworkStream stream = client.GetStream();
                    BufferedStream input = new BufferedStream(stream);
                    string[] request = ReadLine(input).Split(' ');
                    bool hasKey = false;
                    string line;
                    while ((line = ReadLine(input)).Length > 0)
                    {
                        if (line.StartsWith("apikey:", StringComparison.OrdinalIgnoreCase) && line.Substring(7).Trim().Length > 0)
                        {
                            hasKey = true;
                        }
                    }
                    string status = "200 OK";
                    string type = "application/octet-stream";
                    byte[] body;
                    try
                    {
                        body = request.Length == 3 && request[0] == "GET" ? Handle(request[1], hasKey, ref type) : null;
                        if (body == null)
                        {
                            status = "404 Not Found";
                            body = new byte[0];
                        }
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("error: " + e.Message);
                        status = "500 Internal Server Error";
                        body = new byte[0];
                    }
                    byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: " + type
                        + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
                    stream.Write(head, 0, head.Length);
                    stream.Write(body, 0, body.Length);
                }
                catch (Exception e)
                {
                    Console.WriteLine("connection: " + e.Message);
                }
            }
        }

        static string ReadLine(Stream input)
        {
            StringBuilder line = new StringBuilder();
            int b;
            while ((b = input.ReadByte()) >= 0 && b != '\n')
            {
                if (b != '\r')
                {
                    line.Append((char)b);
                }
            }
            if (b < 0 && line.Length == 0)
            {
                throw new IOException("connection closed");
            }
            return line.ToString();
        }

        /// <summary>
        /// target is the absolute address of a proxy request or a plain path. Returns null for an
        /// unknown address.
        /// </summary>
        static byte[] Handle(string target, bool hasKey, ref string type)
        {
            if (target.StartsWith("http://", StringComparison.OrdinalIgnoreCase))
            {
                int slash = target.IndexOf('/', 7);
                target = slash < 0 ? "/" : target.Substring(slash);
            }
            int mark = target.IndexOf('?');
            string path = mark < 0 ? target : target.Substring(0, mark);
            Dictionary<string, string> query = ParseQuery(mark < 0 ? "" : target.Substring(mark + 1));
            switch (path)
            {
                case "/dallavex/gs":
                    return Gzip(Gs(query, hasKey));
                case "/dallavex/gv":
                    return Gzip(Gv(query, hasKey));
                case "/dallavex/bu":
                    return Gzip(Bu(query, hasKey));
                case "/modms/checkcv/8":
                    type = "text/plain; charset=utf-8";
                    string version = File.ReadAllText(Path.Combine(dataDir, "version.txt")).Trim();
                    Console.WriteLine("checkcv: " + version);
                    return utf8.GetBytes(version);
            }
            if (path.StartsWith("/modms/reg/8/"))
            {
                // The client registers only on the answer "1"; this licence server never gives it.
                type = "text/plain; charset=utf-8";
                Console.WriteLine("reg: refused " + Decode(path.Substring(13)));
                return utf8.GetBytes("0");
            }
            Console.WriteLine("not found: " + path);
            return null;
        }

        /// <summary>
        /// Splits key=value pairs; the client URL-encodes the values.
        /// </summary>
        static Dictionary<string, string> ParseQuery(string query)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            foreach (string pair in query.Split('&'))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0)
                {
                    result[Decode(pair.Substring(0, eq))] = Decode(pair.Substring(eq + 1));
                }
            }
            return result;
        }

        /// <summary>
        /// Percent-decoding per byte ("%" and two hex digits), then UTF-8. '+' stays '+'.
        /// </summary>
        static string Decode(string text)
        {
            MemoryStream bytes = new MemoryStream();
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '%' && i + 2 < text.Length && Uri.IsHexDigit(text[i + 1]) && Uri.IsHexDigit(text[i + 2]))
                {
                    bytes.WriteByte(byte.Parse(text.Substring(i + 1, 2), NumberStyles.HexNumber));
                    i += 2;
                }
                else
                {
                    byte[] b = latin1.GetBytes(text.Substring(i, 1));
                    bytes.Write(b, 0, b.Length);
                }
            }
            return utf8.GetString(bytes.ToArray());
        }

        static string Get(Dictionary<string, string> query, string key)
        {
            string value;
            return query.TryGetValue(key, out value) ? value : "";
        }

        static string X(string text)
        {
            return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("'", "&apos;");
        }

        static byte[] Gzip(string xml)
        {
            MemoryStream result = new MemoryStream();
            using (GZipStream zip = new GZipStream(result, CompressionMode.Compress))
            {
                byte[] bytes = utf8.GetBytes("<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + xml);
                zip.Write(bytes, 0, bytes.Length);
            }
            return result.ToArray();
        }

        static long Millis(DateTime utc)
        {
            return (long)(utc - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
        }

        /// <summary>
        /// Company.needValidate: STARS, ChinaPost, EMSChina and STO ask for a captcha.
        /// </summary>
        static bool NeedValidate(int carrier)
        {
            return carrier == 25 || carrier == 33 || carrier == 35 || carrier == 36;
        }

        /// <summary>
        /// Lines of shipments.txt: carrierId|number|date text|location|description|status; blank
        /// lines and lines starting with '#' are skipped.
        /// </summary>
        static List<string[]> ReadEvents(int carrier, string number)
        {
            List<string[]> events = new List<string[]>();
            string[] lines = File.ReadAllLines(Path.Combine(dataDir, "shipments.txt"), utf8);
            for (int n = 0; n < lines.Length; n++)
            {
                string line = lines[n].Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                string[] f = line.Split('|');
                int c, s;
                if (f.Length < 6 || !int.TryParse(f[0].Trim(), out c) || !int.TryParse(f[f.Length - 1].Trim(), out s))
                {
                    Console.WriteLine("shipments.txt line " + (n + 1) + " ignored: " + line);
                    continue;
                }
                if (c == carrier && string.Equals(f[1].Trim(), number, StringComparison.OrdinalIgnoreCase))
                {
                    string desc = string.Join("|", f, 4, f.Length - 5).Trim();
                    events.Add(new string[] { f[2].Trim(), f[3].Trim(), desc, s.ToString() });
                }
            }
            return events;
        }

        /// <summary>
        /// A captcha query carries the typed code just before the session id among p0, p1, ...
        /// (PacketList.synchronizeAfterValidation appends code, session, P0-P3 to the parcel's own
        /// parameters). A session is good for one query.
        /// </summary>
        static bool CaptchaPassed(Dictionary<string, string> query)
        {
            lock (sync)
            {
                for (int i = 1; query.ContainsKey("p" + i); i++)
                {
                    string code;
                    if (captchas.TryGetValue(query["p" + i], out code))
                    {
                        captchas.Remove(query["p" + i]);
                        return code == Get(query, "p" + (i - 1)).Trim();
                    }
                }
            }
            return false;
        }

        static string Gs(Dictionary<string, string> query, bool hasKey)
        {
            int rsid, carrier, status;
            int.TryParse(Get(query, "rsid"), out rsid);
            string number = Get(query, "id").Trim();
            List<string[]> events = new List<string[]>();
            if (!hasKey)
            {
                status = 107;
            }
            else if (!int.TryParse(Get(query, "c"), out carrier) || carrier < 0 || carrier > 199)
            {
                status = 103;
            }
            else if (NeedValidate(carrier) && !CaptchaPassed(query))
            {
                status = 302;
            }
            else
            {
                events = ReadEvents(carrier, number);
                status = events.Count == 0 ? 104 : int.Parse(events[events.Count - 1][3]);
            }
            string[] last = events.Count > 0 ? events[events.Count - 1] : new string[] { "", "", "", "" };
            DateTime date;
            long millis = DateTime.TryParse(last[0], CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out date) ? Millis(date.ToUniversalTime()) : 0;
            string url = events.Count > 0 ? "http://www.tracker.example/track?c=" + Get(query, "c") + "&id=" + Uri.EscapeDataString(number) : "";
            StringBuilder xml = new StringBuilder("<packages><package>");
            xml.Append("<status>" + status + "</status><rsid>" + rsid + "</rsid>");
            xml.Append("<laststatus>" + X(last[2]) + "</laststatus><datestr>" + X(last[0]) + "</datestr>");
            xml.Append("<location>" + X(last[1]) + "</location><date>" + millis + "</date><url>" + X(url) + "</url><events>");
            if (Get(query, "le") == "1")
            {
                foreach (string[] e in events)
                {
                    xml.Append("<event><datestr>" + X(e[0]) + "</datestr><location>" + X(e[1]) + "</location><desc>" + X(e[2]) + "</desc></event>");
                }
            }
            xml.Append("</events></package></packages>");
            string given = "";
            for (int i = 0; query.ContainsKey("p" + i); i++) given += " p" + i + "=" + query["p" + i];
            Console.WriteLine("gs: c=" + Get(query, "c") + " id=" + number + " rsid=" + rsid + " -> " + status + given);
            return xml.ToString();
        }

        static string Gv(Dictionary<string, string> query, bool hasKey)
        {
            int carrier, code = 300;
            string image = "", session = "";
            if (!hasKey)
            {
                code = 107;
            }
            else if (!int.TryParse(Get(query, "c"), out carrier) || !NeedValidate(carrier))
            {
                code = 301;
            }
            else
            {
                string text = "";
                lock (sync)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        text += "23456789ABCDEFGHJKLMNPQRSTUVWXYZ"[random.Next(32)];
                    }
                    session = "S" + random.Next().ToString("x8") + random.Next().ToString("x8");
                    captchas[session] = text;
                }
                image = Convert.ToBase64String(DrawCaptcha(text));
                Console.WriteLine("gv: captcha " + session + " shows " + text);
            }
            if (code != 300)
            {
                Console.WriteLine("gv: c=" + Get(query, "c") + " -> " + code);
            }
            return "<valid><code>" + code + "</code><type>0</type><image>" + image + "</image><session>" + session
                + "</session><p0></p0><p1></p1><p2></p2><p3></p3></valid>";
        }

        static byte[] DrawCaptcha(string text)
        {
            using (Bitmap bitmap = new Bitmap(120, 40))
            using (Graphics g = Graphics.FromImage(bitmap))
            using (Font font = new Font(FontFamily.GenericSansSerif, 24, FontStyle.Bold, GraphicsUnit.Pixel))
            {
                g.Clear(Color.White);
                lock (sync)
                {
                    for (int i = 0; i < 6; i++)
                    {
                        g.DrawLine(Pens.Silver, random.Next(120), random.Next(40), random.Next(120), random.Next(40));
                    }
                    for (int i = 0; i < text.Length; i++)
                    {
                        g.DrawString(text.Substring(i, 1), font, Brushes.DarkBlue, 6 + i * 28, 2 + random.Next(8));
                    }
                }
                MemoryStream png = new MemoryStream();
                bitmap.Save(png, ImageFormat.Png);
                return png.ToArray();
            }
        }

        /// <summary>
        /// Upload (d=&lt;raw&gt;&lt;pks&gt;...&lt;/pks&gt;&lt;/raw&gt;) stores the pks XML; restore (q=1)
        /// answers it in raw as Base64. 108 done, 109 no pks to store, 110 wrong user or password,
        /// 111 nothing stored. u is matched whether ud says it is a user name or an id.
        /// </summary>
        static string Bu(Dictionary<string, string> query, bool hasKey)
        {
            string user = Get(query, "u"), raw = "";
            int code;
            long modified = 0;
            string file = Path.Combine(Path.Combine(dataDir, "backups"), SafeName(user) + ".xml");
            if (!hasKey)
            {
                code = 107;
            }
            else if (!Array.Exists(File.ReadAllLines(Path.Combine(dataDir, "accounts.txt"), utf8), a => a.Trim() == user + "|" + Get(query, "p")))
            {
                code = 110;
            }
            else if (Get(query, "q") == "1")
            {
                code = File.Exists(file) ? 108 : 111;
                if (code == 108)
                {
                    raw = Convert.ToBase64String(File.ReadAllBytes(file));
                    modified = Millis(File.GetLastWriteTimeUtc(file));
                }
            }
            else
            {
                string data = Get(query, "d");
                int start = data.IndexOf("<pks>"), end = data.LastIndexOf("</pks>");
                code = start >= 0 && end > start ? 108 : 109;
                if (code == 108)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(file));
                    File.WriteAllText(file, data.Substring(start, end + 6 - start), utf8);
                    modified = Millis(DateTime.UtcNow);
                }
            }
            Console.WriteLine("bu: " + (Get(query, "q") == "1" ? "restore" : "upload") + " for " + user + " -> " + code);
            return "<backup><code>" + code + "</code><modified>" + modified + "</modified><name>" + X(user)
                + "</name><raw>" + raw + "</raw></backup>";
        }

        static string SafeName(string user)
        {
            StringBuilder name = new StringBuilder();
            foreach (char ch in user)
            {
                name.Append(char.IsLetterOrDigit(ch) || ch == '-' || ch == '.' ? ch : '_');
            }
            return name.ToString();
        }
    }
}
