/*
 * Carries a flat set of values for one Ord object as public get/set auto-properties. There is no
 * constructor, method, validation or computed member, so each property starts at its type's
 * default and keeps whatever value was last assigned. Those defaults are 0 for the int, short,
 * byte and decimal properties and null for the string ones. Nothing in the class ties one property
 * to another, so any consistency between related fields must be kept by the code that fills them.
 */
namespace DraneRen
{
    /// <summary>
    /// The class is mutable and unsealed, and every setter is public, so any holder of a reference
    /// can change any field at any time. A new Ord() with no initializer has every numeric property
    /// at zero and every string property null.
    /// </summary>
    public class Ord
    {
        public int OrdNo { get; set; }
        /// <summary>
        /// Declared as byte, so it only holds 0 through 255; assigning a larger int needs an
        /// explicit cast, which in an unchecked context wraps, for example (byte)256 becomes 0 and
        /// (byte)300 becomes 44.
        /// </summary>
        public byte TrTp { get; set; }
        public byte OrdTp { get; set; }
        /// <summary>
        /// Stored as a plain int rather than a DateTime, so no format or range is enforced here; 0,
        /// negative values and any other int are accepted as they are.
        /// </summary>
        public int OrdDt { get; set; }
        public int CustNo { get; set; }
        /// <summary>
        /// Strings default to null, not empty, so code reading Nm or Ad1 through Ad4 must handle
        /// null; no length limit or trimming is applied on set.
        /// </summary>
        public string Nm { get; set; }
        public string Ad1 { get; set; }
        public string Ad2 { get; set; }
        public string Ad3 { get; set; }
        public string Ad4 { get; set; }
        public string PNo { get; set; }
        public string PArea { get; set; }
        public int Ctry { get; set; }
        public int Lang { get; set; }
        public int SupNo { get; set; }
        public int SelBuy { get; set; }
        public int Rsp { get; set; }
        public int TransGr { get; set; }
        /// <summary>
        /// Gr and Gr2 through Gr6 are separate properties, not an array, and the series continues
        /// further down as Gr7 through Gr12; code that walks them must name each one, since there
        /// is no index-based access.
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
        /// <summary>
        /// R1 through R6 are int, while R7 through R12 further down are string, so code that
        /// handles the whole R series in one way must branch on type or convert.
        /// </summary>
        public int R1 { get; set; }
        public int R2 { get; set; }
        public int R3 { get; set; }
        public int R4 { get; set; }
        public int R5 { get; set; }
        public int R6 { get; set; }
        public int OrdBasNo { get; set; }
        public int OrdPrGr { get; set; }
        public int CustPrGr { get; set; }
        /// <summary>
        /// These use decimal, which stores base-10 fractions exactly, so 0.1 plus 0.2 compares
        /// equal to 0.3 with no binary rounding; no scale or rounding rule is applied when a value
        /// is set.
        /// </summary>
        public decimal TotDcP { get; set; }
        public decimal TotDcAm { get; set; }
        public decimal TotDcDAm { get; set; }
        public int ObVatNo { get; set; }
        public byte ExVat { get; set; }
        public byte ExSpc { get; set; }
        /// <summary>
        /// None of these values is computed from the others: with NOrdSum set to 100 and VatAm set
        /// to 25, OrdSum stays at whatever was last stored, 0 on a new object, until a caller
        /// assigns 125 or any other value.
        /// </summary>
        public decimal NOrdSum { get; set; }
        public decimal VatAm { get; set; }
        public decimal DNOrdSum { get; set; }
        public decimal DVatAm { get; set; }
        public decimal OrdSum { get; set; }
        public decimal OrdSumT { get; set; }
        public decimal DOrdSum { get; set; }
        public decimal DOrdSumT { get; set; }
        public decimal IncCst { get; set; }
        public decimal CtrAm { get; set; }
        public int AcSet { get; set; }
        public int DelActNo { get; set; }
        public string DelNm { get; set; }
        public string DelAd1 { get; set; }
        public string DelAd2 { get; set; }
        public string DelAd3 { get; set; }
        public string DelAd4 { get; set; }
        public string DelPNo { get; set; }
        public string DelPArea { get; set; }
        public int DelCtry { get; set; }
        public int DelLang { get; set; }
        public int FrStc { get; set; }
        public int ToStc { get; set; }
        public int DelTrm { get; set; }
        public int DelMt { get; set; }
        public string ConsNo { get; set; }
        public decimal FrAm { get; set; }
        public decimal PstAm { get; set; }
        public int DelDt { get; set; }
        public int CfDelDt { get; set; }
        public string Label { get; set; }
        public string OurRef { get; set; }
        public string YrRef { get; set; }
        public string ReqNo { get; set; }
        public int InvoCust { get; set; }
        public int RmtSup { get; set; }
        /// <summary>
        /// Cur and ExRt are independent fields; changing either one converts or updates no decimal
        /// property on the object.
        /// </summary>
        public int Cur { get; set; }
        public decimal ExRt { get; set; }
        public int PmtTrm { get; set; }
        public int DueDt { get; set; }
        public int PmtMt { get; set; }
        public byte InvoPl { get; set; }
        public string FactNo { get; set; }
        public string InvoRef { get; set; }
        public int ExOrdPrc { get; set; }
        public int OrdPrSt { get; set; }
        public string InvoNo { get; set; }
        public decimal InvoAm { get; set; }
        public int LstSetDt { get; set; }
        public int LstInvDt { get; set; }
        public decimal ExPr { get; set; }
        public int EdSt { get; set; }
        public string NoteNm { get; set; }
        public int Dupl { get; set; }
        public int ChDt { get; set; }
        /// <summary>
        /// ChTm is short, range -32768 to 32767, unlike the int fields around it; CreTm further
        /// down is short too, while ChTmms is int, so copying ChTmms into either short field needs
        /// an explicit cast and can overflow.
        /// </summary>
        public short ChTm { get; set; }
        public string ChUsr { get; set; }
        public byte LckSt { get; set; }
        public int ChPrc { get; set; }
        public int ChSm { get; set; }
        public int DelPri { get; set; }
        public int EmpNo { get; set; }
        public int EmpPrGr { get; set; }
        public int WageRtNo { get; set; }
        public decimal Trunc { get; set; }
        public decimal DTrunc { get; set; }
        public decimal FrAm2 { get; set; }
        public decimal FrAm3 { get; set; }
        public decimal FrAm4 { get; set; }
        public int Package { get; set; }
        public decimal SpcTxAm { get; set; }
        public decimal DSpcTxAm { get; set; }
        public decimal InvoSF { get; set; }
        public decimal IncSF { get; set; }
        public decimal InvoIF { get; set; }
        public decimal DInvoIF { get; set; }
        public decimal IncIF { get; set; }
        public int CstCur { get; set; }
        public decimal CstExRt { get; set; }
        public decimal CIncCst { get; set; }
        public decimal CIncSF { get; set; }
        public decimal CIncIF { get; set; }
        public decimal SaleCstP { get; set; }
        public int MainOrd { get; set; }
        public int ERetDt { get; set; }
        public int TransGr2 { get; set; }
        public int VoSr { get; set; }
        /// <summary>
        /// These int fields have no increment logic, and nothing keeps them in step with InqNo,
        /// PurcNo, OfNo, CfNo, PicNo, PacNo or ConNo further down; each changes only when assigned.
        /// </summary>
        public int InqCnt { get; set; }
        public int PurcCnt { get; set; }
        public int OfCnt { get; set; }
        public int CfCnt { get; set; }
        public int PicCnt { get; set; }
        public int PacCnt { get; set; }
        public int ConCnt { get; set; }
        public int InvoCnt { get; set; }
        public decimal DtyFrAm { get; set; }
        public decimal DDtyFrAm { get; set; }
        public int ArDt { get; set; }
        public string DifProd { get; set; }
        public decimal DCtrAm { get; set; }
        public int CustPrG2 { get; set; }
        public int CreDt { get; set; }
        public string CreUsr { get; set; }
        public int PrSup { get; set; }
        public decimal SPrAdd { get; set; }
        public int OrdPref { get; set; }
        public short CreTm { get; set; }
        public decimal NWgt { get; set; }
        public decimal Tare { get; set; }
        public decimal Lgt { get; set; }
        public decimal Area { get; set; }
        public decimal Vol { get; set; }
        public string CSOrdNo { get; set; }
        public string FinBy { get; set; }
        public decimal NoUn { get; set; }
        public int Gr7 { get; set; }
        public int Gr8 { get; set; }
        public int Gr9 { get; set; }
        public int Gr10 { get; set; }
        public int Gr11 { get; set; }
        public int Gr12 { get; set; }
        public int TransGr3 { get; set; }
        public int TransGr4 { get; set; }
        public int ConNo { get; set; }
        public int PacNo { get; set; }
        public int PicNo { get; set; }
        public int CfNo { get; set; }
        public int OfNo { get; set; }
        public int PurcNo { get; set; }
        public int InqNo { get; set; }
        public int EDISt { get; set; }
        public decimal OrdBal { get; set; }
        public decimal DOrdBal { get; set; }
        public int LiaActNo { get; set; }
        public int FCfDelDt { get; set; }
        public int RlDelDt { get; set; }
        public int OrdPrSt2 { get; set; }
        public int TestRes { get; set; }
        public int DocSMt { get; set; }
        public byte IgnTest { get; set; }
        public int FrCusPro { get; set; }
        public int FinDt { get; set; }
        /// <summary>
        /// ProdNo is int here but string on OrdLn, so a value cannot be moved between the two
        /// without conversion, and a string such as "A1" has no int form.
        /// </summary>
        public int ProdNo { get; set; }
        public int ProdCnt { get; set; }
        public decimal GWgtTot { get; set; }
        public decimal GWgtCoSF { get; set; }
        public decimal OvCNOSm { get; set; }
        /// <summary>
        /// Free1 through Free4 are decimal; the properties of the same names on OrdLn are also
        /// decimal, so they can be copied across directly.
        /// </summary>
        public decimal Free1 { get; set; }
        public decimal Free2 { get; set; }
        public decimal Free3 { get; set; }
        public decimal Free4 { get; set; }
        public int DepDt { get; set; }
        public int CustPrG3 { get; set; }
        public string WebPg { get; set; }
        public int TspAgrNo { get; set; }
        public decimal FinWgt { get; set; }
        /// <summary>
        /// byte, like TrTp, OrdTp, ExVat, ExSpc, InvoPl, LckSt, IgnTest, PropPrc and InvRPro; every
        /// one of them is limited to 0 through 255.
        /// </summary>
        public byte TonRt { get; set; }
        public string R7 { get; set; }
        public string R8 { get; set; }
        public string R9 { get; set; }
        public string R10 { get; set; }
        public string R11 { get; set; }
        public string R12 { get; set; }
        public byte PropPrc { get; set; }
        public int PropNo { get; set; }
        public int DocSMt2 { get; set; }
        public int LiaAct2 { get; set; }
        /// <summary>
        /// string, defaulting to null like the other string properties; no format or uniqueness
        /// check is made on set.
        /// </summary>
        public string CID { get; set; }
        public int DesProDt { get; set; }
        public int FCNo { get; set; }
        public int ShpActNo { get; set; }
        public byte InvRPro { get; set; }
        public int ChTmms { get; set; }
        public string DelVisPN { get; set; }
        public string DelVisPA { get; set; }
        public int PrK { get; set; }
        public int StrtPer { get; set; }
        public int PStYrPr { get; set; }
        public int PEnYrPr { get; set; }
        public decimal DCstDf { get; set; }
        public decimal DCstDfSF { get; set; }
        public decimal DCstAd { get; set; }
        public decimal DCstAdSF { get; set; }
        public string CardNm { get; set; }
        public string CardAc { get; set; }
        public decimal InvoTxSF { get; set; }
        public decimal IINOrdSum { get; set; }
        public decimal IIVatAm { get; set; }
        public int WfId { get; set; }
        public int OrdPrSt3 { get; set; }
        public int InDocNo { get; set; }
        public decimal IIGOrdSm { get; set; }
        public int InAcDocNo { get; set; }
        public decimal TDcExTAm { get; set; }
        /// <summary>
        /// The last declared property; because there is no constructor or other member that lists
        /// the properties, a new one can be appended without updating anything else in the class.
        /// </summary>
        public decimal TDcExTDAm { get; set; }
    }
}
