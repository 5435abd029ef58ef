/*
 * Turns a licence server debug log into LicenseServerLog entries and filters them by kind,
 * feature, user, node, activation id, entitlement id and time window. QueryLicenseServerLog reads
 * the whole file and carries a running date from line to line. It hands each timestamped line to
 * ParseLogEntry to classify it, and checks the result against filters that LikePatterns and
 * LikeRegex build once, before the loop, and that HasKind and LikeAny test. Only after an entry
 * passes does the content mask blank the parts the caller did not ask for.
 */
using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using Bririvo.Licensing.Clm;

// libclm: the licence server's log. The licensing engine's daemons (lmgrd and the vendor daemon) write one text
// debug log of "hh:mm:ss (daemon) message" lines. The date comes from lmgrd's "TIMESTAMP m/d/yyyy" lines and its
// start line "... started on host (...) (m/d/yyyy)"; a time earlier than the line before it is on the next day;
// before any date the file's date is taken. Lines of other kinds are skipped.
internal partial class Module1
{
	/// <summary>
	/// Groups 1 to 3 are hours, minutes and seconds, 4 is the daemon name inside the parentheses
	/// and 5 is the message; "9:05:07 (lmgrd) x" gives 9, 05, 07, "lmgrd" and "x".
	/// </summary>
	private static readonly Regex LogLine = new Regex(@"^\s*(\d{1,2}):(\d{2}):(\d{2})\s+\(([^)]*)\)\s?(.*)$");

	/// <summary>
	/// The date has to end the message, either after a leading TIMESTAMP or inside the closing
	/// parentheses of the start line.
	/// </summary>
	private static readonly Regex LogDate = new Regex(@"(?:^TIMESTAMP\s+|\()(\d{1,2}/\d{1,2}/\d{4})\)?\s*$");

	// OUT|IN|DENIED|UPGRADE: "feature" user@node  (n licenses) (reason) AID=<activation id> EID=<entitlement id>
	private static readonly Regex LogFeature = new Regex(@"^(OUT|IN|DENIED|UPGRADE):\s*""?([^""\s]+)""?\s+([^@\s]+)@(\S+)(.*)$");

	/// <summary>
	/// "(3 licenses)" gives 3; the singular "license)" also matches.
	/// </summary>
	private static readonly Regex LogLicenses = new Regex(@"(\d+) licenses?\)");

	private static readonly Regex LogUserDown = new Regex(@"user[ _]?down", RegexOptions.IgnoreCase);

	private static readonly Regex LogAid = new Regex(@"\bAID=(\S+)");

	private static readonly Regex LogEid = new Regex(@"\bEID=(\S+)");

	private static readonly Regex LogStartup = new Regex(@"\bstarted on\b");

	/// <summary>
	/// Groups 1 and 2 succeed only when "from user at node host" follows SHUTDOWN; otherwise the
	/// entry gets no User.
	/// </summary>
	private static readonly Regex LogShutdown = new Regex(@"^SHUTDOWN\b(?:.*\bfrom\s+(\S+)\s+at\s+node\s+(\S+))?");

	private static readonly Regex LogWindback = new Regex(@"clock.*\bset back", RegexOptions.IgnoreCase);

	private static readonly Regex LogWindback24h = new Regex(@"\b24\s*h", RegexOptions.IgnoreCase);

	// the licensing engine's status in a message: (major,minor...)
	private static readonly Regex LogError = new Regex(@"\((-\d+),\d+");

	// clmQueryLicenseServerLog: the entries of the log file that pass every filter, filled as content says.
	// A filter of no items passes all; names match as LIKE patterns (FormatLikePattern); from/to are time_t, 0 = no bound.
	internal static unsafe int QueryLicenseServerLog(sbyte* filename, int content, int* logKinds, int logKindCount, sbyte** featureNames, int featureNameCount, sbyte** userNames, int userNameCount, sbyte** userNodes, int userNodeCount, sbyte** aids, int aidCount, sbyte** eids, int eidCount, long from, long to, out LicenseServerLogs logs)
	{
		// logs stays null on every file-error return and is created only once the file has been
		// read.
		logs = null;
		string path = Marshal.PtrToStringAnsi((IntPtr)filename);
		string[] lines;
		DateTime date;
		try
		{
			// The ReadWrite and Delete sharing lets the running daemons keep writing to, or
			// rotating, the log while it is read.
			using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
			using (StreamReader reader = new StreamReader(stream, Encoding.Default))
			{
				// The split is on '\n' alone; a Windows line's trailing '\r' is trimmed in the
				// loop.
				lines = reader.ReadToEnd().Split('\n');
			}
			// This date is used until a date line appears in the log.
			date = File.GetLastWriteTime(path).Date;
		}
		catch (FileNotFoundException)
		{
			// Each I/O exception maps to the matching Win32 error; any other IOException passes
			// its own HRESULT through.
			return HResultFromWin32(2u);
		}
		catch (DirectoryNotFoundException)
		{
			return HResultFromWin32(3u);
		}
		catch (UnauthorizedAccessException)
		{
			return HResultFromWin32(5u);
		}
		catch (ArgumentException)
		{
			return HResultFromWin32(87u);
		}
		catch (IOException ex)
		{
			return ex.HResult;
		}
		// Each array is null when its filter has no items, and LikeAny lets everything pass a null
		// array.
		Regex[] features = LikePatterns(featureNames, featureNameCount);
		Regex[] users = LikePatterns(userNames, userNameCount);
		Regex[] nodes = LikePatterns(userNodes, userNodeCount);
		Regex[] aidPatterns = LikePatterns(aids, aidCount);
		Regex[] eidPatterns = LikePatterns(eids, eidCount);
		DateTime? fromTime = ClmToManaged.ConvertDateTime(from);
		DateTime? toTime = ClmToManaged.ConvertDateTime(to);
		logs = new LicenseServerLogs();
		// Starting at zero means the first timestamped line can never count as a day rollover.
		TimeSpan previous = TimeSpan.Zero;
		for (int i = 0; i < lines.Length; i++)
		{
			Match line = LogLine.Match(lines[i].TrimEnd('\r'));
			if (!line.Success)
			{
				continue;
			}
			TimeSpan time = new TimeSpan(int.Parse(line.Groups[1].Value), int.Parse(line.Groups[2].Value), int.Parse(line.Groups[3].Value));
			string message = line.Groups[5].Value;
			Match dateMatch = LogDate.Match(message);
			DateTime parsed;
			// A date line sets the date outright, so a time that steps back on that same line does
			// not add a day.
			if (dateMatch.Success && DateTime.TryParseExact(dateMatch.Groups[1].Value, "M/d/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out parsed))
			{
				date = parsed;
			}
			else if (time < previous)
			{
				// For example, 23:59:50 followed by 00:00:05 moves to the next day; each backward
				// step adds only one day.
				date = date.AddDays(1);
			}
			// This is updated for every timestamped line, including lines that later turn out
			// unparsable or filtered out.
			previous = time;
			LicenseServerLog entry = ParseLogEntry(line.Groups[4].Value, message);
			if (entry == null)
			{
				continue;
			}
			// Id is the 1-based line number in the file, so ids skip the lines that were dropped.
			entry.Id = i + 1;
			entry.Timestamp = DateTime.SpecifyKind(date + time, DateTimeKind.Local);
			// Filtering sees the full entry before the content mask blanks any part. A name filter
			// drops entries that lack that part, so any feature filter excludes Startup lines.
			if (!HasKind(logKinds, logKindCount, entry.LogEntryKind)
				|| !LikeAny(features, entry.Feature?.FeatureName) || !LikeAny(users, entry.User?.Name) || !LikeAny(nodes, entry.User?.Node)
				|| !LikeAny(aidPatterns, entry.ActivationId) || !LikeAny(eidPatterns, entry.EntitlementId)
				|| (fromTime.HasValue && entry.Timestamp < fromTime.Value) || (toTime.HasValue && entry.Timestamp > toTime.Value))
			{
				continue;
			}
			ClmQueryLicenseServerLogContent filled = (ClmQueryLicenseServerLogContent)content;
			if ((filled & ClmQueryLicenseServerLogContent.User) == 0)
			{
				entry.User = null;
			}
			if ((filled & ClmQueryLicenseServerLogContent.Feature) == 0)
			{
				entry.Feature = null;
			}
			if ((filled & ClmQueryLicenseServerLogContent.Aid) == 0)
			{
				entry.ActivationId = null;
			}
			if ((filled & ClmQueryLicenseServerLogContent.Eid) == 0)
			{
				entry.EntitlementId = null;
			}
			if ((filled & ClmQueryLicenseServerLogContent.Error) == 0)
			{
				entry.ErrorCode = 0;
				entry.ErrorDescription = null;
			}
			logs.Add(entry);
		}
		return 0;
	}

	/// <summary>
	/// Returns null for messages of no known kind. Feature and clock-set-back lines are accepted
	/// from any daemon, startup and shutdown lines only from lmgrd.
	/// </summary>
	private static LicenseServerLog ParseLogEntry(string daemon, string message)
	{
		LicenseServerLog entry = new LicenseServerLog();
		Match match = LogFeature.Match(message);
		if (match.Success)
		{
			string trailer = match.Groups[5].Value.Trim();
			switch (match.Groups[1].Value)
			{
				case "OUT":
					entry.LogEntryKind = ClmLicenseServerLogKind.Checkout;
					break;
				case "IN":
					// An IN whose trailer mentions user down, with or without a space or
					// underscore, is reported as Userdown rather than Checkin.
					entry.LogEntryKind = LogUserDown.IsMatch(trailer) ? ClmLicenseServerLogKind.Userdown : ClmLicenseServerLogKind.Checkin;
					break;
				case "UPGRADE":
					entry.LogEntryKind = ClmLicenseServerLogKind.Upgrade;
					break;
				// Only DENIED reaches here; one pair of enclosing parentheses is stripped from the
				// reason.
				default:
					entry.LogEntryKind = ClmLicenseServerLogKind.Error_checkout;
					entry.ErrorDescription = trailer.StartsWith("(") && trailer.EndsWith(")") ? trailer.Substring(1, trailer.Length - 2) : trailer;
					break;
			}
			Match licenses = LogLicenses.Match(trailer);
			entry.User = new User();
			entry.User.Name = match.Groups[3].Value;
			entry.User.Node = match.Groups[4].Value;
			// The count is 1 when the trailer has no "(n licenses)".
			entry.User.LicensesInUse = licenses.Success ? int.Parse(licenses.Groups[1].Value) : 1;
			entry.Feature = new Increment();
			entry.Feature.FeatureName = match.Groups[2].Value;
			Match aid = LogAid.Match(trailer);
			entry.ActivationId = aid.Success ? aid.Groups[1].Value : null;
			Match eid = LogEid.Match(trailer);
			entry.EntitlementId = eid.Success ? eid.Groups[1].Value : null;
		}
		else if (daemon == "lmgrd" && LogStartup.IsMatch(message))
		{
			entry.LogEntryKind = ClmLicenseServerLogKind.Startup;
		}
		else if (daemon == "lmgrd" && (match = LogShutdown.Match(message)).Success)
		{
			entry.LogEntryKind = ClmLicenseServerLogKind.Shutdown;
			if (match.Groups[1].Success)
			{
				entry.User = new User();
				entry.User.Name = match.Groups[1].Value;
				entry.User.Node = match.Groups[2].Value;
			}
		}
		else if (LogWindback.IsMatch(message))
		{
			entry.LogEntryKind = LogWindback24h.IsMatch(message) ? ClmLicenseServerLogKind.ErrorTimestampWindback24h : ClmLicenseServerLogKind.ErrorTimestampWindback;
			entry.ErrorCode = -88;
			entry.ErrorDescription = message.Trim();
		}
		else
		{
			return null;
		}
		// This runs for every kind, so a "(-n,m" in the message replaces the ErrorCode set above,
		// the windback's value included.
		Match error = LogError.Match(message);
		if (error.Success)
		{
			entry.ErrorCode = int.Parse(error.Groups[1].Value);
		}
		return entry;
	}

	private static unsafe bool HasKind(int* logKinds, int count, ClmLicenseServerLogKind kind)
	{
		// No kinds given means every kind passes.
		if (logKinds == null || count <= 0)
		{
			return true;
		}
		for (int i = 0; i < count; i++)
		{
			if (logKinds[i] == (int)kind)
			{
				return true;
			}
		}
		return false;
	}

	private static unsafe Regex[] LikePatterns(sbyte** patterns, int count)
	{
		if (patterns == null || count <= 0)
		{
			return null;
		}
		Regex[] result = new Regex[count];
		for (int i = 0; i < count; i++)
		{
			// A null string yields a null Regex, which LikeAny skips.
			result[i] = LikeRegex(FormatLikePattern(Marshal.PtrToStringAnsi((IntPtr)patterns[i])));
		}
		return result;
	}

	// A LIKE literal as FormatLikePattern writes it ('...': % any text, _ one character, \ takes the next as it is),
	// as a regular expression; case is ignored as by LIKE.
	private static Regex LikeRegex(string like)
	{
		if (like == null)
		{
			return null;
		}
		StringBuilder text = new StringBuilder("^");
		// The first and last characters (the quotes) are skipped, so "'ab%'" becomes ^ab.*$ and
		// "'a\_'" becomes ^a_$; a backslash that is the last inner character is matched literally.
		for (int i = 1; i < like.Length - 1; i++)
		{
			char c = like[i];
			if (c == '\\' && i + 1 < like.Length - 1)
			{
				text.Append(Regex.Escape(like[++i].ToString()));
			}
			else if (c == '%')
			{
				text.Append(".*");
			}
			else if (c == '_')
			{
				text.Append('.');
			}
			else
			{
				text.Append(Regex.Escape(c.ToString()));
			}
		}
		// Singleline lets % match across newlines as well.
		return new Regex(text.Append('$').ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline);
	}

	private static bool LikeAny(Regex[] patterns, string value)
	{
		if (patterns == null)
		{
			return true;
		}
		// With a filter in place, an entry missing the value fails.
		if (value == null)
		{
			return false;
		}
		foreach (Regex pattern in patterns)
		{
			if (pattern != null && pattern.IsMatch(value))
			{
				return true;
			}
		}
		return false;
	}
}
