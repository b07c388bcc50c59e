/*
 * Describes rows of three tables as plain property classes and exposes them, with other entity
 * types, through an Entity Framework DbContext. The context binds to the model named by the
 * VBSEntities configuration entry and refuses to build a model from the classes, so every property
 * name and type here must match that model. EF fills instances when a DbSet is queried and tracks
 * their changes for SaveChanges. Mapping is by property name, so the order of properties in a
 * class has no effect.
 */
using BELNOLIO.Helpers;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using SqlConnection = System.Data.SqlClient.SqlConnection;
using SqlParameter = System.Data.SqlClient.SqlParameter;

namespace DraneRen
{
    /// <summary>
    /// EF sets every property of this plain auto-property class when it materializes a row. The
    /// value-type properties (int, short, byte, decimal) can't hold null, so a NULL in a column
    /// mapped to one of them makes materialization fail. Only the string properties accept null.
    /// </summary>
    public class PrDcMat
    {
        public int LnNo { get; set; }
        public int OrdNo { get; set; }
        public int OrdPrGr { get; set; }
        public string ProdNo { get; set; }
        public int ProdPrGr { get; set; }
        public int StcNo { get; set; }
        public int EmpNo { get; set; }
        public int EmpPrGr { get; set; }
        public int WageRtNo { get; set; }
        public int CustNo { get; set; }
        public int CustPrGr { get; set; }
        public int SupNo { get; set; }
        public string StrProd { get; set; }
        /// <summary>
        /// These are int, not DateTime, so any comparison or arithmetic on them works on the stored
        /// integers as they are.
        /// </summary>
        public int FrDt { get; set; }
        public int ToDt { get; set; }
        public int Un { get; set; }
        public decimal MinNo { get; set; }
        public int Cur { get; set; }
        /// <summary>
        /// Decimal properties get whatever precision and scale the model defines for their columns;
        /// changing one to double or float breaks the type match with the model.
        /// </summary>
        public decimal SalePr { get; set; }
        public decimal SaleDcP { get; set; }
        public decimal SaleDcAm { get; set; }
        public decimal HirePr { get; set; }
        public decimal HireDcP { get; set; }
        public decimal HireDcAm { get; set; }
        public decimal CompPr { get; set; }
        public decimal SugPr { get; set; }
        public decimal CstPr { get; set; }
        public int PurcCur { get; set; }
        public decimal PurcPr { get; set; }
        public decimal PurcDcP { get; set; }
        public decimal PurcDcAm { get; set; }
        public string Descr { get; set; }
        public string WageSrt { get; set; }
        public int Srt { get; set; }
        /// <summary>
        /// The group from ChDt to ChSm, along with CreDt, CreTm and CreUsr, appears with the same
        /// types in all three row classes. ChTm and CreTm are short while the int fields around
        /// them are not, so their values must fit in -32768..32767.
        /// </summary>
        public int ChDt { get; set; }
        public short ChTm { get; set; }
        public string ChUsr { get; set; }
        /// <summary>
        /// Byte properties hold only 0..255; a larger value set in code overflows or fails to
        /// compile before EF ever sees it.
        /// </summary>
        public byte LckSt { get; set; }
        public int ChPrc { get; set; }
        public int ChSm { get; set; }
        public int CstCur { get; set; }
        public decimal MinAm { get; set; }
        public int PrCatNo { get; set; }
        public int PrCatDt { get; set; }
        public int ProdPrG2 { get; set; }
        public int ProdPrG3 { get; set; }
        public int CustPrG2 { get; set; }
        public int ShpNo { get; set; }
        public decimal NWgtL { get; set; }
        public decimal LgtL { get; set; }
        public decimal AreaL { get; set; }
        public decimal VolL { get; set; }
        public decimal NoUn { get; set; }
        public int Gross { get; set; }
        public int VatNo { get; set; }
        public int Fixed { get; set; }
        public byte InclStr { get; set; }
        public int PrTp { get; set; }
        public byte PrUn { get; set; }
        public decimal Lim { get; set; }
        public decimal SalePr2 { get; set; }
        public decimal Lim2 { get; set; }
        public decimal SalePr3 { get; set; }
        public decimal MaxAm { get; set; }
        public byte Split { get; set; }
        public decimal SPrAdd { get; set; }
        public string FrPNo { get; set; }
        public string ToPNo { get; set; }
        public int DelTrm { get; set; }
        public int DelMt { get; set; }
        public decimal Lim3 { get; set; }
        public decimal SalePr4 { get; set; }
        public decimal Lim4 { get; set; }
        public decimal SalePr5 { get; set; }
        public decimal Lim5 { get; set; }
        public decimal SalePr6 { get; set; }
        public decimal Lim6 { get; set; }
        public decimal SalePr7 { get; set; }
        public byte CpSPr { get; set; }
        public decimal SDc2P { get; set; }
        public decimal SDc2Am { get; set; }
        public decimal SDc3P { get; set; }
        public decimal SDc3Am { get; set; }
        public decimal SDc4P { get; set; }
        public decimal SDc4Am { get; set; }
        public decimal SDc5P { get; set; }
        public decimal SDc5Am { get; set; }
        /// <summary>
        /// R1 to R6 are int and R7 to R12 are string, the same split as in Prod and R4.
        /// </summary>
        public int R1 { get; set; }
        public int R2 { get; set; }
        public int R3 { get; set; }
        public int R4 { get; set; }
        public int R5 { get; set; }
        public int R6 { get; set; }
        public int CustPrG3 { get; set; }
        public string R7 { get; set; }
        public string R8 { get; set; }
        public string R9 { get; set; }
        public string R10 { get; set; }
        public string R11 { get; set; }
        public string R12 { get; set; }
        public int GrPrTxCd { get; set; }
        public int SCPrSt { get; set; }
        public string SCd { get; set; }
        /// <summary>
        /// ChTmms is int here and in Prod, but R4 has no such property, so code that copies these
        /// fields between classes can't include it for R4.
        /// </summary>
        public int ChTmms { get; set; }
        public int CreDt { get; set; }
        public short CreTm { get; set; }
        public string CreUsr { get; set; }
        public string Inf { get; set; }
        public int InDocNo { get; set; }
    }

    /// <summary>
    /// Follows the same mapping rules as PrDcMat: property names and types must match the model,
    /// and only the strings are nullable.
    /// </summary>
    public class Prod
    {
        public string ProdNo { get; set; }
        public string Descr { get; set; }
        public int ProdGr { get; set; }
        public int ProdTp { get; set; }
        public int StSaleUn { get; set; }
        public int ProdPrGr { get; set; }
        public int SpecFunc { get; set; }
        public int ExcPrint { get; set; }
        public int EditPref { get; set; }
        public int EdFmt { get; set; }
        public int ExpStr { get; set; }
        public int PrM2b { get; set; }
        public string WageSrt { get; set; }
        public decimal DesMrg { get; set; }
        public int NrmStc { get; set; }
        public int ProcMt { get; set; }
        public decimal NWgtU { get; set; }
        public decimal TareU { get; set; }
        public decimal VolU { get; set; }
        public string CusStNo { get; set; }
        public string RepProd { get; set; }
        public int R1 { get; set; }
        public int R2 { get; set; }
        public int R3 { get; set; }
        public int R4 { get; set; }
        public int R5 { get; set; }
        public int R6 { get; set; }
        /// <summary>
        /// Gr through Gr12 are int and Inf through Inf8 are string, laid out the same way as in R4.
        /// </summary>
        public int Gr { get; set; }
        public int Gr2 { get; set; }
        public int Gr3 { get; set; }
        public int Gr4 { get; set; }
        public int Gr5 { get; set; }
        public int Gr6 { get; set; }
        public string Inf { get; set; }
        public string Inf2 { get; set; }
        public string Inf3 { get; set; }
        public string Inf4 { get; set; }
        public string Inf5 { get; set; }
        public string Inf6 { get; set; }
        public decimal ExQty { get; set; }
        public string NoteNm { get; set; }
        public int ChDt { get; set; }
        public short ChTm { get; set; }
        public string ChUsr { get; set; }
        public byte LckSt { get; set; }
        public int ChPrc { get; set; }
        public int ChSm { get; set; }
        public decimal CstPrAdd { get; set; }
        public byte GrSep { get; set; }
        /// <summary>
        /// EUStatNo is the only long in this class, so it accepts values beyond int range that the
        /// int fields around it can't hold.
        /// </summary>
        public long EUStatNo { get; set; }
        public int ProdTp2 { get; set; }
        public decimal FrNo { get; set; }
        public decimal ToNo { get; set; }
        public decimal Factor3 { get; set; }
        public byte InvoPlLn { get; set; }
        public int Rsp { get; set; }
        public int Buyer { get; set; }
        public int ProdPrG2 { get; set; }
        public int ProdPrG3 { get; set; }
        public decimal LgtU { get; set; }
        public decimal WdtU { get; set; }
        public decimal HgtU { get; set; }
        public decimal AreaU { get; set; }
        public byte Measure { get; set; }
        public decimal StUnRt { get; set; }
        public int Gr7 { get; set; }
        public int Gr8 { get; set; }
        public int Gr9 { get; set; }
        public int Gr10 { get; set; }
        public int Gr11 { get; set; }
        public int Gr12 { get; set; }
        public string Inf7 { get; set; }
        public string Inf8 { get; set; }
        public int ProdTp3 { get; set; }
        public int ProdTp4 { get; set; }
        public string TrInf1 { get; set; }
        public string TrInf2 { get; set; }
        public int Rsp2 { get; set; }
        public byte PrUn { get; set; }
        public decimal PrNo { get; set; }
        public decimal DensU { get; set; }
        public byte TrTp { get; set; }
        public decimal TrAm { get; set; }
        public int PrM1b { get; set; }
        public int PrM1c { get; set; }
        public int PrM2c { get; set; }
        public int PrM3b { get; set; }
        public int PrM3c { get; set; }
        public int PrM4b { get; set; }
        public int PrM4c { get; set; }
        public int PrM5b { get; set; }
        public int PrM5c { get; set; }
        public string PictNo { get; set; }
        public string TrInf3 { get; set; }
        public string TrInf4 { get; set; }
        public string OldPNo { get; set; }
        public decimal SPrAdd { get; set; }
        public string EANItmNo { get; set; }
        public int ProdPro { get; set; }
        public int PrCatNo { get; set; }
        public int PrCatNo2 { get; set; }
        public string NwProdNo { get; set; }
        public string WebPg2 { get; set; }
        public int PgElNo { get; set; }
        public string R7 { get; set; }
        public string R8 { get; set; }
        public string R9 { get; set; }
        public string R10 { get; set; }
        public string R11 { get; set; }
        public string R12 { get; set; }
        public int WfId { get; set; }
        public int PLDNo { get; set; }
        public int PLDFlow { get; set; }
        public decimal Free1 { get; set; }
        public decimal Free2 { get; set; }
        public decimal Free3 { get; set; }
        public decimal Free4 { get; set; }
        public int PrCatNo3 { get; set; }
        public int PrCatNo4 { get; set; }
        public int PrCatNo5 { get; set; }
        public int PrCatNo6 { get; set; }
        public int AgrProc { get; set; }
        public int NxtSerNo { get; set; }
        public int WageRtNo { get; set; }
        public int PrK { get; set; }
        public int ProdProcNo { get; set; }
        public int ChTmms { get; set; }
        public int CreDt { get; set; }
        public short CreTm { get; set; }
        public string CreUsr { get; set; }
        public int SrcCtry { get; set; }
        public int InDocNo { get; set; }
    }

    /// <summary>
    /// Shares its name with the R4 DbSet on VBSEntities. Inside that class, C# resolves R4 as the
    /// type in type positions and as the property in expressions.
    /// </summary>
    public class R4
    {
        public int RNo { get; set; }
        public string Nm { get; set; }
        public string Ad1 { get; set; }
        public string Ad2 { get; set; }
        public string Ad3 { get; set; }
        public string Ad4 { get; set; }
        public string PNo { get; set; }
        public string PArea { get; set; }
        public string Prin { get; set; }
        public int Rsp { get; set; }
        public int CustNo { get; set; }
        public int SupNo { get; set; }
        public int St { get; set; }
        public int Susp { get; set; }
        public int Gr { get; set; }
        public int Gr2 { get; set; }
        public int Gr3 { get; set; }
        public int Gr4 { get; set; }
        public int Gr5 { get; set; }
        public int Gr6 { get; set; }
        public string Inf { get; set; }
        public string Inf2 { get; set; }
        public string Inf3 { get; set; }
        public string Inf4 { get; set; }
        public string Inf5 { get; set; }
        public string Inf6 { get; set; }
        public int R1 { get; set; }
        public int R2 { get; set; }
        public int R3 { get; set; }
        /// <summary>
        /// MainR4 sits between R3 and R5 in the int block; because mapping goes by name, this
        /// placement has no effect on EF.
        /// </summary>
        public int MainR4 { get; set; }
        public int R5 { get; set; }
        public int R6 { get; set; }
        public byte AccRes { get; set; }
        public int EStDt { get; set; }
        public int EEndDt { get; set; }
        public int RStDt { get; set; }
        public int REndDt { get; set; }
        public string NoteNm { get; set; }
        public int ChDt { get; set; }
        public short ChTm { get; set; }
        public string ChUsr { get; set; }
        public byte LckSt { get; set; }
        public int ChPrc { get; set; }
        public int ChSm { get; set; }
        public int Gr7 { get; set; }
        public int Gr8 { get; set; }
        public int Gr9 { get; set; }
        public int Gr10 { get; set; }
        public int Gr11 { get; set; }
        public int Gr12 { get; set; }
        public string Inf7 { get; set; }
        public string Inf8 { get; set; }
        public string IntAd { get; set; }
        public string MailAd { get; set; }
        public string PictFNm { get; set; }
        public decimal Am1 { get; set; }
        public decimal Am2 { get; set; }
        public decimal Am3 { get; set; }
        public decimal Am4 { get; set; }
        public int ActNo1 { get; set; }
        public int ActNo2 { get; set; }
        public int ActNo3 { get; set; }
        public int ActNo4 { get; set; }
        public int Dt1 { get; set; }
        public int Dt2 { get; set; }
        public int Dt3 { get; set; }
        public int Dt4 { get; set; }
        public string R7 { get; set; }
        public string R8 { get; set; }
        public string R9 { get; set; }
        public string R10 { get; set; }
        public string R11 { get; set; }
        public string R12 { get; set; }
        public int Ctry { get; set; }
        public int LiaActNo { get; set; }
        public int NewRNo { get; set; }
        public int OldRNo { get; set; }
        public int Cur { get; set; }
        public int Cur2 { get; set; }
        public int BalProc { get; set; }
        public int AcSet { get; set; }
        public int CreDt { get; set; }
        public short CreTm { get; set; }
        public string CreUsr { get; set; }
    }

    /// <summary>
    /// When constructed, the DbContext base assigns a set to every public DbSet property with a
    /// setter, so these properties are non-null on a new context.
    /// </summary>
    public class VBSEntities : DbContext
    {
        /// <summary>
        /// The "name=" form requires a connectionStrings entry called VBSEntities in the
        /// application config; without it, construction throws instead of creating a database by
        /// convention.
        /// </summary>
        public VBSEntities()
            : base("name=VBSEntities")
        {
        }

        /// <summary>
        /// EF calls this only when it builds a model from code, which happens when the connection
        /// string carries no model metadata. Throwing UnintentionalCodeFirstException stops EF from
        /// inventing a schema from the classes above.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }

        /// <summary>
        /// Every type used here must be an entity in the model; a DbSet for a type the model lacks
        /// throws InvalidOperationException on first use.
        /// </summary>
        public DbSet<Actor> Actors { get; set; }
        public DbSet<Prod> Prods { get; set; }
        public DbSet<PrDcMat> PrDcMat { get; set; }
        public DbSet<DelAlt> DelAlt { get; set; }
        public DbSet<OrdLn> OrdLn { get; set; }
        public DbSet<AcInt> AcInt { get; set; }
        public DbSet<CustTr> CustTr { get; set; }
        public DbSet<Ord> Ord { get; set; }
        public DbSet<OpCustTr> OpCustTr { get; set; }
        public DbSet<R4> R4 { get; set; }
    }
}
