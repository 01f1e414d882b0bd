/*
 * Holds constants for the job-limits parser: the accounting attribute names it looks up and a
 * paper-size table keyed by area. The parser divides each media dimension by 100 using integer
 * division and multiplies the results to form the key. A key not in the table is reported as
 * "Custom" by the parser.
 */
using System.Collections.Generic;

namespace Mps.Client.Mfp.Obrefen.Utils.Parsers {
	/// <summary>
	/// The user-id and account-id names are matched case-insensitively against each AcctAttrName.
	/// In the paper table, a 21000 x 29700 medium gives 210 * 297 = 62370, which is "A4". Key 0
	/// maps to "Custom", and two distinct keys both map to "Executive".
	/// </summary>
	public class ParserConstants {
		/// <summary>
		/// Header name of user id
		/// </summary>
		public const string XRX_USER_ID = "XRX_USERID";
		/// <summary>
		/// Header name of account id
		/// </summary>
		public const string XRX_ACCT_ID = "XRX_ACCTID";
		/// <summary>
		/// Generical user id
		/// </summary>
		public const string XRX_GENERIC_USER = "GenericUserId";

		/// <summary>
		/// Paper sizes by pixel size
		/// </summary>
		public static readonly Dictionary<int, string> PAPER_SIZES = new Dictionary<int, string> {
			{000, "Custom"},
			{  962, "A10" }, { 1120, "C10" }, { 1364, "ISOB10" }, { 1440, "B10" },
			{ 1924, "A9" },  { 2280, "C9" },  { 2728, "ISOB9" },  { 2880, "B9" },
			{ 3848, "A8" },  { 4617, "C8" },  { 5456, "ISOB8" },  { 5824, "B8" },
			{ 7770, "A7" },  { 9234, "C7" },  { 11000, "ISOB7" }, { 11648, "B7" },
			{15540, "A6" },  { 18468, "C6" }, { 18718, "Monarch" },{ 23296, "B6" },
			{24200, "DL" }, { 25305, "Comm10" }, { 30240, "Statement" }, { 31080, "A5" },
			{37098, "C5" }, { 44000, "ISOB5" }, { 46774, "B5" }, { 48514, "Executive" }, { 49128, "Executive" },
			{60264, "Letter" }, { 62370,"A4" }, { 63891, "Quarto" }, { 69300, "Folio" }, { 69845, "ArchA" },
			{71280, "JISEXEC" }, { 74196, "C4" }, { 76896, "Legal" }, { 88250, "ISOB4" }, { 93548, "B4" },
			{120528, "Ledger" }, { 124740, "A3" }, { 139385, "ArchB" }, { 148392, "C3" }, { 176500, "ISOB3" },
			{187460, "B3" }, { 241488, "ANSIC" }, { 249480, "A2" }, { 278770, "ArchC" }, { 296784, "C2" },
			{352294, "_2B0" }, { 353500, "ISOB2" }, { 374920, "B2" }, { 482976, "ANSID" }, { 499554, "A1" },
			{557540, "ArchD" }, { 594216, "C1" }, { 704588, "_4B0" }, { 707000, "ISOB1" }, { 722376, "ANSIF" },
			{749840, "B1" }, { 813054, "ArchE1" }, { 965952, "ANSIE" }, { 999949, "A0" }, { 1114166, "ArchE" },
			{1189349, "C0" }, { 1414000, "ISOB0" }, { 1499680, "B0" }, { 1999898, "_2A0" }, { 3999796 , "_4A0" }
		};
	}
}
