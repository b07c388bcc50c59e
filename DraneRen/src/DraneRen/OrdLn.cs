/*
 * Carries a flat set of values for one OrdLn object as public get/set auto-properties. There is no
 * constructor, method or validation, so every property starts at its type's default and keeps the
 * last value assigned. It has both an OrdNo and a LnNo, but nothing here links an OrdLn to an Ord
 * object or checks that an OrdNo and LnNo pair is unique. Any grouping, ordering or copying of
 * values between the two classes must be done by the code that uses them.
 */
namespace DraneRen
{
    /// <summary>
    /// Mutable and unsealed, with every setter public; a new OrdLn() has all numeric properties at
    /// zero and all string properties null, including ProdNo, Descr and SerNo.
    /// </summary>
    public class OrdLn
    {
        /// <summary>
        /// Same name and type as Ord.OrdNo, which lets the two be compared directly, but no
        /// constraint here forces an OrdLn's OrdNo to match an existing Ord.
        /// </summary>
        public int OrdNo { get; set; }
        public int LnNo { get; set; }
        public int TrDt { get; set; }
        public int EmpNo { get; set; }
        public int EmpPrGr { get; set; }
        public int WageRtNo { get; set; }
        public int CustNo { get; set; }
        public int InvoCust { get; set; }
        public int CustPrGr { get; set; }
        public int SupNo { get; set; }
        public int RmtSup { get; set; }
        /// <summary>
        /// ProdNo is string here but int on Ord, so moving a value between the two needs parsing or
        /// formatting, and a value such as "A1" cannot become an int.
        /// </summary>
        public string ProdNo { get; set; }
        public int ProdPrGr { get; set; }
        public int SpecFunc { get; set; }
        public byte StrSt { get; set; }
        public int ExcPrint { get; set; }
        public string Descr { get; set; }
        public int ProcMt { get; set; }
        public int FrStc { get; set; }
        public int ToStc { get; set; }
        public int Un { get; set; }
        public decimal StUnRt { get; set; }
        public int EdFmt { get; set; }
        /// <summary>
        /// Both are decimal, and no check keeps FrNo at or below ToNo; for example FrNo 10 and ToNo
        /// 5 are stored as given.
        /// </summary>
        public decimal FrNo { get; set; }
        public decimal ToNo { get; set; }
        public decimal NoReg { get; set; }
        public decimal NoInvoAb { get; set; }
        public decimal NoRet { get; set; }
        public decimal NoComp { get; set; }
        public decimal NoScr { get; set; }
        public decimal CompPr { get; set; }
        public decimal DCompPr { get; set; }
        public decimal CstPr { get; set; }
        public int Cur { get; set; }
        public decimal ExRt { get; set; }
        public decimal StPr { get; set; }
        public decimal DStPr { get; set; }
        /// <summary>
        /// Am is not derived from Price or the Dc fields: with Price 10 and Dc1P 10 set on a new
        /// object, Am stays 0 until a caller assigns it.
        /// </summary>
        public decimal Price { get; set; }
        public decimal DPrice { get; set; }
        /// <summary>
        /// Dc1 and Dc2 sit here, while Dc3 through Dc6 come much further down; each is a separate
        /// triple of decimal properties, not an array.
        /// </summary>
        public decimal Dc1P { get; set; }
        public decimal Dc1Am { get; set; }
        public decimal Dc1DAm { get; set; }
        public decimal Dc2P { get; set; }
        public decimal Dc2Am { get; set; }
        public decimal Dc2DAm { get; set; }
        public decimal Am { get; set; }
        public decimal DAm { get; set; }
        public int ProdGr { get; set; }
        public int AcSet { get; set; }
        public int VatNo { get; set; }
        public decimal DstDc { get; set; }
        public decimal DDstDc { get; set; }
        public decimal DstAd { get; set; }
        public decimal DDstAd { get; set; }
        /// <summary>
        /// byte, so only 0 through 255 can be stored; a larger value needs a cast, which wraps in
        /// an unchecked context.
        /// </summary>
        public byte SpcTxCd { get; set; }
        public decimal SpcTxAm { get; set; }
        public decimal DSpcTxAm { get; set; }
        public decimal VatAm { get; set; }
        public decimal DVatAm { get; set; }
        public string InvoRef { get; set; }
        public int RefNo { get; set; }
        public int DelDt { get; set; }
        public int CfDelDt { get; set; }
        public int SelBuy { get; set; }
        public int Rsp { get; set; }
        /// <summary>
        /// R1 through R6 are int, while R7 through R12 further down are string, matching the same
        /// split on Ord.
        /// </summary>
        public int R1 { get; set; }
        public int R2 { get; set; }
        public int R3 { get; set; }
        public int R4 { get; set; }
        public int R5 { get; set; }
        public int R6 { get; set; }
        public int ResNo { get; set; }
        public string WageSrt { get; set; }
        public int AdWage1 { get; set; }
        public int AdWage2 { get; set; }
        public int ProdTp { get; set; }
        public int TransGr { get; set; }
        public decimal IncCst { get; set; }
        public int ShpNo { get; set; }
        public int PurcNo { get; set; }
        public string SerNo { get; set; }
        public string Loc { get; set; }
        public int DurDt { get; set; }
        public decimal ExQty { get; set; }
        /// <summary>
        /// Each of these decimal fields is set on its own; nothing keeps NoInq, NoPurc, NoOf, NoCf,
        /// NoPic, NoPac, NoCon and NoInvo in step with each other or with NoReg and NoInvoAb.
        /// </summary>
        public decimal NoInq { get; set; }
        public decimal NoPurc { get; set; }
        public decimal NoOf { get; set; }
        public decimal NoCf { get; set; }
        public decimal NoPic { get; set; }
        public decimal NoFin { get; set; }
        public decimal FinInc { get; set; }
        public decimal NoPac { get; set; }
        public decimal NoCon { get; set; }
        public decimal NoInvo { get; set; }
        public int EditPref { get; set; }
        public string FFm { get; set; }
        public int FSz { get; set; }
        public int FSt { get; set; }
        public int LnFl { get; set; }
        public int Dupl { get; set; }
        public int Srt { get; set; }
        public int ChDt { get; set; }
        /// <summary>
        /// short, range -32768 to 32767; ChTmms further down is int, so assigning it here needs an
        /// explicit cast and can overflow.
        /// </summary>
        public short ChTm { get; set; }
        public string ChUsr { get; set; }
        public byte LckSt { get; set; }
        public int ChPrc { get; set; }
        public int ChSm { get; set; }
        public int DelAltNo { get; set; }
        public int ToShpNo { get; set; }
        public int CstCur { get; set; }
        public decimal CstExRt { get; set; }
        public decimal CCstPr { get; set; }
        public decimal CIncCst { get; set; }
        public decimal InvoSF { get; set; }
        public decimal DInvoSF { get; set; }
        public decimal IncSF { get; set; }
        public decimal InvoIF { get; set; }
        public decimal DInvoIF { get; set; }
        public decimal IncIF { get; set; }
        public decimal CIncSF { get; set; }
        public decimal CIncIF { get; set; }
        public string NoteNm { get; set; }
        public int Dupl2 { get; set; }
        public int DelActNo { get; set; }
        public decimal CstPrAdd { get; set; }
        public int DelMt { get; set; }
        public string SCd { get; set; }
        public decimal NoRsv { get; set; }
        public byte GrSep { get; set; }
        public byte TrTp { get; set; }
        public int ERetDt { get; set; }
        /// <summary>
        /// The only long property in either class, reaching about 9.22 quintillion; assigning it to
        /// an int needs an explicit cast, and values above 2147483647 do not fit.
        /// </summary>
        public long EUStatNo { get; set; }
        public int ProdTp2 { get; set; }
        public int TransGr2 { get; set; }
        public decimal Factor3 { get; set; }
        public int ArDt { get; set; }
        public decimal Stat1 { get; set; }
        public decimal Stat2 { get; set; }
        public byte InvoPlLn { get; set; }
        public int LstSetDt { get; set; }
        public decimal Shr { get; set; }
        /// <summary>
        /// TanspTm, DelTm, MntTm, DemTm, AdmTm, FinTm and ProdTm are all short, so each is limited
        /// to -32768 through 32767, which is a narrower range than the int fields next to them.
        /// </summary>
        public short TanspTm { get; set; }
        public short DelTm { get; set; }
        public int ProdPrG2 { get; set; }
        public int ProdPrG3 { get; set; }
        public int CustPrG2 { get; set; }
        public decimal FreeNo { get; set; }
        public decimal RlzFree { get; set; }
        /// <summary>
        /// The U and L groups of NWgt, Tare, Lgt, Area and Vol are separate decimal fields; setting
        /// NoUn or a U value does not recompute the matching L value.
        /// </summary>
        public decimal NWgtU { get; set; }
        public decimal TareU { get; set; }
        public decimal LgtU { get; set; }
        public decimal WdtU { get; set; }
        public decimal HgtU { get; set; }
        public decimal AreaU { get; set; }
        public decimal VolU { get; set; }
        public decimal NoUn { get; set; }
        public decimal NWgtL { get; set; }
        public decimal TareL { get; set; }
        public decimal LgtL { get; set; }
        public decimal AreaL { get; set; }
        public decimal VolL { get; set; }
        /// <summary>
        /// byte, like PrUn, GrSep, TrTp, OrdTp, InvoPlLn and PropPrc, all limited to 0 through 255.
        /// </summary>
        public byte Measure { get; set; }
        public decimal DFrAm1 { get; set; }
        public decimal DFrAm2 { get; set; }
        public decimal DFrAm3 { get; set; }
        public decimal DFrAm4 { get; set; }
        public byte PrUn { get; set; }
        public string FinBy { get; set; }
        public int TransGr3 { get; set; }
        public int TransGr4 { get; set; }
        public int ProdTp3 { get; set; }
        public int ProdTp4 { get; set; }
        public string TrInf1 { get; set; }
        public string TrInf2 { get; set; }
        public int EDISt { get; set; }
        public byte OrdTp { get; set; }
        public int Tenancy { get; set; }
        public decimal PrNo { get; set; }
        public int OrdLnSt { get; set; }
        public short InvoMth { get; set; }
        public decimal DensU { get; set; }
        public short MntTm { get; set; }
        public short DemTm { get; set; }
        public decimal PriceF { get; set; }
        public int FCfDelDt { get; set; }
        public int RlDelDt { get; set; }
        public int DelGr { get; set; }
        public short AdmTm { get; set; }
        public decimal Alloc { get; set; }
        public int PrTp { get; set; }
        public decimal Cus { get; set; }
        public int FrCusPro { get; set; }
        public int FinDt { get; set; }
        public int YrWk { get; set; }
        public short FinTm { get; set; }
        public decimal Dc3P { get; set; }
        public decimal Dc3Am { get; set; }
        public decimal Dc3DAm { get; set; }
        public decimal Dc4P { get; set; }
        public decimal Dc4Am { get; set; }
        public decimal Dc4DAm { get; set; }
        public decimal Dc5P { get; set; }
        public decimal Dc5Am { get; set; }
        public decimal Dc5DAm { get; set; }
        public decimal Dc6P { get; set; }
        public decimal Dc6Am { get; set; }
        public decimal Dc6DAm { get; set; }
        public decimal NoProd { get; set; }
        public string TrInf3 { get; set; }
        public string TrInf4 { get; set; }
        public int YrPr { get; set; }
        public int TrfOrdNo { get; set; }
        /// <summary>
        /// D1Hr through D7Hr are seven separate int properties with no shared total; any sum across
        /// them must be computed by the caller.
        /// </summary>
        public int D1Hr { get; set; }
        public int D2Hr { get; set; }
        public int D3Hr { get; set; }
        public int D4Hr { get; set; }
        public int D5Hr { get; set; }
        public int D6Hr { get; set; }
        public int D7Hr { get; set; }
        public decimal OvCNOSm { get; set; }
        public decimal PicN { get; set; }
        public decimal FinN { get; set; }
        public decimal RetN { get; set; }
        public decimal CompN { get; set; }
        public decimal ScrN { get; set; }
        public decimal RlzN { get; set; }
        public decimal RsvN { get; set; }
        /// <summary>
        /// Free1 through Free4 are decimal, with the same names and types as those on Ord, so they
        /// can be copied between the two classes without conversion.
        /// </summary>
        public decimal Free1 { get; set; }
        public decimal Free2 { get; set; }
        public decimal Free3 { get; set; }
        public decimal Free4 { get; set; }
        public string PictFNm { get; set; }
        public int JNo { get; set; }
        public int EntNo { get; set; }
        public int CustPrG3 { get; set; }
        public string WebPg { get; set; }
        public int TspAgrNo { get; set; }
        public decimal SugPr { get; set; }
        public decimal PicMax { get; set; }
        public string R7 { get; set; }
        public string R8 { get; set; }
        public string R9 { get; set; }
        public string R10 { get; set; }
        public string R11 { get; set; }
        public string R12 { get; set; }
        public byte PropPrc { get; set; }
        public int PropNo { get; set; }
        public int AcYrPr { get; set; }
        public int WfId { get; set; }
        public int PLDNo { get; set; }
        public int PLDFlow { get; set; }
        public int DesProDt { get; set; }
        public short ProdTm { get; set; }
        public int StHLnNo { get; set; }
        public decimal PicNotR { get; set; }
        public int SrcTp { get; set; }
        public string InvoNo { get; set; }
        public int LnPurcNo { get; set; }
        public int ChTmms { get; set; }
        public decimal NoOrg { get; set; }
        public int PrK { get; set; }
        public int StrtPer { get; set; }
        public int PStYrPr { get; set; }
        public int PEnYrPr { get; set; }
        public decimal DCstAd { get; set; }
        public decimal CfN { get; set; }
        public decimal NoRsvInc { get; set; }
        public int ExID { get; set; }
        /// <summary>
        /// VatRt and VatAm are stored separately: with Am 100 and VatRt 25, VatAm still holds
        /// whatever was last assigned, because no property here multiplies one by another.
        /// </summary>
        public decimal VatRt { get; set; }
        public int ProdProcNo { get; set; }
        public string ToLoc { get; set; }
        public decimal NoPerStr { get; set; }
        public int CreDt { get; set; }
        public short CreTm { get; set; }
        public string CreUsr { get; set; }
        public int Ctry { get; set; }
        /// <summary>
        /// The II fields are stored separately from NoInvoAb, Price, Dc1P, Am and VatAm; writing
        /// one group leaves the other unchanged.
        /// </summary>
        public decimal IINoInvoAb { get; set; }
        public decimal IIPrice { get; set; }
        public decimal IIDcP { get; set; }
        public decimal IIDcAm { get; set; }
        public decimal IIAm { get; set; }
        public decimal IIVatAm { get; set; }
        public int InAcDocNo { get; set; }
        /// <summary>
        /// The last declared property; because there is no constructor or other member that lists
        /// the properties, a new one can be appended without updating anything else in the class.
        /// </summary>
        public string VExID { get; set; }
    }
}
