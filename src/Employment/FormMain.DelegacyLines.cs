/*
 * Builds and edits the month view of delegacy periods for one card. CreateDelegacyLines sends a
 * request for a card, year and month, and parses the XML reply into DelegacyInfoItem entries. It
 * cleans and moves those entries, pairs BEGIN and END entries into DelegacyInfoLine objects, and
 * groups the lines into periods. It then joins close periods, clips the first and last period to
 * the month and reports the clipped spans as day counts. The selection handler lists the lines of
 * the chosen period row. The two menu handlers open FormDelegacy, convert the chosen local times
 * to UTC, send them and reload the list for the calendar's year and month.
 */
using System;
using System.Xml;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DiscScanner;

namespace Employment
{
	public partial class FormMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shown instead of a time for a line end that the pairing step made up with creator "PRG".
		/// Because it cannot be parsed with "yyyy.MM.dd. HH:mm", the modify handler treats that
		/// side as missing.
		/// </summary>
		private const String MISSINGDATA = "????.??.??. ??:??";
		private DiscScanner.ClassStringResources RES;
        private FormCalendar formcalendar_delegacy;
		/// <summary>
		/// Hour limit for joining neighbouring periods. It is compared with TotalHours using
		/// "&lt;", so a gap equal to the limit is not joined.
		/// </summary>
		private int XLIMIT;
        /// <summary>
        /// listViewDelegacy selects the card, and its item Name is taken as the card id.
        /// listViewDelegacyItems holds the period rows, and listViewDelegacyItemDetail holds the
        /// lines of the selected period.
        /// </summary>
        private ListView listViewDelegacy;
        private ListView listViewDelegacyItemDetail;
        private ListView listViewDelegacyItems;

        /// <summary>
        /// Returns null when the request throws or the reply lacks a zero error code; SilentMode
        /// only suppresses the message boxes. Otherwise it returns a possibly empty ArrayList of
        /// periods, each an ArrayList of DelegacyInfoLine in order. FirstDays and LastDays stay 0.0
        /// unless the clipping of the first or last period sets them.
        /// </summary>
        private ArrayList CreateDelegacyLines(bool SilentMode, String cardid, int year, int month, DateTime BeginOfMONTHDELEGACY, DateTime EndOfMONTHDELEGACY, out double FirstDays, out double LastDays)
		{
			FirstDays = 0.0;
			LastDays = 0.0;

			String reply = "";
			try
			{
				this.Cursor = Cursors.WaitCursor;
				reply = SendRequestDelegacy(cardid,year,month);
				this.Cursor = Cursors.Default;

				// Success is detected by searching the raw text for the literal zero error code,
				// not by parsing. Any reply without that substring is treated as a failure.
				if(reply.IndexOf("<errorCode>0</errorCode>")==-1)
				{
					if(SilentMode == false)
					{
						// Two specific error codes map to localized warnings; the second also
						// needs the table-not-found text. Any other failing reply is shown as raw
						// text.
						if(reply.IndexOf("<errorCode>-10101</errorCode>")!=-1)
							MessageBox.Show(RES.GetString(RES.WARNING_INVALID_TERMINAL_ID),RES.GetString(RES.HEADER_GET_DELEGACY),MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
						else
							if(reply.IndexOf("<errorCode>-13001</errorCode>")!=-1 && reply.IndexOf("Base table or view not found")!=-1)
								MessageBox.Show(RES.GetString(RES.WARNING_FUNCTION_NOTAVAILABLE),RES.GetString(RES.HEADER_GET_DELEGACY),MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
							else
								MessageBox.Show(reply,RES.GetString(RES.HEADER_GET_DELEGACY),MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					}
					return null;
				}
			}
			catch(Exception e)
			{
				// The reset after the request is skipped when it throws, so the cursor is reset here.
				this.Cursor = Cursors.Default;
				RawLog("SendRequestDelegacy exception: "+e.Message);
				if(SilentMode == false)
					MessageBox.Show(e.Message,RES.GetString(RES.ERROR_COMMUNICATION),MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return null;
			}

			XmlDocument document = new XmlDocument();
			// With no resolver, LoadXml does not fetch external DTDs or entities referenced by the
			// reply.
			document.XmlResolver = null;
			document.LoadXml(reply);

			// Every element named "item" at any depth is one entry. Its children are matched by
			// name, unknown children are ignored, and missing ones keep the defaults below.
			XmlNodeList bejegyzesek = document.GetElementsByTagName("item");
			ArrayList entries = new ArrayList();
			for(int index=0;index<bejegyzesek.Count;index++)
			{
				XmlNode node = bejegyzesek.Item(index);
				XmlNodeList nlist = node.ChildNodes;

				int _delegacy_id = 0;
				String _delegacy_card_id = "";
				DateTime _delegacy_time = DateTime.MinValue;
				String _delegacy_begin_end_type = "";
				String _delegacy_begin_end_pos = "";
				String _delegacy_source_type = "";
				String _delegacy_licenseplate = "";
				String _delegacy_creator = "";
				DateTime _delegacy_created = DateTime.MinValue;
				int _delegacy_deleted = 0;

				for(int index2=0;index2<nlist.Count;index2++)
				{
					XmlNode item = nlist.Item(index2);
					// int.TryParse writes 0 on failure, so an unreadable id or deleted flag counts
					// as 0.
					if(item.Name=="id")	{int.TryParse(item.InnerText.Trim(),out _delegacy_id);}
					if(item.Name=="card_id")	{_delegacy_card_id = item.InnerText.Trim();}
					// The time field is read as UTC and converted to local time. The created field
					// below is kept as parsed.
					if(item.Name=="time")	{DateTime.TryParse(item.InnerText.Trim(),out _delegacy_time); _delegacy_time = TimeZoneInfo.ConvertTimeFromUtc(_delegacy_time, TimeZoneInfo.Local);}
					if(item.Name=="begin_end_type")	{_delegacy_begin_end_type = item.InnerText.Trim();}
					if(item.Name=="begin_end_pos")	{_delegacy_begin_end_pos = item.InnerText.Trim();}
					if (item.Name == "source_type") {_delegacy_source_type = item.InnerText.Trim();}
					if(item.Name=="licenseplate")	{_delegacy_licenseplate = item.InnerText.Trim();}
					if(item.Name=="creator")	{_delegacy_creator = item.InnerText.Trim();}
					if(item.Name=="created")	{DateTime.TryParse(item.InnerText.Trim(),out _delegacy_created);}
					if(item.Name=="deleted")	{int.TryParse(item.InnerText.Trim(),out _delegacy_deleted);}
				}

				// Only entries whose deleted flag is 0 survive, so every later pass works on
				// non-deleted entries.
				if(_delegacy_deleted==0)
					entries.Add(new DelegacyInfoItem(_delegacy_id,_delegacy_card_id,_delegacy_time,_delegacy_begin_end_type,_delegacy_begin_end_pos,_delegacy_source_type,_delegacy_licenseplate,_delegacy_creator,_delegacy_created,_delegacy_deleted));
			}

			// The later passes compare neighbours in the order this comparer gives, and they sort
			// again after each pass that moves times.
			IComparer myComparerDelegacy = new DelegacyComparerClass();
			entries.Sort(myComparerDelegacy);
			// Drops exact repeats: neighbours equal in time, type, position, source, plate and
			// creator, with id and card id not compared. The loop runs backwards, so RemoveAt
			// never shifts an entry not yet visited. For example, three identical neighbours leave
			// one.
			for (int index = entries.Count - 2; index >= 0; index--)
			{
				DelegacyInfoItem current = (DelegacyInfoItem)entries[index];
				DelegacyInfoItem next = (DelegacyInfoItem)entries[index + 1];
				if (
					current.Delegacy_time == next.Delegacy_time && current.Delegacy_begin_end_type == next.Delegacy_begin_end_type && current.Delegacy_begin_end_pos == next.Delegacy_begin_end_pos && current.Delegacy_source_type == next.Delegacy_source_type && current.Delegacy_licenseplate == next.Delegacy_licenseplate && current.Delegacy_creator == next.Delegacy_creator
				   )
				{
					entries.RemoveAt(index + 1);
				}
			}

			// Two neighbours at the same instant with different types cancel each other, and both
			// are removed. The extra index-- plus the loop's own decrement make the next compare
			// look at the two entries before the removed pair.
			for (int index = entries.Count - 2; index >= 0; index--)
			{
				DelegacyInfoItem current = (DelegacyInfoItem)entries[index];
				DelegacyInfoItem next = (DelegacyInfoItem)entries[index + 1];
				if (current.Delegacy_time == next.Delegacy_time && (current.Delegacy_begin_end_type!=next.Delegacy_begin_end_type) && current.Delegacy_deleted==0 && next.Delegacy_deleted==0)
				{
					entries.RemoveAt(index + 1); entries.RemoveAt(index); index--;
				}
			}

			// A REST END followed by a BORDER BEGIN or END less than 10 minutes later is moved to
			// one minute after the border entry. For example, REST END 08:00 and BORDER END 08:05
			// give REST END 08:06 with position "HU", and a BORDER BEGIN gives "X". The overall
			// position copies the new one.
			for (int index = 0; index < entries.Count-1; index++)
			{

				DelegacyInfoItem current = (DelegacyInfoItem)entries[index];
				DelegacyInfoItem next = (DelegacyInfoItem)entries[index + 1];
				if (current.Delegacy_source_type=="REST" && current.Delegacy_begin_end_type=="END" && next.Delegacy_source_type=="BORDER")
				{
					if (next.Delegacy_begin_end_type == "END" || next.Delegacy_begin_end_type == "BEGIN")
					{
						if (next.Delegacy_time.Subtract(current.Delegacy_time).TotalMinutes<10)
						{
							current.Delegacy_time = next.Delegacy_time.AddMinutes(1);
							if(next.Delegacy_begin_end_type=="END")	current.Delegacy_begin_end_pos="HU";
							if(next.Delegacy_begin_end_type=="BEGIN")	current.Delegacy_begin_end_pos="X";
							current.Delegacy_begin_end_pos_overall = current.Delegacy_begin_end_pos;
						}
					}
				}
			}

			entries.Sort(myComparerDelegacy);
			// Looks for BEGIN, REST BEGIN, REST END, END, where entries 1 and 3 share a plate, 0
			// and 2 share a plate, and 1 and 2 differ. The bound Count-3 keeps index+3 in range.
			for (int index = 0; index < entries.Count-3; index++)
			{
				DelegacyInfoItem current = (DelegacyInfoItem)entries[index];
				DelegacyInfoItem current1 = (DelegacyInfoItem)entries[index+1];
				DelegacyInfoItem current2 = (DelegacyInfoItem)entries[index+2];
				DelegacyInfoItem current3 = (DelegacyInfoItem)entries[index+3];
				if (current1.Delegacy_source_type == "REST" && current1.Delegacy_begin_end_type=="BEGIN" &&
					current2.Delegacy_source_type=="REST" && current2.Delegacy_begin_end_type=="END" &&
					current.Delegacy_begin_end_type=="BEGIN" && current3.Delegacy_begin_end_type=="END" &&
					current1.Delegacy_licenseplate == current3.Delegacy_licenseplate &&
					current.Delegacy_licenseplate == current2.Delegacy_licenseplate &&
					current1.Delegacy_licenseplate != current2.Delegacy_licenseplate
					)
				{
					// A REST pair at most 10 minutes apart is turned around. REST BEGIN moves to
					// the midpoint (integer minutes), and REST END to one minute before it. For
					// example, 10:00 and 10:08 become BEGIN 10:04 and END 10:03, so after the next
					// sort the END comes first.
					int diff = (int)(current2.Delegacy_time.Subtract(current1.Delegacy_time).TotalMinutes);
					if (diff <= 10)
					{
						current1.Delegacy_time = current1.Delegacy_time.AddMinutes(diff/2);
						current2.Delegacy_time = current1.Delegacy_time.AddMinutes(-1);
					}
				}
			}

			entries.Sort(myComparerDelegacy);
			// lastbefore is the last entry before the month and firstafter the first after it.
			// Everything beyond these two is removed, so one entry on each side still anchors
			// periods that cross the month edges.
			DelegacyInfoItem lastbefore = null;
			DelegacyInfoItem firstafter = null;
			// An entry exactly on either month bound is neither before nor after. The loop stops
			// at the first entry after the end, so firstafter is the earliest one.
			for (int index = 0; index < entries.Count; index++)
			{
				DelegacyInfoItem current = (DelegacyInfoItem)entries[index];
				if (current.Delegacy_time < BeginOfMONTHDELEGACY)
				{ lastbefore = current; }
				if (current.Delegacy_time > EndOfMONTHDELEGACY)
				{ firstafter = current; break; }
			}

			for (int index = entries.Count - 1; index >= 0; index--)
			{
				DelegacyInfoItem current = (DelegacyInfoItem)entries[index];
				if (lastbefore != null && current.Delegacy_time < lastbefore.Delegacy_time)
				{ entries.RemoveAt(index); }
				if (firstafter != null && current.Delegacy_time > firstafter.Delegacy_time)
				{ entries.RemoveAt(index); }
			}

			// REST entries with position "HU" inside the requested year and month are dropped.
			// Those outside it, which are only the anchors left, are kept and lowercased below.
			for (int index = entries.Count - 1; index >= 0; index--)
			{
				DelegacyInfoItem current = (DelegacyInfoItem)entries[index];
				if(current.Delegacy_time.Year == year && current.Delegacy_time.Month == month && current.Delegacy_source_type=="REST" && current.Delegacy_begin_end_pos=="HU")
				{
					entries.RemoveAt(index);
				}
			}

			// When only anchors remain, meaning one or two entries that are not in the requested
			// month number, the list is emptied, so no period is built.
			if (entries.Count==1)
			{
				DelegacyInfoItem current = (DelegacyInfoItem)entries[0];
				if (current.Delegacy_time.Month != month)
					entries.RemoveAt(0);
			}

			if (entries.Count == 2)
			{
				DelegacyInfoItem current = (DelegacyInfoItem)entries[0];
				DelegacyInfoItem current2 = (DelegacyInfoItem)entries[1];
				if (current.Delegacy_time.Month != month && current2.Delegacy_time.Month != month)
				{ entries.RemoveAt(1); entries.RemoveAt(0); }
			}

			// The "HU" REST entries still left lie outside the month. Both their position and
			// their overall position become "hu".
			for (int index = entries.Count-1; index>=0; index--)
			{
				DelegacyInfoItem current = (DelegacyInfoItem)entries[index];
				if (current.Delegacy_source_type == "REST" && current.Delegacy_begin_end_pos=="HU")
				{ current.Delegacy_begin_end_pos="hu"; current.Delegacy_begin_end_pos_overall="hu";}
			}

			// Each entry is paired with its previous one. BEGIN then END is a real line. BEGIN
			// then BEGIN closes the earlier begin with a made-up END at the same time, creator
			// "PRG". END then END opens the later end with a made-up BEGIN at its own time. For
			// example, BEGIN 1st, BEGIN 5th, END 9th gives lines [1st to made-up end] and [5th to
			// 9th], each its own period.
			ArrayList delegacylist = new ArrayList();
			for(int index=0;index<entries.Count;index++)
			{
				DelegacyInfoItem prev = null;
				DelegacyInfoItem current = null;
				DelegacyInfoItem next = null;

				if (index - 1 >= 0)
				{
					prev = (DelegacyInfoItem)entries[index - 1];
				}
				current = (DelegacyInfoItem)entries[index];
				if (index+1 < entries.Count)
				{
					next = (DelegacyInfoItem)entries[index+1];
				}

				DelegacyInfoItem elotte = null;
				DelegacyInfoItem utanna = null;
				DelegacyInfoItem elotteX = null;
				DelegacyInfoItem utannaX = null;

				if (prev != null)
				{
					if (prev.Delegacy_begin_end_type == "BEGIN" && current.Delegacy_begin_end_type == "END")
					{ elotte = prev; utanna = current; }
					// A BEGIN as the last entry after an END gets an open end at
					// DateTime.MaxValue, creator "PRGEOF". The detail list shows such an end as
					// empty text.
					if (prev.Delegacy_begin_end_type == "END" && current.Delegacy_begin_end_type == "BEGIN" && next == null)
					{ elotteX = current; utannaX = new DelegacyInfoItem(-1, current.Delegacy_card_id, DateTime.MaxValue, "END", "", "", "", "PRGEOF", DateTime.UtcNow, current.Delegacy_deleted); }
					if (prev.Delegacy_begin_end_type == "BEGIN" && current.Delegacy_begin_end_type == "BEGIN")
					{ elotte = prev; utanna = new DelegacyInfoItem(-1, prev.Delegacy_card_id, prev.Delegacy_time, "END", "", "", "", "PRG", DateTime.UtcNow, prev.Delegacy_deleted); if (next == null) { elotteX = current; utannaX = new DelegacyInfoItem(-1, current.Delegacy_card_id, DateTime.MaxValue, "END", "", "", "", "PRGEOF", DateTime.UtcNow, current.Delegacy_deleted); } }
					if (prev.Delegacy_begin_end_type == "END" && current.Delegacy_begin_end_type == "END")
					{ elotte = new DelegacyInfoItem(-1, current.Delegacy_card_id, current.Delegacy_time, "BEGIN", "", "", "", "PRG", DateTime.UtcNow, current.Delegacy_deleted); utanna = current; }
				}
				// When the first entry is an END, it gets an open begin at DateTime.MinValue. When
				// the first entry is a BEGIN, it adds nothing here and is paired at the next
				// index.
				if (prev == null && next != null)
				{
					if (current.Delegacy_begin_end_type == "END")
					{ elotte = new DelegacyInfoItem(-1, current.Delegacy_card_id, DateTime.MinValue, "BEGIN", "", "", "", "PRGEOF", DateTime.UtcNow, current.Delegacy_deleted); utanna = current; }
				}
				if (prev == null && next == null)
				{
					if (current.Delegacy_begin_end_type == "BEGIN")
					{ elotte = current; utanna = new DelegacyInfoItem(-1, current.Delegacy_card_id, DateTime.MaxValue, "END", "", "", "", "PRGEOF", DateTime.UtcNow, current.Delegacy_deleted);}
					if (current.Delegacy_begin_end_type == "END")
					{ elotte = new DelegacyInfoItem(-1, current.Delegacy_card_id, DateTime.MinValue, "BEGIN", "", "", "", "PRGEOF", DateTime.UtcNow, current.Delegacy_deleted); utanna = current;}
				}

				// In the BEGIN, BEGIN case at the end of the list, both pairs are set. The closed
				// line is added before the open one, so the periods stay in time order.
				if (elotte != null && utanna != null)
				{
					ArrayList newinner = new ArrayList();
					newinner.Add(new DelegacyInfoLine(elotte, utanna));
					delegacylist.Add(newinner);
				}

				if (elotteX != null && utannaX != null)
				{
					ArrayList newinner = new ArrayList();
					newinner.Add(new DelegacyInfoLine(elotteX, utannaX));
					delegacylist.Add(newinner);
				}
			}

			// Neighbouring periods are merged when the earlier period's last end and the later
			// one's first begin have positions X/TH, TH/X or X/X and the gap is under XLIMIT
			// hours. For example, with a limit of 12, an X end at 20:00 and a TH begin at 06:00
			// the next day (10 hours) merge. After each merge the scan restarts, and it stops when
			// a full pass merges nothing.
			bool joined = false;
			do
			{
				joined = false;
				for (int index = 0; index + 1 < delegacylist.Count; index++)
				{
					ArrayList lista = (ArrayList)delegacylist[index];
					ArrayList listb = (ArrayList)delegacylist[index+1];
					DelegacyInfoItem aLast = ((DelegacyInfoLine)lista[lista.Count - 1]).ItemEnd;
					DelegacyInfoItem b1st = ((DelegacyInfoLine)listb[0]).ItemBegin;
					if (aLast.Delegacy_begin_end_pos == "X" && b1st.Delegacy_begin_end_pos == "TH")
					{ if (b1st.Delegacy_time.Subtract(aLast.Delegacy_time).TotalHours<XLIMIT) joined = true; }
					if (aLast.Delegacy_begin_end_pos == "TH" && b1st.Delegacy_begin_end_pos == "X")
					{ if (b1st.Delegacy_time.Subtract(aLast.Delegacy_time).TotalHours < XLIMIT) joined = true; }
					if (aLast.Delegacy_begin_end_pos == "X" && b1st.Delegacy_begin_end_pos == "X")
					{ if (b1st.Delegacy_time.Subtract(aLast.Delegacy_time).TotalHours < XLIMIT) joined = true; }
					if (joined == true)
					{
						for (int j = 0; j < listb.Count; j++)
							lista.Add(listb[j]);

						delegacylist.RemoveAt(index+1);
						break;
					}
				}

			} while (joined == true);

			// Clips the first period to the month start. Only the overall fields change, so the
			// detail list still shows the real times.
			if (delegacylist.Count > 0)
			{
				ArrayList inner = (ArrayList)delegacylist[0];
				DelegacyInfoLine ill1 = (DelegacyInfoLine)inner[0];
				DelegacyInfoLine illL = (DelegacyInfoLine)inner[inner.Count - 1];
				DelegacyInfoItem ill1b = ill1.ItemBegin;
				DelegacyInfoItem ill1e = ill1.ItemEnd;

				// When the first line lies wholly before the month and more lines follow, it is
				// hidden and the second line's begin is set to the month start. FirstDays counts
				// days from the month start to the period's last end. For example, an end on the
				// 3rd at 12:00 gives 2.5.
				if (ill1b.Delegacy_time < BeginOfMONTHDELEGACY && ill1e.Delegacy_time < BeginOfMONTHDELEGACY && inner.Count>1)
				{
					ill1.Visible_overall = false;
					DelegacyInfoLine ill0 = (DelegacyInfoLine)inner[1];
					ill0.ItemBegin.Delegacy_time_overall = BeginOfMONTHDELEGACY;
					ill0.ItemBegin.Delegacy_begin_end_pos_overall = "";
					ill0.ItemBegin.Delegacy_creator_overall = "PRGEOF";
					FirstDays = illL.ItemEnd.Delegacy_time_overall.Subtract(BeginOfMONTHDELEGACY).TotalDays;
				}
				// When the line crosses the month start, its begin is clamped. A made-up begin at
				// DateTime.MinValue is not clamped and only gets creator "PRG", so FirstDays stays
				// 0.
				if (ill1b.Delegacy_time < BeginOfMONTHDELEGACY && ill1e.Delegacy_time >= BeginOfMONTHDELEGACY)
				{
					if (ill1b.Delegacy_time != DateTime.MinValue)
					{
						ill1b.Delegacy_time_overall = BeginOfMONTHDELEGACY;
						ill1b.Delegacy_begin_end_pos_overall = "";
						ill1b.Delegacy_creator_overall = "PRGEOF";
						FirstDays = illL.ItemEnd.Delegacy_time_overall.Subtract(BeginOfMONTHDELEGACY).TotalDays;
					}
					else
					{
						ill1b.Delegacy_begin_end_pos_overall = "";
						ill1b.Delegacy_creator_overall = "PRG";
					}
				}
				// The same clipping for the end of the last period. ill12 is its first line still
				// shown (the second when the start clipping above hid the first, whose begin lies
				// before the month) and illL2 its last. When there is only one period, both
				// clippings act on it.
				ArrayList inner2 = (ArrayList)delegacylist[delegacylist.Count - 1];
				DelegacyInfoLine ill12 = (DelegacyInfoLine)inner2[((DelegacyInfoLine)inner2[0]).Visible_overall ? 0 : 1];
				DelegacyInfoLine illL2 = (DelegacyInfoLine)inner2[inner2.Count - 1];
				DelegacyInfoItem illL2b = illL2.ItemBegin;
				DelegacyInfoItem illL2e = illL2.ItemEnd;
				// When the last line lies wholly after the month and more lines follow, it is
				// hidden and the previous line's end becomes the month end. LastDays counts days
				// from the first shown begin to the month end. For example, a begin on the 29th at
				// 12:00 and a month end on the 31st at 00:00 give 1.5.
				if (illL2b.Delegacy_time > EndOfMONTHDELEGACY && illL2e.Delegacy_time > EndOfMONTHDELEGACY && inner2.Count > 1)
				{
					illL2.Visible_overall = false;
					DelegacyInfoLine ill0 = (DelegacyInfoLine)inner2[inner2.Count-2];
					ill0.ItemEnd.Delegacy_time_overall = EndOfMONTHDELEGACY;
					ill0.ItemEnd.Delegacy_begin_end_pos_overall = "";
					ill0.ItemEnd.Delegacy_creator_overall = "PRGEOF";
					LastDays = EndOfMONTHDELEGACY.Subtract(ill12.ItemBegin.Delegacy_time_overall).TotalDays;
				}

				// When the line crosses the month end, its end is clamped. An open end at
				// DateTime.MaxValue only gets creator "PRG", and LastDays stays 0.
				if (illL2b.Delegacy_time <= EndOfMONTHDELEGACY && illL2e.Delegacy_time > EndOfMONTHDELEGACY)
				{
					if (illL2e.Delegacy_time != DateTime.MaxValue)
					{
						illL2e.Delegacy_time_overall = EndOfMONTHDELEGACY;
						illL2e.Delegacy_begin_end_pos_overall = "";
						illL2e.Delegacy_creator_overall = "PRGEOF";
						LastDays = EndOfMONTHDELEGACY.Subtract(ill12.ItemBegin.Delegacy_time_overall).TotalDays;
					}
					else
					{
						illL2e.Delegacy_begin_end_pos_overall = "";
						illL2e.Delegacy_creator_overall = "PRG";
					}
				}
			}

			// After clipping, a last period that still begins after the month end, with its first
			// line shown, is dropped. The test uses overall times, so clamped periods stay.
			if (delegacylist.Count > 0)
			{
				ArrayList inner2 = (ArrayList)delegacylist[delegacylist.Count - 1];
				DelegacyInfoLine ill12 = (DelegacyInfoLine)inner2[0];
				DelegacyInfoItem ill12b = ill12.ItemBegin;
				if (ill12b.Delegacy_time_overall > EndOfMONTHDELEGACY && ill12.Visible_overall==true)
				{
					delegacylist.RemoveAt(delegacylist.Count - 1);
				}
			}

			// In the same way, a first period whose shown last line ends before the month start is
			// dropped.
			if (delegacylist.Count > 0)
			{
				ArrayList inner2 = (ArrayList)delegacylist[0];
				DelegacyInfoLine ill12 = (DelegacyInfoLine)inner2[inner2.Count - 1];
				DelegacyInfoItem ill12e = ill12.ItemEnd;
				if (ill12e.Delegacy_time_overall < BeginOfMONTHDELEGACY && ill12.Visible_overall==true)
				{
					delegacylist.RemoveAt(0);
				}
			}

			return delegacylist;
		}

        /// <summary>
        /// Deselect events are ignored. The selected row's Tag must hold an ArrayList of
        /// DelegacyInfoLine. The rows use the real times, not the overall ones.
        /// </summary>
        private void listViewDelegacyItems_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
			if (e.IsSelected == true)
			{
				ArrayList outer = (ArrayList)e.Item.Tag;
				listViewDelegacyItemDetail.Visible = true;
				// BeginUpdate and EndUpdate stop repainting while the detail list is rebuilt.
				listViewDelegacyItemDetail.BeginUpdate();
				listViewDelegacyItemDetail.Items.Clear();
				for (int index = 0; index < outer.Count; index++)
				{
					DelegacyInfoLine inner = (DelegacyInfoLine)outer[index];
					DelegacyInfoItem item = inner.ItemBegin;
					DelegacyInfoItem item2 = inner.ItemEnd;
					ListViewItem line = new ListViewItem();
					ArrayList list = new ArrayList();
					list.Add(inner);
					// Each detail row's Tag wraps its single line in a new ArrayList, the same
					// shape as a period row's Tag.
					line.Tag = list;

					// The three checks are exclusive: MinValue and MaxValue show as empty text,
					// made-up "PRG" times show MISSINGDATA, and the rest are formatted.
					if (item.Delegacy_time == DateTime.MinValue) { line.Text = ""; }
					if (item.Delegacy_time == DateTime.MaxValue) { line.Text = ""; }
					if (item.Delegacy_time != DateTime.MinValue && item.Delegacy_time != DateTime.MaxValue)
					{
						if (item.Delegacy_creator == "PRG")
							line.Text = FormMain.MISSINGDATA;
						else
							line.Text = item.Delegacy_time.ToString("yyyy.MM.dd. HH:mm");
					}
					// Position "X" is shown as a down arrow on the begin side and an up arrow on
					// the end side. Other positions are shown as they are.
					if (item.Delegacy_begin_end_pos == "X") { line.SubItems.Add("↓"); } else { line.SubItems.Add(item.Delegacy_begin_end_pos); }

					if (item2.Delegacy_time == DateTime.MinValue) { line.SubItems.Add(""); }
					if (item2.Delegacy_time == DateTime.MaxValue) { line.SubItems.Add(""); }
					if (item2.Delegacy_time != DateTime.MinValue && item2.Delegacy_time != DateTime.MaxValue)
					{
						if (item2.Delegacy_creator == "PRG")
							line.SubItems.Add(FormMain.MISSINGDATA);
						else
							line.SubItems.Add(item2.Delegacy_time.ToString("yyyy.MM.dd. HH:mm"));
					}
					if (item2.Delegacy_begin_end_pos == "X") { line.SubItems.Add("↑"); } else { line.SubItems.Add(item2.Delegacy_begin_end_pos); }

					// The last two columns are left empty for every detail row.
					line.SubItems.Add("");
					line.SubItems.Add("");

					listViewDelegacyItemDetail.Items.Add(line);
				}
				listViewDelegacyItemDetail.EndUpdate();
			}
        }

        /// <summary>
        /// Needs exactly one card and a selected period row. The begin comes from the first line of
        /// the period and the end from the last line.
        /// </summary>
        private void modifyDelegacyToolStripMenuItem_Click(object sender, EventArgs e)
        {
			if (this.listViewDelegacy.SelectedItems.Count != 1) { return; }
			String selectedcardid = this.listViewDelegacy.SelectedItems[0].Name;

			if (this.listViewDelegacyItems.SelectedItems.Count == 0) { return; }
			ListViewItem item = this.listViewDelegacyItems.SelectedItems[0];
			ArrayList row = (ArrayList)item.Tag;
			DelegacyInfoLine item1line = (DelegacyInfoLine)row[0];
			DelegacyInfoLine item2line = (DelegacyInfoLine)row[row.Count - 1];
			DelegacyInfoItem item1 = item1line.ItemBegin;
			DelegacyInfoItem item2 = item2line.ItemEnd;

			DateTime value;
			// A side is missing when its column text does not parse with the exact format, such as
			// empty text or MISSINGDATA. The dialog opens only when exactly one side is missing.
			bool beginmissing = (DateTime.TryParseExact(item.SubItems[0].Text, "yyyy.MM.dd. HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out value) == false);
			bool endmissing = (DateTime.TryParseExact(item.SubItems[2].Text, "yyyy.MM.dd. HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out value) == false);
			if (beginmissing == true) { if (endmissing == true) { return;} }
			if (beginmissing == false && endmissing == false) { return; }

			FormDelegacy dlg = new FormDelegacy(beginmissing, endmissing, this.formcalendar_delegacy.YEAR, this.formcalendar_delegacy.MONTH);
			// The dialog is filled with the current begin and end, including both sides' times and
			// positions.
			dlg.SetBeginInfo(item1.Delegacy_time, item1.Delegacy_begin_end_pos);
			dlg.SetEndInfo(item2.Delegacy_time, item2.Delegacy_begin_end_pos);

			DialogResult res = dlg.ShowDialog(this);
			// The values are read before Dispose and whatever the result, but they are used only
			// on OK.
			DateTime newtime1; String newpos1; dlg.GetBeginInfo(out newtime1, out newpos1);
			DateTime newtime2; String newpos2; dlg.GetEndInfo(out newtime2, out newpos2);
			dlg.Dispose();

			if (res == DialogResult.OK)
			{
				this.Cursor = Cursors.WaitCursor;
				String res1 = "", res2 = "";
				String e1 = "", e2 = "";
				// Only the missing side is sent, as local time converted to UTC. Each conversion
				// and send has its own try, so one failure does not stop the other, and messages
				// are shown after the cursor is reset.
				if (beginmissing == true)
				{
					try
					{
						newtime1 = TimeZoneInfo.ConvertTimeToUtc(newtime1, TimeZoneInfo.Local);
						res1 = SendRequestAddDelegacy(selectedcardid, newtime1, newpos1, "BEGIN");
					}
					catch (Exception e11) { e1 = e11.Message; }
				}
				if (endmissing == true)
				{
					try
					{
						newtime2 = TimeZoneInfo.ConvertTimeToUtc(newtime2, TimeZoneInfo.Local);
						res2 = SendRequestAddDelegacy(selectedcardid, newtime2, newpos2, "END");
					}
					catch (Exception e22) { e2 = e22.Message; }
				}
				this.Cursor = Cursors.Default;

				if (beginmissing == true && res1.IndexOf("<errorCode>0</errorCode>") == -1)
					MessageBox.Show(res1, RES.GetString(RES.HEADER_ADD_DELEGACY), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				if (endmissing == true && res2.IndexOf("<errorCode>0</errorCode>") == -1)
					MessageBox.Show(res2, RES.GetString(RES.HEADER_ADD_DELEGACY), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				if (e1 != "")
				{
					MessageBox.Show(e1, RES.GetString(RES.ERROR_COMMUNICATION), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					RawLog("RequestAddDelegacy exception: " + e1);
				}
				if (e2 != "")
				{
					MessageBox.Show(e2, RES.GetString(RES.ERROR_COMMUNICATION), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					RawLog("RequestAddDelegacy exception: " + e2);
				}

				// The list is reloaded after any outcome, so it shows the card's data as the
				// server returns it.
				ReloadDelegacyItems(selectedcardid, this.formcalendar_delegacy.YEAR,this.formcalendar_delegacy.MONTH);
			}
        }

        /// <summary>
        /// Creates a whole period: the dialog opens with both sides marked missing.
        /// </summary>
        private void createDelegacyToolStripMenuItem_Click(object sender, EventArgs e)
        {
			if(this.listViewDelegacy.SelectedItems.Count!=1) {return;}
			String selectedcardid = this.listViewDelegacy.SelectedItems[0].Name;

			FormDelegacy dlg = new FormDelegacy(true,true,this.formcalendar_delegacy.YEAR,this.formcalendar_delegacy.MONTH);
			DialogResult res = dlg.ShowDialog(this);
			DateTime newtime1; String newpos1; dlg.GetBeginInfo(out newtime1, out newpos1);
			DateTime newtime2; String newpos2; dlg.GetEndInfo(out newtime2, out newpos2);
			dlg.Dispose();

			if (res == DialogResult.OK)
			{
				this.Cursor = Cursors.WaitCursor;
				String res1 = "", res2 = "";
				String e1 = "", e2 = "";
				// BEGIN and END are converted and sent separately. Each failure is caught on its
				// own and reported after both attempts.
				try { newtime1 = TimeZoneInfo.ConvertTimeToUtc(newtime1, TimeZoneInfo.Local); res1 = SendRequestAddDelegacy(selectedcardid, newtime1, newpos1, "BEGIN"); } catch (Exception e11) { e1 = e11.Message; }
				try { newtime2 = TimeZoneInfo.ConvertTimeToUtc(newtime2, TimeZoneInfo.Local); res2 = SendRequestAddDelegacy(selectedcardid, newtime2, newpos2, "END"); } catch (Exception e22) { e2 = e22.Message; }				
				this.Cursor = Cursors.Default;

				if (res1.IndexOf("<errorCode>0</errorCode>") == -1)
					MessageBox.Show(res1, RES.GetString(RES.HEADER_ADD_DELEGACY), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				if (res2.IndexOf("<errorCode>0</errorCode>") == -1)
					MessageBox.Show(res2, RES.GetString(RES.HEADER_ADD_DELEGACY), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				if (e1 != "")
				{
					MessageBox.Show(e1, RES.GetString(RES.ERROR_COMMUNICATION), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					RawLog("RequestAddDelegacy exception: " + e1);
				}
				if (e2 != "")
				{
					MessageBox.Show(e2, RES.GetString(RES.ERROR_COMMUNICATION), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					RawLog("RequestAddDelegacy exception: " + e2);
				}

				ReloadDelegacyItems(selectedcardid,this.formcalendar_delegacy.YEAR,this.formcalendar_delegacy.MONTH);
			}
        }
    }
}
