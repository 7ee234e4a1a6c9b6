// Stand-in for the gateway device: its state (audit logs, meters, EVP lists, system data, network profile)
// and the answer to each request, computed from that state and from the request.
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace GatewayStandIn;

/// <summary>
/// Answers requests to a gateway device from state that it builds up over time: audit logs in four
/// domains, a set of meters, and each configured meter's periodic record lists. Every call to
/// Handle or Connection first runs Advance, which fills each one-minute slot since the last call
/// with log events and appends register records to each list that is due, dropping the oldest
/// entries beyond MaxLog or EvpList.Max. Handle then routes on the first three path segments, the
/// "method" query value and the HTTP method to a handler that returns a Reply of elements in the
/// hgp namespace. Serialize wraps those elements in an envelope and writes characters above 127 as
/// numeric entities. Meter values come from a formula over the time since Epoch, and log details
/// come from a hash of the slot number. Signatures are made with the device key on first read and
/// then kept, while firmware upload, reboot, selftest and network profile replacement change state
/// and add log entries.
/// </summary>
sealed class Request
{
    public string Method, Target, Path = "";
    public Dictionary<string, string> Query = new();
    public Dictionary<string, string> Headers = new(StringComparer.OrdinalIgnoreCase);
    public byte[] Body = Array.Empty<byte>();
    public string Header(string k) => Headers.TryGetValue(k, out string v) ? v : null;
    public string Q(string k) => Query.TryGetValue(k, out string v) ? v : null;
}

sealed class Reply
{
    public int Code;
    public List<XElement> Body;
    public string Authenticate;
    public Reply(int code, IEnumerable<XElement> body) { Code = code; Body = body.ToList(); }
    public Reply(int code, params XElement[] body) : this(code, (IEnumerable<XElement>)body) { }
}

sealed class LogEntry
{
    public long Id;
    public DateTimeOffset Time;
    public string Level, Event, Subject, User, Message, Iface, Description, Signature;
}

sealed class Record
{
    public long Idx, Value;
    public DateTimeOffset Time;
    public string Smgw, Signature;
}

sealed class EvpList
{
    public const int Max = 1000;
    public string Name;
    public int Period;
    public long Stored;
    public DateTimeOffset Next;
    public List<Record> Items = new();
}

sealed class Meter
{
    public string Number, Id, Iface, Address, Protocol, Manufactor, Medium, Obis;
    public int Scaler, Unit;
    public bool Configured, Connected;
    public double Rate, Phase;
    public DateTimeOffset OfflineSince;
    public List<EvpList> Lists = new();

    public Meter(string number, string iface, int bus, bool configured, bool connected, double rate, DateTimeOffset now)
    {
        Number = number; Iface = iface; Configured = configured; Connected = connected; Rate = rate;
        Id = Gateway.ServerId(number);
        Manufactor = number.Substring(1, 3);
        Phase = number.Sum(c => c) % 24;
        (Medium, Obis, Scaler, Unit) = number[0] switch
        {
            '1' => ("02", "1-0:1.8.0*255", -1, 30),
            '7' => ("03", "7-0:3.0.0*255", -3, 14),
            _ => ("07", "8-0:1.0.0*255", -3, 14),
        };
        Protocol = iface == "RS485" ? "SML" : "wM-Bus";
        int mf = ((Manufactor[0] - 64) << 10) | ((Manufactor[1] - 64) << 5) | (Manufactor[2] - 64);
        string d = number[^8..];
        Address = iface == "RS485" ? bus.ToString() : $"{mf & 0xFF:X2}{mf >> 8:X2}{d[6..8]}{d[4..6]}{d[2..4]}{d[0..2]}01{Medium}";
        OfflineSince = connected ? DateTimeOffset.MaxValue : now.AddHours(-6);
        if (configured)
            foreach (var (name, period) in new[] { ("OML", 60), ("ATL", 300), ("TWL", 900), ("TL", 3600) })
                Lists.Add(new EvpList { Name = name, Period = period, Next = Gateway.Align(now.AddSeconds(-800.0 * period), period) });
    }

    double Hours(DateTimeOffset t) => (t - Gateway.Epoch).TotalHours + Phase;

    // Register in units of 10^Scaler: integral of Rate * (1 + 0.5 sin(day)).
    public long Register(DateTimeOffset t)
    {
        double h = Hours(t);
        return (long)Math.Round(Rate * (h + 6 / Math.PI * (1 - Math.Cos(2 * Math.PI * h / 24))) * Math.Pow(10, -Scaler));
    }

    public long Power(DateTimeOffset t) => (long)Math.Round(Rate * (1 + 0.5 * Math.Sin(2 * Math.PI * Hours(t) / 24)));

    public string ObisHex => string.Concat(Regex.Split(Obis, "[^0-9]+").Select(p => int.Parse(p).ToString("X2")));
}

sealed class Gateway
{
    public static readonly DateTimeOffset Epoch = new(2020, 1, 1, 0, 0, 0, TimeSpan.Zero);
    static readonly XNamespace Ns = "urn:schema-smgw:hgp-3-0";
    static readonly string[] Domains = { "system", "calibration", "manufactor", "consumer" };
    const int Slot = 60, MaxLog = 5000;
    const long Total = 1L << 30;

    readonly string id, serial;
    readonly ECDsa key;
    readonly Dictionary<string, List<LogEntry>> logs = new();
    readonly Dictionary<string, long> nextId = new();
    readonly List<Meter> meters;
    readonly XElement profile;
    DateTimeOffset nextSlot, boot;
    DateTimeOffset? fwTime;
    string smgwVersion = "2.4.0", fwName = "", fwHash = "";
    long fwSize;
    int reboots, han;

    public IEnumerable<string> EvpIds => meters.Where(m => m.Configured).Select(m => m.Number);

    public Gateway(string deviceId, string serialNumber, int port, ECDsa deviceKey)
    {
        id = deviceId; serial = serialNumber; key = deviceKey;
        DateTimeOffset now = DateTimeOffset.Now;
        boot = now;
        meters = new()
        {
            new("1EMH0011223344", "RS485", 1, true, true, 650, now),
            new("1ESY0022334455", "RS485", 2, true, false, 900, now),
            new("1ITF0033445566", "RS485", 3, false, true, 400, now),
            new("7ELS0044556677", "RF868", 0, true, true, 0.12, now),
            new("8KAM0055667788", "RF868", 0, false, true, 0.015, now),
        };
        foreach (string d in Domains)
        {
            logs[d] = new();
            nextId[d] = 1;
        }
        nextSlot = Align(now.AddDays(-1), Slot);
        profile = E("network-profile",
            E("hostname", id),
            E("han", E("ip", "192.168.100.100"), E("netmask", "255.255.255.0"), E("gateway", "192.168.100.1"), E("port", port)),
            E("wan", E("apn", "m2m.example"), E("user", "smgw"), E("password", "m2m-secret"), E("pin", "1234"), E("providerid", "26201"), E("priority", "10")),
            E("dns", E("server", "192.168.100.1"), E("server2", "")),
            E("time-sync", E("server-ntp", "ntp.example.org"), E("interval", "3600")),
            E("reconnect", E("delay", "30s"), E("duration", "inf")));
        Advance(now);
    }

    #region helpers
    static XElement E(string name, params object[] content) => new(Ns + name, content);

    public static Reply Error(int code, string text) => new(code, E("error", E("description", text)));

    static string Iso(DateTimeOffset t) => t.ToLocalTime().ToString("yyyy-MM-dd'T'HH:mm:sszzz", CultureInfo.InvariantCulture);

    public static DateTimeOffset Align(DateTimeOffset t, int period) => DateTimeOffset.FromUnixTimeSeconds(t.ToUnixTimeSeconds() / period * period);

    // Server id in hex: 0A, division, manufacturer letters, block, number (e.g. EDNT0012345678 -> 0A0E444E540000BC614E).
    public static string ServerId(string n) => Regex.IsMatch(n, "^[0-9A-F][A-Z]{3}[0-9A-F]{2}[0-9]{8}$")
        ? "0A0" + n[0] + Convert.ToHexString(Encoding.ASCII.GetBytes(n[1..4])) + n[4..6] + uint.Parse(n[6..]).ToString("X8")
        : Convert.ToHexString(Encoding.ASCII.GetBytes(n));

    static double Hash(long n, int salt)
    {
        ulong x = (ulong)n * 0x9E3779B97F4A7C15UL ^ (ulong)salt * 0xBF58476D1CE4E5B9UL;
        x ^= x >> 31; x *= 0x94D049BB133111EBUL; x ^= x >> 29;
        return x % 1000000 / 1e6;
    }

    static (string rat, int rssi) Radio(DateTimeOffset t)
    {
        long n = t.ToUnixTimeSeconds() / Slot;
        int rssi = (int)Math.Round(-68 + 18 * Math.Sin(n * 2 * Math.PI / 180) + 8 * Hash(n, 9) - 4);
        return (rssi > -85 ? "LTE" : rssi > -95 ? "UMTS" : "GPRS", rssi);
    }

    string Sign(string data) => Convert.ToHexString(key.SignData(Encoding.ASCII.GetBytes(data), HashAlgorithmName.SHA256));

    static string OpenSslVersion()
    {
        if (OperatingSystem.IsWindows())
            return "";
        long v = SafeEvpPKeyHandle.OpenSslVersion;
        return $"{(v >> 28) & 0xF}.{(v >> 20) & 0xFF}.{(v >> 4) & 0xFF}";
    }

    public static string Serialize(IEnumerable<XElement> body)
    {
        string s = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + new XElement(Ns + "envelope-service-out", body).ToString(SaveOptions.DisableFormatting);
        var sb = new StringBuilder(s.Length);
        foreach (char c in s)
            if (c < 128) sb.Append(c); else sb.Append("&#").Append((int)c).Append(';');
        return sb.ToString();
    }

    static string Number(Request r, string k, out long? v)
    {
        v = null;
        string s = r.Q(k);
        if (s == null) return null;
        if (long.TryParse(s, out long x) && x >= 0) { v = x; return null; }
        return $"filter {k}='{s}' is not a number";
    }

    static string When(Request r, string k, out DateTimeOffset? v)
    {
        v = null;
        string s = r.Q(k);
        if (s == null) return null;
        if (DateTimeOffset.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out var x)) { v = x; return null; }
        return $"filter {k}='{s}' is not an ISO date";
    }

    static string Filters(Request r, out long? id, out long? count, out DateTimeOffset? from, out DateTimeOffset? to) =>
        new[] { Number(r, "id", out id), Number(r, "count", out count), When(r, "from", out from), When(r, "to", out to) }.FirstOrDefault(b => b != null);

    // the items (oldest first) newest first, within from..to (both inclusive), at most count
    static IEnumerable<T> Pick<T>(IEnumerable<T> oldestFirst, Func<T, DateTimeOffset> time, DateTimeOffset? from, DateTimeOffset? to, long? count) =>
        oldestFirst.Reverse().Where(x => (from == null || time(x) >= from) && (to == null || time(x) <= to)).Take((int)Math.Min(count ?? int.MaxValue, int.MaxValue));
    #endregion

    #region state over time
    LogEntry Add(string domain, DateTimeOffset t, string level, string ev, string subject, string user, string message, string iface, string description)
    {
        var e = new LogEntry { Id = nextId[domain]++, Time = t, Level = level, Event = ev, Subject = subject, User = user, Message = message, Iface = iface, Description = description };
        logs[domain].Add(e);
        if (logs[domain].Count > MaxLog)
            logs[domain].RemoveAt(0);
        return e;
    }

    void Advance(DateTimeOffset now)
    {
        for (; nextSlot <= now; nextSlot = nextSlot.AddSeconds(Slot))
            SlotEvents(nextSlot);
        foreach (Meter m in meters)
            foreach (EvpList l in m.Lists)
                for (; l.Next <= now && l.Next <= m.OfflineSince; l.Next = l.Next.AddSeconds(l.Period))
                {
                    bool restart = l.Next >= boot && l.Next < boot.AddSeconds(l.Period);
                    l.Items.Add(new Record { Idx = ++l.Stored, Time = l.Next, Value = m.Register(l.Next), Smgw = restart ? "00000008" : "00000000" });
                    if (l.Items.Count > EvpList.Max)
                        l.Items.RemoveAt(0);
                }
    }

    void SlotEvents(DateTimeOffset t)
    {
        long n = t.ToUnixTimeSeconds() / Slot;
        var (rat, rssi) = Radio(t);
        Add("system", t, "info", "System.Alive", "wan", "smgw", $"keep-alive {{rat={rat}, rssi={rssi}}}", "WAN", "WAN connection alive");
        if (Hash(n, 1) < 0.03)
            Add("system", t, "warning", "Wan.Reconnect", "wan", "smgw", $"reconnect {{rat={rat}, attempts={1 + (int)(Hash(n, 2) * 3)}}}", "WAN", "WAN connection re-established");
        foreach (Meter m in meters.Where(m => m.Configured))
        {
            bool up = t <= m.OfflineSince;
            string reading = $"{{lmn-id={m.Id}, obis={m.Obis}, value={m.Register(t)}, scaler={m.Scaler}, unit={m.Unit}}}";
            if (n % 5 == 0 && up)
                Add("system", t, "info", "Meter.Push", "lmn/" + m.Id, "smgw", "push " + reading, "LMN", "Meter reading sent to the market participant");
            if (n % 15 == 0 && !up)
                Add("system", t, "error", "Meter.Timeout", "lmn/" + m.Id, "smgw", $"no answer {{lmn-id={m.Id}, interface={m.Iface}}}", "LMN", "Configured meter did not answer");
            if (n % 15 == 0 && up)
            {
                Add("calibration", t, "info", "Calibration.Reading", "lmn/" + m.Id, "smgw", "reading " + reading, "LMN", "Billing-relevant meter reading stored");
                Add("consumer", t, "info", "Consumer.Reading", "lmn/" + m.Id, "consumer", "reading " + reading, "HAN", "Meter reading for the consumer");
            }
        }
        if (n % 60 == 0)
            Add("calibration", t, "info", "Calibration.TimeSync", "time", "smgw", $"time sync {{offset={(int)(Hash(n, 3) * 400) - 200}ms}}", "WAN", "System time synchronised");
        if (n % 30 == 0)
            Add("manufactor", t, Hash(n, 4) < 0.05 ? "warning" : "info", "Manufactor.Diagnostic", "smgw", "smgw",
                $"diagnostic {{cpu={(int)(Hash(n, 5) * 60)}, mem={40 + (int)(Hash(n, 6) * 30)}, temp={35 + (int)(Hash(n, 7) * 15)}}}", "SYS", "Periodic hardware diagnostic");
        if (n % 240 == 0)
            Add("manufactor", t, "debug", "Manufactor.Watchdog", "smgw", "smgw", $"watchdog {{uptime={(long)Math.Max(0, (t - boot).TotalSeconds)}}}", "SYS", "Watchdog served");
    }

    public void Connection(Conn c, bool open)
    {
        DateTimeOffset now = DateTimeOffset.Now;
        Advance(now);
        han += open ? 1 : -1;
        Add("system", now, "info", open ? "Han.Connect" : "Han.Disconnect", "han", c.User, $"{(open ? "connect" : "disconnect")} {{peer={c.Peer}, client={c.User}}}", "HAN",
            open ? "TLS connection on the service interface" : "TLS connection closed");
    }
    #endregion

    public Reply Handle(Request r, Conn c)
    {
        DateTimeOffset now = DateTimeOffset.Now;
        Advance(now);
        if (!c.LoggedIn)
        {
            c.LoggedIn = true;
            Add("system", now, "info", "Han.Login", "han", c.User, $"login {{user={c.User}, peer={c.Peer}}}", "HAN", "Service technician logged in");
        }
        string[] seg = r.Path.Split('/', StringSplitOptions.RemoveEmptyEntries);
        string subject = string.Join("/", seg.Skip(3)), method = r.Q("method") ?? "";
        switch (string.Join("/", seg.Take(3)) + "?" + method + " " + r.Method)
        {
            case "smgw/hgp/log?read GET": return LogRead(r, subject);
            case "smgw/hgp/lmn?list GET": return LmnList(r);
            case "smgw/hgp/lmn?current GET": return LmnCurrent(subject, now);
            case "smgw/hgp/evp?status GET":
            case "smgw/hgp/evp?current GET":
            case "smgw/hgp/evp?query GET": return Evp(r, subject, method);
            case "smgw/hgp/system?update GET": return Core();
            case "smgw/hgp/system?update POST": return Firmware(r, c, now);
            case "smgw/hgp/system?status GET": return r.Q("scope") == null ? Status(now) : Selftest(r.Q("scope"), c, now);
            case "smgw/hgp/system?reboot GET": return Reboot(c, now, "request");
            case "smgw/hgp/network? GET": return new Reply(200, new XElement(profile));
            case "smgw/hgp/network? POST": return NetworkSet(r, c, now);
        }
        return Error(404, $"not found: {r.Method} {r.Target}");
    }

    #region log
    Reply LogRead(Request r, string domain)
    {
        if (!logs.TryGetValue(domain, out var list))
            return Error(404, $"unknown log domain '{domain}' (known: {string.Join(", ", Domains)})");
        string bad = Filters(r, out long? idMax, out long? count, out var from, out var to);
        if (bad != null)
            return Error(400, bad);
        var sel = Pick(list.Where(e => idMax == null || e.Id <= idMax), e => e.Time, from, to, count);
        return new Reply(200, sel.Select(e => new XElement(Ns + "audit-record", new XAttribute("id", e.Id),
            E("domain", domain), E("level", e.Level), E("event-id", e.Event), E("subject", e.Subject), E("user", e.User),
            E("audit-time", Iso(e.Time)), E("message", e.Message), E("interface", e.Iface), E("description", e.Description),
            E("signature", e.Signature ??= Sign($"{domain}|{e.Id}|{Iso(e.Time)}|{e.Event}|{e.Message}")), E("timestamp", e.Time.ToUnixTimeSeconds()))));
    }
    #endregion

    #region lmn and evp
    Reply LmnList(Request r)
    {
        string i = r.Q("interface");
        return new Reply(200, new XElement(Ns + "lmn-sensors", new XAttribute("interface", i),
            meters.Where(m => m.Iface == i).Select(m => E("lmn-sensor", E("lmn-id", m.Id), E("address", m.Address), E("protocol", m.Protocol),
                E("manufactor", m.Manufactor), E("medium", m.Medium), E("configured", m.Configured), E("connected", m.Connected)))));
    }

    Reply LmnCurrent(string lmnId, DateTimeOffset now)
    {
        Meter m = meters.FirstOrDefault(x => x.Id == lmnId);
        if (m == null)
            return Error(404, $"unknown lmn-id '{lmnId}'");
        if (!m.Connected)
            return Error(503, $"meter {lmnId} does not answer on {m.Iface}");
        var entries = new List<XElement> { E("measurement-entry", E("obis-id", m.Obis), E("value", m.Register(now)), E("scaler", m.Scaler), E("unit", m.Unit), E("measurement-time", Iso(now))) };
        if (m.Medium == "02")
            entries.Add(E("measurement-entry", E("obis-id", "1-0:16.7.0*255"), E("value", m.Power(now)), E("scaler", 0), E("unit", 27), E("measurement-time", Iso(now))));
        return new Reply(200, entries);
    }

    Reply Evp(Request r, string evpId, string method)
    {
        Meter m = meters.FirstOrDefault(x => x.Configured && x.Number == evpId);
        if (m == null)
            return Error(404, $"unknown evp-id '{evpId}' (known: {string.Join(", ", EvpIds)})");
        if (method == "status")
            return new Reply(200, m.Lists.Select(l => E("evp-status", E("evp-id", evpId), E("list", l.Name), E("count", l.Items.Count), E("max", EvpList.Max),
                E("stored", l.Stored), E("first", l.Items.Count > 0 ? Iso(l.Items[0].Time) : ""), E("last", l.Items.Count > 0 ? Iso(l.Items[^1].Time) : ""),
                E("memory", $"{100 * l.Items.Count / EvpList.Max}%"))));
        if (method == "current")
            return new Reply(200, m.Lists.Where(l => l.Items.Count > 0).Select(l => E("measurement-entry", E("list", l.Name), E("obis-id", m.Obis),
                E("value", l.Items[^1].Value), E("scaler", m.Scaler), E("unit", m.Unit), E("measurement-time", Iso(l.Items[^1].Time.AddSeconds(-1))))));
        EvpList one = m.Lists.First(l => l.Name == r.Q("list"));
        string bad = Filters(r, out _, out long? count, out var from, out var to);
        if (bad != null)
            return Error(400, bad);
        var sel = Pick(one.Items, x => x.Time.AddSeconds(2), from, to, count);
        return new Reply(200, sel.Select(x => E("measurement-record",
            E("idx", x.Idx),
            E("status", E("meter", "00000000"), E("smgw", x.Smgw), E("ptb", "0")),
            E("signature", x.Signature ??= Sign($"{evpId}|{one.Name}|{x.Idx}|{Iso(x.Time)}|{m.Obis}|{x.Value}")),
            E("recording-time", Iso(x.Time.AddSeconds(2))),
            E("target-time", Iso(x.Time)),
            E("measurement-entry", E("obis-id", E("hex", m.ObisHex), E("decimal", m.Obis)), E("value", x.Value), E("scaler", m.Scaler),
                E("unit", m.Unit), E("measurement-time", Iso(x.Time.AddSeconds(-1)))))));
    }
    #endregion

    #region system
    Reply Core() => new(200, E("system-info", E("device-id", id), E("device-id-hex", ServerId(id)), E("hw-id", "1.2"), E("serial-number", serial),
        E("kernel", Environment.OSVersion.Version.ToString(3)), E("os", "1.4.2"), E("smgw", smgwVersion), E("han-protocol", "3.0"),
        E("wan-protocol", "1.1"), E("xsd", "3.0.2"), E("openssl", OpenSslVersion())));

    long Used => 268435456 + logs.Values.Sum(l => l.Count) * 256L + meters.Sum(m => m.Lists.Sum(l => l.Items.Count)) * 96L + fwSize;

    Reply Status(DateTimeOffset now)
    {
        var (rat, rssi) = Radio(now);
        long used = Used;
        return new Reply(200,
            E("system-status", E("system-time", Iso(now)), E("boot-time", Iso(boot)), E("uptime", (long)(now - boot).TotalSeconds), E("reboots", reboots),
                E("state", "operational"), E("wan-state", "connected"), E("rat", rat), E("rssi", rssi), E("han-connections", han),
                E("lmn-configured", meters.Count(m => m.Configured)), E("lmn-connected", meters.Count(m => m.Connected)),
                E("firmware-file", fwName), E("firmware-size", fwSize), E("firmware-sha256", fwHash), E("firmware-time", fwTime == null ? "" : Iso(fwTime.Value))),
            E("storage-status", E("total", Total), E("used", used), E("free", Total - used), E("usage", $"{100 * used / Total}%"),
                E("log-entries", logs.Values.Sum(l => l.Count)), E("evp-records", meters.Sum(m => m.Lists.Sum(l => l.Items.Count)))));
    }

    Reply Selftest(string scope, Conn c, DateTimeOffset now)
    {
        var tests = new Dictionary<string, Func<bool>>
        {
            ["wan"] = () => Radio(now).rssi > -100,
            ["han"] = () => han > 0,
            ["lmn"] = () => meters.Where(m => m.Configured).All(m => m.Connected),
            ["storage"] = () => Used < Total * 9 / 10,
            ["security"] = () => { byte[] b = RandomNumberGenerator.GetBytes(32); return key.VerifyData(b, key.SignData(b, HashAlgorithmName.SHA256), HashAlgorithmName.SHA256); },
            ["time"] = () => now > Epoch,
        };
        string s = scope.Trim().ToLowerInvariant();
        if (s != "all" && !tests.ContainsKey(s))
            return Error(400, $"unknown selftest scope '{scope}' (known: all, {string.Join(", ", tests.Keys)})");
        var run = tests.Where(t => s == "all" || t.Key == s).Select(t => (name: t.Key, ok: t.Value())).ToList();
        string result = run.All(x => x.ok) ? "passed" : "failed";
        Add("system", now, result == "passed" ? "info" : "warning", "System.Selftest", "smgw", c.User,
            $"selftest {{scope={s}, result={result}, failed={string.Join("+", run.Where(x => !x.ok).Select(x => x.name))}}}", "SYS", "Selftest run on request");
        return new Reply(200, E("selftest", E("scope", s), E("start-time", Iso(now)), run.Select(x => E(x.name, x.ok ? "passed" : "failed")), E("result", result)));
    }

    Reply Reboot(Conn c, DateTimeOffset now, string reason)
    {
        Add("system", now, "info", "System.Reboot", "smgw", c.User, $"reboot {{reason={reason}, uptime={(long)(now - boot).TotalSeconds}}}", "SYS", "Reboot requested");
        boot = now;
        reboots++;
        Add("system", now, "info", "System.Start", "smgw", "smgw", $"start {{smgw={smgwVersion}, reboots={reboots}}}", "SYS", "System started");
        return new Reply(202, E("reboot", E("state", "accepted"), E("reason", reason), E("boot-time", Iso(boot)), E("reboots", reboots)));
    }

    Reply Firmware(Request r, Conn c, DateTimeOffset now)
    {
        string name = r.Q("filename");
        if (r.Body.Length == 0)
            return Error(400, "firmware update without content");
        string previous = smgwVersion;
        fwName = name;
        fwSize = r.Body.Length;
        fwHash = Convert.ToHexStringLower(SHA256.HashData(r.Body));
        fwTime = now;
        Match v = Regex.Match(name, @"\d+\.\d+\.\d+");
        if (v.Success)
            smgwVersion = v.Value;
        Add("system", now, "info", "System.Update", "smgw", c.User, $"firmware {{file={name}, size={fwSize}, smgw={smgwVersion}}}", "SYS", "Firmware update installed");
        Reboot(c, now, "update");
        return new Reply(200, E("firmware-update", E("filename", name), E("size", fwSize), E("sha256", fwHash), E("smgw", smgwVersion),
            E("previous", previous), E("reboot", true), E("state", "installed")));
    }
    #endregion

    #region network
    static string PathOf(XElement e, XElement top) =>
        string.Join("/", e.AncestorsAndSelf().TakeWhile(a => a != top).Reverse().Select(a => a.Name.LocalName));

    // The posted values replace the profile's, matched by path; a value not posted becomes empty.
    Reply NetworkSet(Request r, Conn c, DateTimeOffset now)
    {
        XElement src;
        try { src = XElement.Parse(Encoding.Latin1.GetString(r.Body)); }
        catch (Exception e) { return Error(400, "profile is not well-formed XML: " + e.Message); }
        src = src.DescendantsAndSelf().FirstOrDefault(x => x.Name.LocalName == "network-profile") ?? src;
        var leaves = profile.Descendants().Where(x => !x.HasElements).ToList();
        var values = new Dictionary<XElement, string>();
        foreach (XElement l in src.Descendants().Where(x => !x.HasElements))
        {
            string path = PathOf(l, src);
            XElement target = leaves.FirstOrDefault(x => PathOf(x, profile) == path);
            if (target == null)
                return Error(400, $"unknown profile element '{path}'");
            values[target] = l.Value.Trim();
        }
        if (values.Count == 0)
            return Error(400, "no profile values in the request");
        var changed = leaves.Where(x => x.Value != (values.TryGetValue(x, out string v) ? v : "")).Select(x => x.Name.LocalName).ToList();
        foreach (XElement l in leaves)
            l.Value = values.TryGetValue(l, out string v) ? v : "";
        Add("system", now, "info", "Network.Profile", "network", c.User, $"profile set {{changed={(changed.Count == 0 ? "none" : string.Join("+", changed))}}}", "WAN", "Network profile replaced");
        return new Reply(200, new XElement(profile));
    }
    #endregion
}
