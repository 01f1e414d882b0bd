/*
 * Holds one job's click-count values and writes them out as a single self-closing sharpcounts XML
 * element; Is11x17 checks the stored page size.
 */
using Abacus.Satellite.DataAccess;
using System;
using System.Web;

public class SHARP_CLICK_COUNTS
{
	public string PageSizeRef = String.Empty;
	public string Media = String.Empty;
	public string Type = String.Empty;
	public string UserName = String.Empty;
	public string MachineName = String.Empty;
	public string DocumentName = String.Empty;
	public long CopiesCount = 0;
	public long PageCount = 0;
	public long SheetCount = 0;
	public bool IsColor = false;
	
	public SHARP_CLICK_COUNTS()
	{
	}

	public string ToXml()
	{
		// Attributes appear in a fixed order, values are joined in as they are, and IsColor is
		// written as "True" or "False".
		string result = String.Empty;

		result += "<sharpcounts";
		result += " copiescount=\"" + CopiesCount.ToString() + "\"";
		result += " pagecount=\"" + PageCount.ToString() + "\"";
		result += " sheetcount=\"" + SheetCount.ToString() + "\"";
		result += " pagesizeref=\"" + PageSizeRef + "\"";
		result += " iscolor=\"" + IsColor.ToString() + "\"";
		result += " media=\"" + Media.ToString() + "\"";
		result += "/>";
		return result;
	}

	/// <summary>
	/// Only the exact values "LEDGER" and "CUSTOM_LARGE" count as large here; the match is
	/// case-sensitive.
	/// </summary>
	public bool Is11x17()
	{
		switch (PageSizeRef)
		{
			case "LEDGER":
			case "CUSTOM_LARGE":
				return true;
		}
		return false;
	}

}
