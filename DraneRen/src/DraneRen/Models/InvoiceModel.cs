/*
 * Parses an XML invoice into an InvoiceModel holding a list of numbered rows. CreateFrom reads the
 * huvud element for header fields and the rader element for rows, once ValidateSyntax has checked
 * that both exist and that huvud holds Medlemsnummer. Each rad becomes either an article row with
 * number, quantity and price or a plain text row. Any failure, whether a syntax error, a missing
 * element or a bad number, is logged at debug level and rethrown to the caller.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using BELNOLIO.VismaBusiness.Helpers;
using DraneRen.Controllers;
using DraneRen.Helpers;

namespace DraneRen.Models
{
    public class InvoiceModel
    {
        public InvoiceModel()
        {
            Items = new List<InvoiceRow>();
        }

        internal List<InvoiceRow> Items { get; set; }

        internal class InvoiceRow
        {
            public string Text { get; set; }
            public int RadNr { get; set; }
        }

        internal class InvoiceArticleRow : InvoiceRow
        {
            /// <summary>
            /// The price is kept in hundredths as a whole number; it can only be set through
            /// PriceEach and read back through GetPriceEach.
            /// </summary>
            private long priceeach;

            public string ArtNo { get; set; }
            public decimal Antal { get; set; }
            public long PriceEach { set { priceeach = value; } }
            internal decimal GetPriceEach()
            {
                // Divides by 100 as a decimal, so an apris of 12950 gives 129.50 without rounding.
                return (decimal)(priceeach) / 100;
            }
        }

        internal class InvoiceTextRow : InvoiceRow
        {
        }

        internal static InvoiceModel CreateFrom(XElement rootnode)
        {
            try
            {
                InvoiceModel invoice = new InvoiceModel();

                XElement head = rootnode.Element("huvud");
                XElement rader = rootnode.Element("rader");
                // This must run before Medlemsnummer is read below. Otherwise a missing element
                // would fail as a null reference instead of an InvalidSyntaxException naming the
                // tag.
                ValidateSyntax(head, rader);

                invoice.Kundnr = head.Element("Medlemsnummer").Value;
                // Optional header elements are copied only when present; absent ones leave the
                // property null.
                if (head.Element("kundreferens") != null)
                {
                    invoice.KundReferens = head.Element("kundreferens").Value;
                }
                if (head.Element("fast_information") != null)
                {
                    invoice.FastInformation = head.Element("fast_information").Value;
                }
                if (head.Element("information") != null)
                {
                    invoice.Information = head.Element("information").Value;
                }
                if (head.Element("vendator_saljare") != null)
                {
                    invoice.VendatorSaljare = head.Element("vendator_saljare").Value;
                }
                if (head.Element("vendator_ordernr") != null)
                {
                    invoice.VendatorOrdernr = head.Element("vendator_ordernr").Value;
                }
                if (head.Element("medlemstart") != null)
                {
                    invoice.Medlemstart = head.Element("medlemstart").Value;
                }
                if (head.Element("medlemslut") != null)
                {
                    invoice.Medlemslut = head.Element("medlemslut").Value;
                }
                if (head.Element("orderdatum") != null)
                {
                    invoice.VendatorOrderDatum = head.Element("orderdatum").Value;
                }

                if (head.Element("epostfaktura") != null)
                {
                    invoice.EpostFaktura = head.Element("epostfaktura").Value;
                }

                IEnumerable<XElement> rows = rader.Elements("rad");

                foreach (XElement row in rows)
                {
                    // Every rad needs a typ attribute, and its match against art or text ignores
                    // case, so ART and Text are accepted.
                    string rowtype = row.Attribute("typ").Value;
                    InvoiceRow parsedrow = null;
                    if (rowtype.ToLower().Equals("art"))
                    {
                        parsedrow = new InvoiceArticleRow();
                        (parsedrow as InvoiceArticleRow).ArtNo = row.Element("artnr").Value;
                        (parsedrow as InvoiceArticleRow).Antal = Convert.ToDecimal(row.Element("antal").Value);
                        (parsedrow as InvoiceArticleRow).PriceEach = long.Parse(row.Element("apris").Value);
                    }
                    else if (rowtype.ToLower().Equals("text"))
                    {
                        parsedrow = new InvoiceTextRow();

                    }
                    else
                    {
                        // A typ other than art or text is a syntax error that fails the whole file.
                        throw new InvalidSyntaxException("Invalid row type (" + rowtype + ")", "rad.typ");
                    }
                    // radnr and text are required for both row types; if either is missing, the
                    // resulting NullReferenceException reaches the general catch below.
                    parsedrow.RadNr = int.Parse(row.Attribute("radnr").Value);
                    parsedrow.Text = row.Element("text").Value;

                    invoice.Items.Add(parsedrow);
                }
                return invoice;
            }
            catch (InvalidSyntaxException iex)
            {
                LogController.log.Debug(iex.Message, iex);
                throw iex;
            }
            catch (Exception ex)
            {
                LogController.log.Debug(ex.Message, ex);
                throw ex;
            }
        }

        /// <summary>
        /// TagName records which element failed, using dotted paths such as rad.typ or
        /// huvud.kundnr.
        /// </summary>
        internal class InvalidSyntaxException : Exception
        {
            public InvalidSyntaxException(string message, string tagName) : base(message)
            {
                TagName = tagName;
            }

            public string TagName { get; set; }
        }


        /// <summary>
        /// The checks run in order, so a file missing both huvud and rader reports only huvud.
        /// </summary>
        private static void ValidateSyntax(XElement head, XElement rader)
        {
            if (head == null)
            {
                throw new InvalidSyntaxException("Invalid file structure (huvud)", "huvud");
            }
            if (rader == null)
            {
                throw new InvalidSyntaxException("Invalid file structure (rader)", "rader");
            }
            if (head.Element("Medlemsnummer") == null)
            {
                throw new InvalidSyntaxException("Invalid file structure (Medlemsnummer)", "huvud.kundnr");
            }
        }

        public string Kundnr { get; set; }

        public string KundReferens { get; set; }

        public string FastInformation { get; set; }

        public string Information { get; set; }

        public string EpostFaktura { get; set; }

        public string Medlemslut { get; set; }
        public string Medlemstart { get; set; }
        public string VendatorOrdernr { get; set; }
        public string VendatorSaljare { get; set; }
        public string VendatorOrderDatum { get; set; }
    }
}
