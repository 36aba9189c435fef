/*
 * Builds one card's monthly stay lines from an XML reply of BEGIN/END records, then draws and
 * exports them from the main form. CreateDeutschlandLinesByCountry parses the items, sorts and
 * cleans them, pairs them into DeutschlandInfoLine objects, merges short card-out gaps and trims
 * or replaces the open ends at the month boundaries. Each group is an ArrayList of lines that
 * stays in list order, and listViewDeutschlandItems_DrawSubItem reads a group back from a row's
 * Tag to colour it. The menu handlers pass flags to the CSV and PDF exporters, and MyFormatSec and
 * MyDeFormatSec turn seconds into "h:mm" text and back.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace Employment
{
	public partial class FormMain : Form
	{
		// CreateDeutschlandLinesByCountry
		ArrayList CreateDeutschlandLinesByCountry(string reply, string cardid, int year, int month, DateTime BeginOfMONTHDEUTSCHLAND, DateTime EndOfMONTHDEUTSCHLAND, out double FirstDays, out double LastDays)
		{
			// Both out values stay 0 unless the first or last group ends up starting or ending
			// with a source "MONTH" line, which happens for example after the border-line steps
			// near the end of this method.
			FirstDays = 0;
			LastDays = 0;

			XmlDocument xmldoc = new XmlDocument();
			// With no resolver, loading does not fetch external DTDs or entities that the reply
			// refers to.
			xmldoc.XmlResolver = null;
			xmldoc.LoadXml(reply);

			// Matches "item" elements at any depth in the reply, in document order.
			XmlNodeList item_list = xmldoc.GetElementsByTagName("item");

			// itemlist

			ArrayList itemlist = new ArrayList();

			for (int i = 0; i < item_list.Count; i++)
			{
				XmlNode node = item_list.Item(i);

				XmlNodeList node_list = node.ChildNodes;

				// Each field keeps its default if its child element is missing or fails to parse:
				// TryParse leaves 0 for the integers and DateTime.MinValue for the dates.
				int Deutschland_id = 0;
				string Deutschland_card_id = "";
				DateTime Deutschland_time = DateTime.MinValue;
				string Deutschland_begin_end_type = "";
				string Deutschland_begin_end_pos = "";
				string Deutschland_source_type = "";
				string Deutschland_licenseplate = "";
				int Deutschland_driving = 0;
				int Deutschland_work = 0;
				int Deutschland_longwork = 0;
				int Deutschland_availability = 0;
				int Deutschland_countdown = 0;
				string Deutschland_creator = "";
				DateTime Deutschland_created = DateTime.MinValue;
				int Deutschland_deleted = 0;
				// Child names are matched case-sensitively, and if a name occurs twice the later
				// child wins.
				for (int j = 0; j < node_list.Count; j++)
				{
					XmlNode child = node_list.Item(j);

					if (child.Name == "id")
					{
						Int32.TryParse(child.InnerText.Trim(), out Deutschland_id);
					}
					if (child.Name == "card_id")
					{
						Deutschland_card_id = child.InnerText.Trim();
					}
					if (child.Name == "time")
					{
						DateTime.TryParse(child.InnerText.Trim(), out Deutschland_time);
						// The parsed time is taken as UTC and turned into local time, so every
						// later comparison with the month bounds works in local time.
						Deutschland_time = TimeZoneInfo.ConvertTimeFromUtc(Deutschland_time, TimeZoneInfo.Local);
					}
					if (child.Name == "begin_end_type")
					{
						Deutschland_begin_end_type = child.InnerText.Trim();
					}
					if (child.Name == "begin_end_pos")
					{
						Deutschland_begin_end_pos = child.InnerText.Trim();
					}
					if (child.Name == "source_type")
					{
						Deutschland_source_type = child.InnerText.Trim();
					}
					if (child.Name == "licenseplate")
					{
						Deutschland_licenseplate = child.InnerText.Trim();
					}
					if (child.Name == "DRIVING")
					{
						Int32.TryParse(child.InnerText.Trim(), out Deutschland_driving);
					}
					if (child.Name == "WORK")
					{
						Int32.TryParse(child.InnerText.Trim(), out Deutschland_work);
					}
					if (child.Name == "LONGWORK")
					{
						Int32.TryParse(child.InnerText.Trim(), out Deutschland_longwork);
					}
					if (child.Name == "AVAILABILITY")
					{
						Int32.TryParse(child.InnerText.Trim(), out Deutschland_availability);
					}
					if (child.Name == "creator")
					{
						Deutschland_creator = child.InnerText.Trim();
					}
					if (child.Name == "created")
					{
						DateTime.TryParse(child.InnerText.Trim(), out Deutschland_created);
					}
					if (child.Name == "deleted")
					{
						Int32.TryParse(child.InnerText.Trim(), out Deutschland_deleted);
					}
				}


				// Records flagged as deleted in the reply never enter the list, so later checks on
				// the deleted field see 0 for every item built here.
				if (Deutschland_deleted == 0)
				{
				
                    // Card insert and removal records get arrow markers in place of their position
                    // text; the card-out merge further down looks for exactly these two arrows.
                    if (Deutschland_source_type == "CARD" && Deutschland_begin_end_type == "BEGIN") Deutschland_begin_end_pos = "↓";
                    if (Deutschland_source_type == "CARD" && Deutschland_begin_end_type == "END") Deutschland_begin_end_pos = "↑";
				
					DeutschlandInfoItem item = new DeutschlandInfoItem(Deutschland_id, Deutschland_card_id, Deutschland_time, Deutschland_begin_end_type, Deutschland_begin_end_pos, Deutschland_source_type, Deutschland_licenseplate, Deutschland_driving, Deutschland_work, Deutschland_longwork, Deutschland_availability, Deutschland_countdown, Deutschland_creator, Deutschland_created, Deutschland_deleted);

					itemlist.Add(item);
				}
			}

			// The neighbour checks below compare items next to each other, so they depend on the
			// order this comparer gives, and the list is sorted again after each step that moves a
			// time.
			IComparer cmp = new DeutschlandComparerClass();

			itemlist.Sort(cmp);

			// remove duplicate items

			for (int i = itemlist.Count - 2; i >= 0; i--)
			{
				DeutschlandInfoItem item_up = (DeutschlandInfoItem)itemlist[i];
				DeutschlandInfoItem item_down = (DeutschlandInfoItem)itemlist[i + 1];

				if (item_up.Deutschland_time == item_down.Deutschland_time && item_up.Deutschland_begin_end_type == item_down.Deutschland_begin_end_type && item_up.Deutschland_begin_end_pos == item_down.Deutschland_begin_end_pos && item_up.Deutschland_source_type == item_down.Deutschland_source_type && item_up.Deutschland_licenseplate == item_down.Deutschland_licenseplate && item_up.Deutschland_creator == item_down.Deutschland_creator)
				{
					itemlist.RemoveAt(i + 1);
				}
			}

			// remove auto billing

			for (int i = itemlist.Count - 2; i >= 0; i--)
			{
				DeutschlandInfoItem item_up = (DeutschlandInfoItem)itemlist[i];
				DeutschlandInfoItem item_down = (DeutschlandInfoItem)itemlist[i + 1];

				if (item_up.Deutschland_time == item_down.Deutschland_time && item_up.Deutschland_begin_end_pos != item_down.Deutschland_begin_end_pos && item_up.Deutschland_deleted == 0 && item_down.Deutschland_deleted == 0)
				{
					itemlist.RemoveAt(i + 1);
					itemlist.RemoveAt(i);
					i--;
				}
			}

			// card time overall

			for (int i = 0; i < itemlist.Count - 1; i++)
			{
				DeutschlandInfoItem item_up = (DeutschlandInfoItem)itemlist[i];
				DeutschlandInfoItem item_down = (DeutschlandInfoItem)itemlist[i + 1];

				if (item_up.Deutschland_source_type == "CARD" && item_up.Deutschland_begin_end_type == "END" && item_down.Deutschland_source_type == "BORDER")
				{
					if (item_down.Deutschland_begin_end_type == "END" || item_down.Deutschland_begin_end_type == "BEGIN")
					{
						if (item_down.Deutschland_time.Subtract(item_up.Deutschland_time).TotalMinutes < 10.0)
						{
							item_up.Deutschland_time = item_down.Deutschland_time.AddMinutes(1.0);

							if (item_down.Deutschland_begin_end_type == "END")
							{
								item_up.Deutschland_begin_end_pos = "HU";
							}
							if (item_down.Deutschland_begin_end_type == "BEGIN")
							{
								item_up.Deutschland_begin_end_pos = "X";
							}

							item_up.Deutschland_begin_end_pos_overall = item_up.Deutschland_begin_end_pos;
						}
					}
				}
			}
			
			// card change pos

			itemlist.Sort(cmp);

			// Looks at four items at a time, so fewer than four items skips this step. It matches
			// BEGIN plate X, card BEGIN plate Y, card END plate X, END plate Y, which is two stays
			// on different plates that overlap.
			for (int i = 0; i < itemlist.Count - 3; i++)
			{
				DeutschlandInfoItem item_up_up = (DeutschlandInfoItem)itemlist[i];
				DeutschlandInfoItem item_up = (DeutschlandInfoItem)itemlist[i + 1];
				DeutschlandInfoItem item_down = (DeutschlandInfoItem)itemlist[i + 2];
				DeutschlandInfoItem item_down_down = (DeutschlandInfoItem)itemlist[i + 3];

				if (item_up.Deutschland_source_type == "CARD" && item_up.Deutschland_begin_end_type == "BEGIN" && item_down.Deutschland_source_type == "CARD" && item_down.Deutschland_begin_end_type == "END" && item_up_up.Deutschland_begin_end_type == "BEGIN" && item_down_down.Deutschland_begin_end_type == "END" && item_up.Deutschland_licenseplate == item_down_down.Deutschland_licenseplate && item_up_up.Deutschland_licenseplate == item_down.Deutschland_licenseplate && item_up.Deutschland_licenseplate != item_down.Deutschland_licenseplate)
				{
					// The gap is truncated to whole minutes. For a BEGIN at 08:00 and an END at
					// 08:07, minutes is 7, the BEGIN moves to 08:03 (7 / 2 = 3) and the END to
					// 08:02, so after the next sort the X stay ends before the Y stay starts.
					int minutes = (int)item_down.Deutschland_time.Subtract(item_up.Deutschland_time).TotalMinutes;

					if (minutes <= 10)
					{
						item_up.Deutschland_time = item_up.Deutschland_time.AddMinutes(minutes / 2);
						item_down.Deutschland_time = item_up.Deutschland_time.AddMinutes(-1);
					}
				}
			}

			// delete items

			itemlist.Sort(cmp);

			// item_begin becomes the last item in list order before the month start, and item_end
			// the first item after the month end; both are kept as neighbours just outside the
			// month.
			DeutschlandInfoItem item_begin = null;
			DeutschlandInfoItem item_end = null;

			for (int i = 0; i < itemlist.Count; i++)
			{
				DeutschlandInfoItem item = (DeutschlandInfoItem)itemlist[i];

				if (item.Deutschland_time < BeginOfMONTHDEUTSCHLAND)
				{
					item_begin = item;
				}
				if (item.Deutschland_time > EndOfMONTHDEUTSCHLAND)
				{
					item_end = item;
					break;
				}
			}

			// Removes everything strictly earlier than item_begin or strictly later than item_end,
			// so items sharing their exact times survive. It runs backwards so the removals do not
			// shift indices still to be visited.
			for (int i = itemlist.Count - 1; i >= 0; i--)
			{
				DeutschlandInfoItem item = (DeutschlandInfoItem)itemlist[i];

				if (item_begin != null)
				{
					if (item.Deutschland_time < item_begin.Deutschland_time)
					{
						itemlist.RemoveAt(i);
					}
				}
				if (item_end != null)
				{
					if (item.Deutschland_time > item_end.Deutschland_time)
					{
						itemlist.RemoveAt(i);
					}
				}
			}

			// Only the month number is compared, not the year. A single item outside the month is
			// dropped.
			if (itemlist.Count == 1)
			{
				DeutschlandInfoItem item = (DeutschlandInfoItem)itemlist[0];

				if (item.Deutschland_time.Month != month)
				{
					itemlist.RemoveAt(0);
				}
			}
			// Two items both outside the month are dropped as well. For example, a BEGIN on the
			// previous month's last day with its END on the next month's first day leaves an empty
			// list.
			if (itemlist.Count == 2)
			{
				DeutschlandInfoItem item_up = (DeutschlandInfoItem)itemlist[0];
				DeutschlandInfoItem item_down = (DeutschlandInfoItem)itemlist[1];

				if (item_up.Deutschland_time.Month != month && item_down.Deutschland_time.Month != month)
				{
					itemlist.RemoveAt(1);
					itemlist.RemoveAt(0);
				}
			}

			// lineslist

			ArrayList lineslist = new ArrayList();

			// Each index is paired with its neighbours, and every finished pair becomes a new
			// group holding one line. A BEGIN followed by another item produces nothing at its own
			// index, because it is paired when the next index sees it as item_up.
			for (int i = 0; i < itemlist.Count; i++)
			{
				DeutschlandInfoItem item_up = null;
				DeutschlandInfoItem item_center = null;
				DeutschlandInfoItem item_down = null;

				if (i - 1 >= 0)
				{
					item_up = (DeutschlandInfoItem)itemlist[i - 1];
				}

				item_center = (DeutschlandInfoItem)itemlist[i];

				if (i + 1 < itemlist.Count)
				{
					item_down = (DeutschlandInfoItem)itemlist[i + 1];
				}

				DeutschlandInfoItem item_up_up = null;
				DeutschlandInfoItem item_up_down = null;

				DeutschlandInfoItem item_down_up = null;
				DeutschlandInfoItem item_down_down = null;

				if (item_up != null)
				{
					// Normal case: the previous BEGIN and this END form one line.
					if (item_up.Deutschland_begin_end_type == "BEGIN" && item_center.Deutschland_begin_end_type == "END")
					{
						item_up_up = item_up;
						item_up_down = item_center;
					}

					// A trailing BEGIN after an END gets a synthetic END at DateTime.MaxValue,
					// marked "PRGEOF" so that drawing shows it as an open end.
					if (item_up.Deutschland_begin_end_type == "END" && item_center.Deutschland_begin_end_type == "BEGIN" && item_down == null)
					{
						item_down_up = item_center;
						item_down_down = new DeutschlandInfoItem(-1, item_center.Deutschland_card_id, DateTime.MaxValue, "END", "", "", "", 0, 0, 0, 0, 0, "PRGEOF", DateTime.UtcNow, item_center.Deutschland_deleted);
					}
					
					// Two BEGINs in a row close the first with a zero-length synthetic END at the
					// same time, marked "PRG". Drawing treats "PRG" as a missing record. If this
					// BEGIN is also the last item, it gets an open "PRGEOF" end too.
					if (item_up.Deutschland_begin_end_type == "BEGIN" && item_center.Deutschland_begin_end_type == "BEGIN")
					{
						item_up_up = item_up;
						item_up_down = new DeutschlandInfoItem(-1, item_up.Deutschland_card_id, item_up.Deutschland_time, "END", "", "", "", 0, 0, 0, 0, 0, "PRG", DateTime.UtcNow, item_up.Deutschland_deleted);

						if (item_down == null)
						{
							item_down_up = item_center;
							item_down_down = new DeutschlandInfoItem(-1, item_center.Deutschland_card_id, DateTime.MaxValue, "END", "", "", "", 0, 0, 0, 0, 0, "PRGEOF", DateTime.UtcNow, item_center.Deutschland_deleted);
						}
					}

					// Two ENDs in a row give the second a zero-length synthetic BEGIN marked
					// "PRG".
					if (item_up.Deutschland_begin_end_type == "END" && item_center.Deutschland_begin_end_type == "END")
					{
						item_up_up = new DeutschlandInfoItem(-1, item_center.Deutschland_card_id, item_center.Deutschland_time, "BEGIN", "", "", "", 0, 0, 0, 0, 0, "PRG", DateTime.UtcNow, item_center.Deutschland_deleted);
						item_up_down = item_center;
					}
				}

				// A leading END has no BEGIN in the list, so it gets an open "PRGEOF" begin at
				// DateTime.MinValue.
				if (item_up == null && item_down != null)
				{
					if (item_center.Deutschland_begin_end_type == "END")
					{
						item_up_up = new DeutschlandInfoItem(-1, item_center.Deutschland_card_id, DateTime.MinValue, "BEGIN", "", "", "", 0, 0, 0, 0, 0, "PRGEOF", DateTime.UtcNow, item_center.Deutschland_deleted);
						item_up_down = item_center;
					}
				}

				// With a single item, that item gets an open "PRGEOF" partner on the missing side.
				if (item_up == null && item_down == null)
				{
					if (item_center.Deutschland_begin_end_type == "BEGIN")
					{
						item_up_up = item_center;
						item_up_down = new DeutschlandInfoItem(-1, item_center.Deutschland_card_id, DateTime.MaxValue, "END", "", "", "", 0, 0, 0, 0, 0, "PRGEOF", DateTime.UtcNow, item_center.Deutschland_deleted);
					}
					if (item_center.Deutschland_begin_end_type == "END")
					{
						item_up_up = new DeutschlandInfoItem(-1, item_center.Deutschland_card_id, DateTime.MinValue, "BEGIN", "", "", "", 0, 0, 0, 0, 0, "PRGEOF", DateTime.UtcNow, item_center.Deutschland_deleted);
						item_up_down = item_center;
					}
				}

				if (item_up_up != null && item_up_down != null)
				{
					ArrayList linelist = new ArrayList();
					linelist.Add(new DeutschlandInfoLine(item_up_up, item_up_down));
					lineslist.Add(linelist);
				}

				if (item_down_up != null && item_down_down != null)
				{
					ArrayList linelist = new ArrayList();
					linelist.Add(new DeutschlandInfoLine(item_down_up, item_down_down));
					lineslist.Add(linelist);
				}
			}
			
			// remove softly if card_out

			bool merged;
			
			// Each pass merges at most one pair and then rescans from the start. The loop stops
			// after a pass with no merge, and every merge shortens lineslist by one, so it always
			// ends.
			do
			{
				merged = false;
				
				for (int i = 0; i + 1 < lineslist.Count; i++)
				{
					ArrayList linelist1 = (ArrayList)lineslist[i];
					ArrayList linelist2 = (ArrayList)lineslist[i + 1];

					DeutschlandInfoLine line1 = (DeutschlandInfoLine)linelist1[0];
					DeutschlandInfoLine line1_overall = (DeutschlandInfoLine)linelist1[linelist1.Count - 1];
					DeutschlandInfoLine line2 = (DeutschlandInfoLine)linelist2[0];
					DeutschlandInfoLine line2_overall = (DeutschlandInfoLine)linelist2[linelist2.Count - 1];

					DeutschlandInfoItem groupEnd = line1_overall.ItemEnd;
					DeutschlandInfoItem nextGroupBegin = line2.ItemBegin;

					// A group that ends with a card removal ("↑") is joined with the next group if
					// that group starts with a card insert ("↓") less than CARDOUTLIMIT hours
					// later. A negative gap also passes this test.
					if (groupEnd.Deutschland_begin_end_pos == "↑" && nextGroupBegin.Deutschland_begin_end_pos == "↓")
					{
						if (nextGroupBegin.Deutschland_time.Subtract(groupEnd.Deutschland_time).TotalHours < CARDOUTLIMIT)
						{
							merged = true;
						}
					}

					if (merged == true)
					{
						// The second group's lines are appended in order, so the first line of a
						// group still holds its begin and the last line its end.
						for (int k = 0; k < linelist2.Count; k++)
						{
							linelist1.Add(linelist2[k]);
						}
						lineslist.RemoveAt(i + 1);
						break;
					}
				}
			}
			while (merged == true);
			
			// remove softly overall

			if (lineslist.Count > 0)
			{
				// Drops the last group when the begin item of its first line is past the month end
				// and that line's Visible_overall is set.
				ArrayList linelist = (ArrayList)lineslist[lineslist.Count - 1];
				DeutschlandInfoLine line = (DeutschlandInfoLine)linelist[0];
				DeutschlandInfoItem item = line.ItemBegin;
				
				if (item.Deutschland_time_overall > EndOfMONTHDEUTSCHLAND && line.Visible_overall == true)
				{
					lineslist.RemoveAt(lineslist.Count - 1);
				}
			}
							
			if (lineslist.Count > 0)
			{
				// Mirror of the step above: drops the first group when the end item of its last
				// line lies before the month start.
				ArrayList linelist = (ArrayList)lineslist[0];
				DeutschlandInfoLine line = (DeutschlandInfoLine)linelist[linelist.Count - 1];
				DeutschlandInfoItem item = line.ItemEnd;
				
				if (item.Deutschland_time_overall < BeginOfMONTHDEUTSCHLAND && line.Visible_overall == true)
				{
					lineslist.RemoveAt(0);
				}
			}

			// border lines plus

			if (lineslist.Count > 0)
			{
				// If the last group's final line starts after the month and ends at an open
				// "PRGEOF" item, that line is replaced by a zero-length line at
				// EndOfMONTHDEUTSCHLAND. The group still holds at least one line.
				ArrayList linelist = (ArrayList)lineslist[lineslist.Count - 1];
				DeutschlandInfoLine line = (DeutschlandInfoLine)linelist[0];
				DeutschlandInfoLine line_overall = (DeutschlandInfoLine)linelist[linelist.Count - 1];
				DeutschlandInfoItem item = line_overall.ItemBegin;
				DeutschlandInfoItem item_overall = line_overall.ItemEnd;
				string pos = line.ItemBegin.Deutschland_begin_end_pos_overall;

				if (item.Deutschland_time_overall > EndOfMONTHDEUTSCHLAND && line_overall.Visible_overall == true && item_overall.Deutschland_creator_overall == "PRGEOF")
				{
					linelist.RemoveAt(linelist.Count - 1);

					// Both new items carry the cardid parameter, source "MONTH" and creator
					// "SERVER". Drawing shows that combination in red, like an open end.
					DeutschlandInfoItem newitem1 = new DeutschlandInfoItem(-1, cardid, EndOfMONTHDEUTSCHLAND, "BEGIN", pos, "MONTH", "", 0, 0, 0, 0, 0, "SERVER", DateTime.UtcNow, 0);
					DeutschlandInfoItem newitem2 = new DeutschlandInfoItem(-1, cardid, EndOfMONTHDEUTSCHLAND, "END", pos, "MONTH", "", 0, 0, 0, 0, 0, "SERVER", DateTime.UtcNow, 0);

					linelist.Add(new DeutschlandInfoLine(newitem1, newitem2));
				}
			}

			if (lineslist.Count > 0)
			{
				// Mirror for the month start: an open first line that ends before
				// BeginOfMONTHDEUTSCHLAND is replaced by a zero-length line at that time, inserted
				// at index 0.
				ArrayList linelist = (ArrayList)lineslist[0];
				DeutschlandInfoLine line_overall = (DeutschlandInfoLine)linelist[0];
				DeutschlandInfoLine line = (DeutschlandInfoLine)linelist[linelist.Count - 1];
				DeutschlandInfoItem item = line_overall.ItemEnd;
				DeutschlandInfoItem item_overall = line_overall.ItemBegin;
				string pos = line.ItemEnd.Deutschland_begin_end_pos_overall;

				if (item.Deutschland_time_overall < BeginOfMONTHDEUTSCHLAND && line_overall.Visible_overall == true && item_overall.Deutschland_creator_overall == "PRGEOF")
				{
					linelist.RemoveAt(0);

					DeutschlandInfoItem newitem1 = new DeutschlandInfoItem(-1, cardid, BeginOfMONTHDEUTSCHLAND, "BEGIN", pos, "MONTH", "", 0, 0, 0, 0, 0, "SERVER", DateTime.UtcNow, 0);
					DeutschlandInfoItem newitem2 = new DeutschlandInfoItem(-1, cardid, BeginOfMONTHDEUTSCHLAND, "END", pos, "MONTH", "", 0, 0, 0, 0, 0, "SERVER", DateTime.UtcNow, 0);

					linelist.Insert(0, new DeutschlandInfoLine(newitem1, newitem2));
				}
			}

			// border lines days

			if (lineslist.Count > 0)
			{
				// For example, if the first group starts with a "MONTH" line and its last line
				// ends 3.5 days after BeginOfMONTHDEUTSCHLAND, FirstDays is 3.5.
				ArrayList linelist = (ArrayList)lineslist[0];
				DeutschlandInfoLine line_overall = (DeutschlandInfoLine)linelist[0];
				DeutschlandInfoLine line = (DeutschlandInfoLine)linelist[linelist.Count - 1];
				DeutschlandInfoItem item = line_overall.ItemBegin;

				if (item.Deutschland_source_type == "MONTH")
				{
					FirstDays = line.ItemEnd.Deutschland_time_overall.Subtract(BeginOfMONTHDEUTSCHLAND).TotalDays;
				}
			}
		
			if (lineslist.Count > 0)
			{
				// LastDays counts from the begin of the last group's first line up to
				// EndOfMONTHDEUTSCHLAND.
				ArrayList linelist = (ArrayList)lineslist[lineslist.Count - 1];
				DeutschlandInfoLine line = (DeutschlandInfoLine)linelist[0];
				DeutschlandInfoLine line_overall = (DeutschlandInfoLine)linelist[linelist.Count - 1];
				DeutschlandInfoItem item = line_overall.ItemEnd;

				if (item.Deutschland_source_type == "MONTH")
				{
					LastDays = EndOfMONTHDEUTSCHLAND.Subtract(line.ItemBegin.Deutschland_time_overall).TotalDays;
				}
			}

			// Every group in the result holds at least one DeutschlandInfoLine, which the drawing
			// code needs when it reads the first and last line of a group.
			return lineslist;
		}

		// MyFormatSec
		string MyFormatSec(int sec)
		{
			// Drops leftover seconds and does not wrap hours. For example, 3725 gives hour 1 and
			// min 2, so the result is "1:02", and 90000 gives "25:00".
			int hour = sec / 3600;
			int min = (sec - (hour * 3600)) / 60;

			return hour.ToString() + ":" + min.ToString("D2");
		}

		// MyDeFormatSec
		int MyDeFormatSec(string str)
		{
			// Reads "h:mm" text. For example, "01:05" trims to "1" and "5", giving 3600 + 300 =
			// 3900, which MyFormatSec turns back into "1:05". Empty text or any text without
			// exactly one colon gives 0. A part that is all zeros trims to empty and adds nothing,
			// and any other non-numeric part makes Int32.Parse throw.
			int sec = 0;

			if (str != "")
			{
				string[] parts = str.Split(new char[] { ':' });

				if (parts.Length == 2)
				{
					parts[0] = parts[0].TrimStart(new char[] { '0' });
					parts[1] = parts[1].TrimStart(new char[] { '0' });

					if (parts[0] != "")
					{
						sec += Int32.Parse(parts[0]) * 3600;
					}
					if (parts[1] != "")
					{
						sec += Int32.Parse(parts[1]) * 60;
					}
				}
			}

			return sec;
		}

		/// <summary>
		/// Column headers use the default drawing while the sub-items are owner-drawn.
		/// </summary>
		private void listViewDeutschlandItems_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
		{
			e.DrawDefault = true;
		}

		private void listViewDeutschlandItems_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
		{
			ListView listView = (ListView)sender;
			// The row's Tag must be a group as built by CreateDeutschlandLinesByCountry. The begin
			// comes from its first line and the end from its last line.
			ArrayList linelist = (ArrayList)e.Item.Tag;

			DeutschlandInfoItem item_time_begin = ((DeutschlandInfoLine)linelist[0]).ItemBegin;
			DeutschlandInfoItem item_time_end = ((DeutschlandInfoLine)linelist[linelist.Count - 1]).ItemEnd;

			bool listViewItems = false;

			if (listView == listViewDeutschlandItems)
			{
				listViewItems = true;
			}

			string item_time_begin_overall_creator;
			string item_time_end_overall_creator;

			int item_begin_deleted;
			int item_end_deleted;

			string item_begin_source;
			string item_end_source;

			if (listViewItems == true)
			{
				item_time_begin_overall_creator = item_time_begin.Deutschland_creator_overall;
				item_time_end_overall_creator = item_time_end.Deutschland_creator_overall;

				item_begin_deleted = item_time_begin.Deutschland_deleted;
				item_end_deleted = item_time_end.Deutschland_deleted;

				item_begin_source = item_time_begin.Deutschland_source_type;
				item_end_source = item_time_end.Deutschland_source_type;
			}
			else
			{
				item_time_begin_overall_creator = item_time_begin.Deutschland_creator_overall;
				item_time_end_overall_creator = item_time_end.Deutschland_creator_overall;

				item_begin_deleted = item_time_begin.Deutschland_deleted;
				item_end_deleted = item_time_end.Deutschland_deleted;

				item_begin_source = item_time_begin.Deutschland_source_type;
				item_end_source = item_time_end.Deutschland_source_type;
			}

			// Begin columns 0 and 1 and end columns 2 and 3 count as missing if their item was
			// added as "PRG" or the cell text is empty.
			bool begin_missing = false;
			bool end_missing = false;
			
			if (item_time_begin_overall_creator == "PRG")
			{
				begin_missing = true;
			}
			if (item_time_end_overall_creator == "PRG")
			{
				end_missing = true;
			}

			if (e.ColumnIndex == 0 || e.ColumnIndex == 1)
			{
				if (e.SubItem.Text == "")
				{
					begin_missing = true;
				}
			}
			if (e.ColumnIndex == 2 || e.ColumnIndex == 3)
			{
				if (e.SubItem.Text == "")
				{
					end_missing = true;
				}
			}

			// An open end is either an added "PRGEOF" item or a "SERVER" item with source "MONTH",
			// such as the month border lines.
			bool begin_eof = false;
			bool end_eof = false;

			if (item_time_begin_overall_creator == "PRGEOF")
			{
				begin_eof = true;
			}
			if (item_time_begin_overall_creator == "SERVER" && item_begin_source == "MONTH")
			{
				begin_eof = true;
			}

			if (item_time_end_overall_creator == "PRGEOF")
			{
				end_eof = true;
			}
			if (item_time_end_overall_creator == "SERVER" && item_end_source == "MONTH")
			{
				end_eof = true;
			}

			bool begin_del = false;
			bool end_del = false;

			if (item_begin_deleted == 1)
			{
				begin_del = true;
			}
			if (item_end_deleted == 1)
			{
				end_del = true;
			}

			bool begin_user = false;
			bool end_user = false;
			
			if (item_time_begin_overall_creator == "USER")
			{
				begin_user = true;
			}
			if (item_time_end_overall_creator == "USER")
			{
				end_user = true;
			}
			
			// A missing side is not flagged when the other side was entered by a user and is not
			// deleted.
			if (end_missing == true)
			{
				if (begin_user == true && begin_del == false)
				{
					end_missing = false;
				}
			}
			if (begin_missing == true)
			{
				if (end_user == true && end_del == false)
				{
					begin_missing = false;
				}
			}
			
			// Later checks override earlier ones. Orange marks a missing side, in its own columns
			// or across the whole row when both sides are missing, and dark gray for deleted items
			// replaces orange.
			Color colorBackground = e.Item.BackColor;

			if (e.ColumnIndex == 0 || e.ColumnIndex == 1)
			{
				if (begin_missing == true)
				{
					colorBackground = Color.Orange;
				}
			}
			if (e.ColumnIndex == 2 || e.ColumnIndex == 3)
			{
				if (end_missing == true)
				{
					colorBackground = Color.Orange;
				}
			}
			if (begin_missing == true)
			{
				if (end_missing == true)
				{
					colorBackground = Color.Orange;
				}
			}

			if (e.ColumnIndex == 0 || e.ColumnIndex == 1)
			{
				if (begin_del == true)
				{
					colorBackground = Color.DarkGray;
				}
			}
			if (e.ColumnIndex == 2 || e.ColumnIndex == 3)
			{
				if (end_del == true)
				{
					colorBackground = Color.DarkGray;
				}
			}
			if (begin_del == true)
			{
				if (end_del == true)
				{
					colorBackground = Color.DarkGray;
				}
			}
			
			// Text follows the same pattern: red for open ends in columns 0 and 2, or the whole
			// row, and purple for user-made items takes precedence over red.
			Color colorText = listView.ForeColor;

			if (e.ColumnIndex == 0)
			{
				if (begin_eof == true)
				{
					colorText = Color.Red;
				}
			}
			if (e.ColumnIndex == 2)
			{
				if (end_eof == true)
				{
					colorText = Color.Red;
				}
			}
			if (begin_eof == true)
			{
				if (end_eof == true)
				{
					colorText = Color.Red;
				}
			}

			if (e.ColumnIndex == 0 || e.ColumnIndex == 1)
			{
				if (begin_user == true)
				{
					colorText = Color.Purple;
				}
			}
			if (e.ColumnIndex == 2 || e.ColumnIndex == 3)
			{
				if (end_user == true)
				{
					colorText = Color.Purple;
				}
			}
			if (begin_user == true)
			{
				if (end_user == true)
				{
					colorText = Color.Purple;
				}
			}

			using (SolidBrush brush = new SolidBrush(colorBackground))
				e.Graphics.FillRectangle(brush, e.Bounds);

			// Columns 0 and 2 are left-aligned, 1, 3 and 9 centered, and 4 to 8 and 10
			// right-aligned. Any other column gets its background but no text.
			if (e.ColumnIndex == 0 || e.ColumnIndex == 2)
			{
				using (SolidBrush brush = new SolidBrush(colorText))
					e.Graphics.DrawString(e.SubItem.Text, listView.Font, brush, e.Bounds, formatLeft);
			}
			if (e.ColumnIndex == 1 || e.ColumnIndex == 3 || e.ColumnIndex == 9)
			{
				using (SolidBrush brush = new SolidBrush(colorText))
					e.Graphics.DrawString(e.SubItem.Text, listView.Font, brush, e.Bounds, formatCenter);
			}
			if (e.ColumnIndex == 4 || e.ColumnIndex == 5 || e.ColumnIndex == 6 || e.ColumnIndex == 7 || e.ColumnIndex == 8 || e.ColumnIndex == 10)
			{
				using (SolidBrush brush = new SolidBrush(colorText))
					e.Graphics.DrawString(e.SubItem.Text, listView.Font, brush, e.Bounds, formatRight);
			}

			// The selection brush is painted last, over the background and the text, using a
			// different brush when the list has focus.
			if (e.Item.Selected == true)
			{
				if (listView.Focused == true)
				{
					e.Graphics.FillRectangle(brushActiveSelection, e.Bounds);
				}
				else
				{
					e.Graphics.FillRectangle(brushInactiveSelection, e.Bounds);
				}
			}
		}

		private void listViewDeutschlandItems_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
		}
							
		private void exportCsvDriversWithStaysToolStripMenuItem_Click(object sender, EventArgs e)
		{
            // If the dialog is cancelled, the handler returns before the cursor, form or timer
            // flag are touched.
            if (saveFileDialogCsv.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            try
            {
                Cursor = Cursors.WaitCursor;

                // The timer flag is cleared and the form disabled for the whole export. The catch
                // block restores both, so the form does not stay locked after a failure.
                timerCalendarDeutschlandUsable = false;

				Enabled = false;

                ExportDeutschlandToCsv(saveFileDialogCsv.FileName, true, false);

				Enabled = true;
				
				timerCalendarDeutschlandUsable = true;
 
                Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
				Enabled = true;

				timerCalendarDeutschlandUsable = true;

                Cursor = Cursors.Default;

                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            } 
		}

		/// <summary>
		/// Same as the handler above, except that the third argument to ExportDeutschlandToCsv is
		/// true.
		/// </summary>
		private void exportCsvDriversWithStaysEveryLineToolStripMenuItem_Click(object sender, EventArgs e)
		{
            if (saveFileDialogCsv.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            try
            {
                Cursor = Cursors.WaitCursor;

                timerCalendarDeutschlandUsable = false;

				Enabled = false;

                ExportDeutschlandToCsv(saveFileDialogCsv.FileName, true, true);

				Enabled = true;
				
				timerCalendarDeutschlandUsable = true;

                Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
				Enabled = true;

				timerCalendarDeutschlandUsable = true;

                Cursor = Cursors.Default;

                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            } 
		}

		private void pdfEveryDriverToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// An empty card id and the three flags are passed on; the handlers below differ only
			// in these flag combinations.
			AskExportDeutschlandToPdf("", false, false, false);
		}

		private void pdfDriversWithStaysToolStripMenuItem_Click(object sender, EventArgs e)
		{
			AskExportDeutschlandToPdf("", true, false, false);
		}

		private void pdfDriversWithStaysEveryLineToolStripMenuItem_Click(object sender, EventArgs e)
		{
			AskExportDeutschlandToPdf("", true, true, false);
		}

		private void pdfEveryDriverFileEachToolStripMenuItem_Click(object sender, EventArgs e)
		{
			AskExportDeutschlandToPdf("", false, false, true);
		}

        private void pdfDriversWithStaysFileEachToolStripMenuItem_Click(object sender, EventArgs e)
		{
			AskExportDeutschlandToPdf("", true, false, true);
		}

		private void pdfDriversWithStaysEveryLineFileEachToolStripMenuItem_Click(object sender, EventArgs e)
		{
			AskExportDeutschlandToPdf("", true, true, true);
		}

		private void pdfSelectedDriverToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Only the first selected row is exported, and its Name is used as the card id. With
			// nothing selected the handler does nothing.
			if (listViewDeutschland.SelectedItems.Count == 0)
			{
				return;
			}

			ListViewItem item = listViewDeutschland.SelectedItems[0];

			string cardid = item.Name;

			AskExportDeutschlandToPdf(cardid, false, false, false);
		}

		private void pdfSelectedDriverEveryLineToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Same as the selected-driver handler above, with the second flag set to true.
			if (listViewDeutschland.SelectedItems.Count == 0)
			{
				return;
			}

			ListViewItem item = listViewDeutschland.SelectedItems[0];

			string cardid = item.Name;

			AskExportDeutschlandToPdf(cardid, false, true, false);
		}
	}
}
