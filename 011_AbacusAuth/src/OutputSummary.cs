/*
 * Builds per-paper click counts for one output job: each Add call reuses or creates the
 * ClickCounter keyed by the paper string, sorts the job into colour or black and white, halves
 * counts for large papers, stores fixed dimensions and derives duplex sheets. Set Duplex before
 * calling Add, because Add reads it. A repeated Add for the same paper overwrites that colour's
 * counts instead of adding to them.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

public class ClickCounter
{
	public string PageSizeName = string.Empty;

	public int BWSheets;
	public int BWPages;
	public int ClrSheets;
	public int ClrPages;
	public int Width;
	public int Length;
	public int DuplexSheets;

	public ClickCounter()
	{
	}
}

public class OutputSummary
{
	public int Copies;
	public int Pages;
	public bool Duplex;

	public string Type = string.Empty;
	public string UserName = string.Empty;
	public string MachineName = string.Empty;
	public string DocumentName = string.Empty;
	public string UserDisplayName = string.Empty;

	public Dictionary<string, ClickCounter>
		Counters = new Dictionary<string, ClickCounter>();

	private bool IsDoubleCounting(string paper)
	{
		if (paper.StartsWith("ledger", System.StringComparison.CurrentCultureIgnoreCase) ||
			paper.StartsWith("custom_large", System.StringComparison.CurrentCultureIgnoreCase))
		{
			return true;
		}
		return false;
	}

	private void GetPaperSize(string paper, ref int width, ref int length)
	{
		if (paper.StartsWith("ledger", System.StringComparison.CurrentCultureIgnoreCase) ||
			paper.StartsWith("custom_large", System.StringComparison.CurrentCultureIgnoreCase))
		{
			width = 2794;
			length = 4318;
			return;
		}
		width = 2159;
		length = 2794;
	}

	public void Add(string paper, string papertype, string colormode, string copies, string pages, string sheets)
	{
		if (paper == null)
		{
			return;
		}

		// Large papers count double, so their pages and sheets are halved with integer division:
		// sheets "7" on ledger stores 3.
		int divisor = 1;

		bool isColour = false;

		ClickCounter cc = null;

		if (Counters.ContainsKey(paper))
		{
			cc = Counters[paper];
		}
		else
		{
			cc = new ClickCounter();
			Counters.Add(paper, cc);
		}

		// Only these two exact, case-sensitive strings mean black and white; any other value, null
		// included, counts as colour.
		if (colormode == "MONOCHROME" || colormode == "GREYSCALE")
		{
			isColour = false;
		}
		else
		{
			isColour = true;
		}

		if (IsDoubleCounting(paper))
		{
			divisor = 2;
		}

		// A null count leaves the stored field unchanged; non-numeric text makes Convert.ToInt32
		// throw a FormatException.
		if (pages != null)
		{
			if (isColour)
			{
				cc.ClrPages = (Convert.ToInt32(pages) / divisor);
			}
			else
			{
				cc.BWPages = (Convert.ToInt32(pages) / divisor);
			}
		}
		if (sheets != null)
		{
			if (isColour)
			{
				cc.ClrSheets = (Convert.ToInt32(sheets) / divisor);
			}
			else
			{
				cc.BWSheets = (Convert.ToInt32(sheets) / divisor);
			}
		}

		GetPaperSize(paper, ref cc.Width, ref cc.Length);

		cc.PageSizeName = paper;

		// With Duplex set, 6 colour sheets plus 3 black sheets give DuplexSheets 4; a single sheet
		// leaves DuplexSheets unchanged.
		if (Duplex && cc.ClrSheets + cc.BWSheets > 1)
		{
			cc.DuplexSheets = (cc.ClrSheets + cc.BWSheets) / 2;
		}
		Counters[paper] = cc;
	}
}
