/*
 * Builds a member record from an XML element by reading each field from a named child element,
 * leaving a property null when that child is missing. CreateFrom fills the simple fields itself
 * and passes the postal and invoice address children to MapAddress, which fills a nested
 * MemberPostadress. HasPostAdress and HasInvoiceAddress later use MemberPostadress.IsEmpty to tell
 * whether an address holds any text. Numeric and date fields are parsed, and each handles bad
 * input in its own way.
 */
using System;
using System.Xml.Linq;
using DraneRen.Helpers;
using DraneRen.Controllers;

namespace DraneRen.Models
{
	public class MemberModel
	{
		public MemberModel()
		{

		}
		/// <summary>
		/// Any exception raised while reading, such as from a non-numeric Gratis_medlemskap, is
		/// logged at debug level and rethrown, so the caller gets no partial member.
		/// </summary>
		internal static MemberModel CreateFrom(XElement rootnode)
		{
			try
			{
				MemberModel member = new MemberModel();
				member.Medlemsnummer = XElementHelper.ElementIgnoreCase(rootnode, "Medlemsnummer")?.Value;
				XElement xmladdress = XElementHelper.ElementIgnoreCase(rootnode, "Postadress");
				// An address object is created only when the element exists, so Postadress stays
				// null when the XML lacks it. An element whose children are all empty still gives
				// a non-null but empty address.
				if (xmladdress != null)
				{
					member.Postadress = new MemberPostadress();
					MapAddress(xmladdress, member.Postadress);
				}
				XElement xmlinvoiceaddress = XElementHelper.ElementIgnoreCase(rootnode, "Fakturaadress");
				if (xmlinvoiceaddress != null)
				{
					member.FakturaAdress = new MemberPostadress();
					MapAddress(xmlinvoiceaddress, member.FakturaAdress);
				}
				member.Organisationsnr = XElementHelper.ElementIgnoreCase(rootnode, "Organisationsnr")?.Value;
				member.Telefon = XElementHelper.ElementIgnoreCase(rootnode, "Telefon")?.Value;
				member.Epostfaktura = XElementHelper.ElementIgnoreCase(rootnode, "epostfaktura")?.Value;
				member.Epost = XElementHelper.ElementIgnoreCase(rootnode, "E-post")?.Value;
				member.Mobiltelefon = XElementHelper.ElementIgnoreCase(rootnode, "Mobiltelefon")?.Value;
				member.Arbetsstallenr = XElementHelper.ElementIgnoreCase(rootnode, "Arbetsstallenr")?.Value;
				member.Personnummer = XElementHelper.ElementIgnoreCase(rootnode, "Personnr")?.Value;
				member.Referensperson = XElementHelper.ElementIgnoreCase(rootnode, "referensperson")?.Value;
				// An absent or empty value leaves Gratis_medlemskap null. Any other text goes to
				// Int32.Parse, which throws for text like "abc" and aborts the whole read through
				// the catch below.
				if (XElementHelper.ElementIgnoreCase(rootnode, "Gratis_medlemskap") != null && !String.IsNullOrEmpty(XElementHelper.ElementIgnoreCase(rootnode, "Gratis_medlemskap").Value))
				{
					member.Gratis_medlemskap = Int32.Parse(XElementHelper.ElementIgnoreCase(rootnode, "Gratis_medlemskap").Value);
				}
				// Unlike Gratis_medlemskap, Status uses TryParse, so unparsable text such as "x"
				// just leaves it null instead of failing.
				member.Status = null;
				if (XElementHelper.ElementIgnoreCase(rootnode, "Status") != null)
				{
					long xmlStatus;
					if (Int64.TryParse(XElementHelper.ElementIgnoreCase(rootnode, "Status").Value, out xmlStatus))
					{
						member.Status = xmlStatus;
					}
				}

				if (XElementHelper.ElementIgnoreCase(rootnode, "Andrat_datum") != null)
				{
					String change_date = XElementHelper.ElementIgnoreCase(rootnode, "Andrat_datum").Value;
					// Only the exact yyyy-MM-dd form with a four-digit year and two-digit month
					// and day is accepted. A single-digit month or an added time part fails here
					// silently and leaves Andrat_datum null.
					try
					{
						member.Andrat_datum = DateTime.ParseExact(change_date, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
					}
					catch
					{
						//Do nothing
					}
				}

				return member;
			}
			catch (Exception ex)
			{
				LogController.log.Debug("CreateFrom misslyckades", ex);
				throw ex;
			}
		}

		/// <summary>
		/// Fills the given address in place, and each of the five fields is null when its child
		/// element is missing.
		/// </summary>
		private static void MapAddress(XElement xmladdr, MemberPostadress address)
		{
			if (xmladdr == null)
			{
				throw new ArgumentException("xmladdr");
			}
			address.Foretagsnamn = XElementHelper.ElementIgnoreCase(xmladdr, "Foretagsnamn")?.Value;
			address.Postadress = XElementHelper.ElementIgnoreCase(xmladdr, "Postadress")?.Value;
			address.PostadressCO = XElementHelper.ElementIgnoreCase(xmladdr, "PostadressCO")?.Value;
			address.Postnr = XElementHelper.ElementIgnoreCase(xmladdr, "Postnr")?.Value;
			address.Ort = XElementHelper.ElementIgnoreCase(xmladdr, "Ort")?.Value;
			return;
		}

		public String Medlemsnummer { get; set; }
		public MemberPostadress Postadress { get; set; }
		public MemberPostadress FakturaAdress { get; set; }
		public String Organisationsnr { get; set; }
		public String Telefon { get; set; }
		public String Referensperson { get; set; }
		public String Epost { get; set; }
		public String Mobiltelefon { get; set; }
		public int? Gratis_medlemskap { get; set; }
		public DateTime? Andrat_datum { get; set; }
		public String Arbetsstallenr { get; set; }
		public long? Status { get; set; }
		public String Personnummer { get; set; }
		public String Epostfaktura { get; set; }

		/// <summary>
		/// True only when an invoice address exists and at least one of its fields has text.
		/// HasPostAdress applies the same rule to Postadress.
		/// </summary>
		internal bool HasInvoiceAddress()
		{
			if (FakturaAdress != null && !FakturaAdress.IsEmpty())
				return true;
			return false;
		}

		internal bool HasPostAdress()
		{
			if (Postadress != null && !Postadress.IsEmpty())
				return true;
			return false;
		}

		public class MemberPostadress
		{
			public string Foretagsnamn { get; set; }
			public string PostadressCO { get; set; }
			public string Postadress { get; set; }
			public string Postnr { get; set; }
			public string Ort { get; set; }
			/// <summary>
			/// True only when all five fields are null or empty, so one non-empty Ort is enough to
			/// return false.
			/// </summary>
			public Boolean IsEmpty()
			{
				if (!String.IsNullOrEmpty(Foretagsnamn))
					return false;
				if (!String.IsNullOrEmpty(PostadressCO))
					return false;
				if (!String.IsNullOrEmpty(Postadress))
					return false;
				if (!String.IsNullOrEmpty(Postnr))
					return false;
				if (!String.IsNullOrEmpty(Ort))
					return false;
				return true;
			}
		}
		
	}
}
