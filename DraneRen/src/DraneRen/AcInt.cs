/*
 * Declares five plain data classes made only of public auto-properties. None of them has a
 * constructor, a method, a base class or validation, so every number starts at 0 and every string
 * at null until set, and any value in the type's range is stored as given. Each class carries the
 * same six change fields (ChDt, ChTm, ChUsr, LckSt, ChPrc, ChSm) and the same three creation
 * fields (CreDt, CreTm, CreUsr), with matching types. CustTr and OpCustTr declare identical member
 * lists. No property refers to another class; links are carried only as plain numbers or strings.
 */
namespace DraneRen
{
    /// <summary>
    /// Nothing here checks that FromNo is not greater than ToNo, so a reversed pair is kept exactly
    /// as assigned.
    /// </summary>
    public class AcInt
    {
        public int PK { get; set; }
        public int FromNo { get; set; }
        public int ToNo { get; set; }
        /// <summary>
        /// A byte holds 0 to 255. Assigning an int needs an explicit cast, and an unchecked cast
        /// wraps: (byte)300 becomes 44.
        /// </summary>
        public byte AcCl { get; set; }
        public int GenAcNo { get; set; }
        /// <summary>
        /// Date and time are kept as separate plain numbers with no DateTime conversion. ChTm is a
        /// short, so its range is -32768 to 32767, and an unchecked cast of 40000 gives -25536.
        /// </summary>
        public int ChDt { get; set; }
        public short ChTm { get; set; }
        /// <summary>
        /// This is null until set, because a string property has no default text.
        /// </summary>
        public string ChUsr { get; set; }
        public byte LckSt { get; set; }
        public int ChPrc { get; set; }
        public int ChSm { get; set; }
        /// <summary>
        /// OlAcNo, ClReAcNo, ClBaAcNo and Cl3AcNo are also declared on Actor with the same names
        /// and int type. Nothing links the two sets, so a change to one is not seen in the other.
        /// </summary>
        public int OlAcNo { get; set; }
        public int ClReAcNo { get; set; }
        public int ClBaAcNo { get; set; }
        /// <summary>
        /// Unlike the Actor text fields, Descr has no matching limit in ActorFieldLengthHelper, so
        /// no length cap for it appears in this code.
        /// </summary>
        public string Descr { get; set; }
        public int Cl3AcNo { get; set; }
        public int AcIntProc { get; set; }
        /// <summary>
        /// These mirror the change fields' types (int date, short time, string user), so code that
        /// copies one stamp can reuse the same conversions for the other.
        /// </summary>
        public int CreDt { get; set; }
        public short CreTm { get; set; }
        public string CreUsr { get; set; }
    }

    /// <summary>
    /// This is the widest class here. Several of its strings have limits declared in
    /// ActorFieldLengthHelper, but the setters do not apply them, so any length is stored as given.
    /// </summary>
    public class Actor
    {
        public int ActNo { get; set; }
        /// <summary>
        /// ActorFieldLengthHelper.Nm sets 80 for this field. TrimToSize with that limit keeps the
        /// first 80 characters of a 95-character value and leaves shorter values unchanged.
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
        public string Shrt { get; set; }
        /// <summary>
        /// ActorFieldLengthHelper.MailAd sets a limit of 60 for this name. AuMailAd, declared
        /// later, has no limit there.
        /// </summary>
        public string MailAd { get; set; }
        /// <summary>
        /// Phone, MobPh and Fax each have a limit of 20 in ActorFieldLengthHelper. PrivPh and Fax2
        /// have none.
        /// </summary>
        public string Phone { get; set; }
        public string PrivPh { get; set; }
        public string MobPh { get; set; }
        public string Pers { get; set; }
        public string Fax { get; set; }
        public int CustNo { get; set; }
        public int NwCustNo { get; set; }
        /// <summary>
        /// SupNo is also a plain int on DelAlt. Nothing here ties the two values together or checks
        /// that they match.
        /// </summary>
        public int SupNo { get; set; }
        public int NwSupNo { get; set; }
        public int EmpNo { get; set; }
        public int NwEmpNo { get; set; }
        /// <summary>
        /// ActorFieldLengthHelper.Title sets 80 for this field, and the setter does not enforce it.
        /// </summary>
        public string Title { get; set; }
        public int LiaAct { get; set; }
        public string Usr { get; set; }
        public string NwUsr { get; set; }
        public int Seller { get; set; }
        public int Buyer { get; set; }
        public int Rsp { get; set; }
        public int Att { get; set; }
        public int R1 { get; set; }
        public int R2 { get; set; }
        public int R3 { get; set; }
        public int R4 { get; set; }
        public int R5 { get; set; }
        public int R6 { get; set; }
        /// <summary>
        /// Money-like values use decimal, which keeps base-ten fractions exact: 0.1m + 0.2m equals
        /// 0.3m exactly, unlike the same sum in double.
        /// </summary>
        public decimal CrLmt { get; set; }
        public byte CrSusp { get; set; }
        public string CrEval { get; set; }
        public int CustAcNo { get; set; }
        public int SupAcNo { get; set; }
        public int AgAcNo { get; set; }
        public byte CustMaMt { get; set; }
        public byte SupMaMt { get; set; }
        public int CAcSet { get; set; }
        public int SAcSet { get; set; }
        public int CVatNo { get; set; }
        public int SVatNo { get; set; }
        public byte ExVat { get; set; }
        public byte ExSpc { get; set; }
        public int DelToAct { get; set; }
        public int DelFrAct { get; set; }
        public int CStc { get; set; }
        public int SStc { get; set; }
        public int DelPri { get; set; }
        public int CDelMt { get; set; }
        public int SDelMt { get; set; }
        public int CDelTrm { get; set; }
        public int SDelTrm { get; set; }
        public int Cur { get; set; }
        public int CustPrGr { get; set; }
        public int EmpPrGr { get; set; }
        public decimal CustTotD { get; set; }
        public decimal SupTotD { get; set; }
        public int InvoCust { get; set; }
        public string FactNo { get; set; }
        public int CPmtTrm { get; set; }
        public int SPmtTrm { get; set; }
        public int CPmtMt { get; set; }
        public int SPmtMt { get; set; }
        public string BGiro { get; set; }
        public string PGiro { get; set; }
        public int DebFrDt { get; set; }
        public int DebToDt { get; set; }
        /// <summary>
        /// MaxRems and LstRemNo are bytes, so they cannot go above 255. An unchecked increment from
        /// 255 wraps to 0.
        /// </summary>
        public byte MaxRems { get; set; }
        public int LstRemDt { get; set; }
        public byte LstRemNo { get; set; }
        public decimal IntRt { get; set; }
        public int RmtPri { get; set; }
        public int RmtSup { get; set; }
        public string SwftCd { get; set; }
        public string SwftAd1 { get; set; }
        public string SwftAd2 { get; set; }
        public string SwftAd3 { get; set; }
        public string SwftAd4 { get; set; }
        public string OurCNo { get; set; }
        public int InfCat { get; set; }
        public int Trade { get; set; }
        public int Distr { get; set; }
        /// <summary>
        /// ActorFieldLengthHelper.BsNo sets 24 for this string.
        /// </summary>
        public string BsNo { get; set; }
        public int NoOfEmp { get; set; }
        public decimal Turn { get; set; }
        /// <summary>
        /// Gr to Gr6 are continued by Gr7 to Gr12 further down. Code that handles all twelve must
        /// cover both blocks.
        /// </summary>
        public int Gr { get; set; }
        public int Gr2 { get; set; }
        public int Gr3 { get; set; }
        public int Gr4 { get; set; }
        public int Gr5 { get; set; }
        public int Gr6 { get; set; }
        /// <summary>
        /// Inf to Inf6 are continued by Inf7 and Inf8 further down. Code that handles all eight
        /// must cover both blocks.
        /// </summary>
        public string Inf { get; set; }
        public string Inf2 { get; set; }
        public string Inf3 { get; set; }
        public string Inf4 { get; set; }
        public string Inf5 { get; set; }
        public string Inf6 { get; set; }
        public int FrDt { get; set; }
        public int ToDt { get; set; }
        public int SrcNo { get; set; }
        public string NoteNm { get; set; }
        /// <summary>
        /// This is the change block shared by all five classes, with the same names and types. The
        /// matching CreTm is declared apart from CreDt and CreUsr, further down the class.
        /// </summary>
        public int ChDt { get; set; }
        public short ChTm { get; set; }
        public string ChUsr { get; set; }
        public byte LckSt { get; set; }
        public int ChPrc { get; set; }
        public int ChSm { get; set; }
        public int SAgAcNo { get; set; }
        public int CreDt { get; set; }
        public string CreUsr { get; set; }
        public string Branch { get; set; }
        public byte DirDeb { get; set; }
        public decimal MaxDebAm { get; set; }
        public int CustPrG2 { get; set; }
        public int PrSup { get; set; }
        public decimal SPrAdd { get; set; }
        public int CustPref { get; set; }
        public int SupPref { get; set; }
        public int Gr7 { get; set; }
        public int Gr8 { get; set; }
        public int Gr9 { get; set; }
        public int Gr10 { get; set; }
        public int Gr11 { get; set; }
        public int Gr12 { get; set; }
        public string Inf7 { get; set; }
        public string Inf8 { get; set; }
        public string YrRef { get; set; }
        public string Fax2 { get; set; }
        public string EUTaxNo { get; set; }
        /// <summary>
        /// AdmTm, DelTm and TanspTm, and ProdTm further down, are shorts here and on DelAlt, so
        /// values copied between the two classes need no cast.
        /// </summary>
        public short AdmTm { get; set; }
        public short DelTm { get; set; }
        public short TanspTm { get; set; }
        public int DocSMt { get; set; }
        public short DelIntv { get; set; }
        public int LstDelDt { get; set; }
        public int MainAct { get; set; }
        public short MaxDueP { get; set; }
        public short MaxDueDy { get; set; }
        public int AcDocSMt { get; set; }
        public int SOLink { get; set; }
        public string CryptK { get; set; }
        public int ActPro { get; set; }
        public int NwCNo { get; set; }
        public int NwSNo { get; set; }
        public string PictFNm { get; set; }
        public int TspDy { get; set; }
        public int LstSuit { get; set; }
        public string ExtID { get; set; }
        /// <summary>
        /// ChExt is a decimal, unlike the int and short change fields, so it cannot be copied into
        /// them without a conversion.
        /// </summary>
        public decimal ChExt { get; set; }
        public string IntAd1 { get; set; }
        public string IntAd2 { get; set; }
        public int OldCNo { get; set; }
        public int OldSNo { get; set; }
        public string EANLocCd { get; set; }
        public int OlAcNo { get; set; }
        public int ClReAcNo { get; set; }
        public int ClBaAcNo { get; set; }
        public int CustPrG3 { get; set; }
        public int TspAgrNo { get; set; }
        public byte TonRt { get; set; }
        public string R7 { get; set; }
        public string R8 { get; set; }
        public string R9 { get; set; }
        public string R10 { get; set; }
        public string R11 { get; set; }
        public string R12 { get; set; }
        public int GiroChSm { get; set; }
        public int BankCon { get; set; }
        public string ViPNo { get; set; }
        public string ViPArea { get; set; }
        public int RemPrDt { get; set; }
        public int IntGr { get; set; }
        public int CNtDy { get; set; }
        public string ePsw { get; set; }
        public int eProc { get; set; }
        public int SmsProv { get; set; }
        public short ProdTm { get; set; }
        public int TmZn { get; set; }
        public int FCNo { get; set; }
        public int Cl3AcNo { get; set; }
        public decimal NrmTDisc { get; set; }
        public int TSGrNo { get; set; }
        public int FlGr { get; set; }
        public decimal AttAmLmt { get; set; }
        public decimal AgrChBal { get; set; }
        public int ShpActNo { get; set; }
        public int BPartNo { get; set; }
        public string EftSep { get; set; }
        public int ExtExpGr { get; set; }
        public int EFT1 { get; set; }
        public int EFT2 { get; set; }
        public int EFT3 { get; set; }
        public int EFT4 { get; set; }
        public int FormId { get; set; }
        public decimal Fee { get; set; }
        public int Cur2 { get; set; }
        /// <summary>
        /// ChTmms is an int while ChTm is a short, so moving a value from ChTmms into ChTm needs an
        /// explicit cast and can lose range.
        /// </summary>
        public int ChTmms { get; set; }
        public int CustPre2 { get; set; }
        public int EftFrmTp { get; set; }
        public decimal CardAddP { get; set; }
        public string PerID { get; set; }
        public decimal IntFee { get; set; }
        public int AuInOpNo { get; set; }
        public string AuMailAd { get; set; }
        /// <summary>
        /// This is the creation time that pairs with CreDt and CreUsr declared earlier in the
        /// class.
        /// </summary>
        public short CreTm { get; set; }
        public int EmailTmplGr { get; set; }
        /// <summary>
        /// The string is stored as given, with no format or checksum check in this class.
        /// </summary>
        public string IBAN { get; set; }
        public int GiroTp { get; set; }
        public string AcCost { get; set; }
        public string DebMess { get; set; }
        public decimal IIDvTlP { get; set; }
        public decimal IIDvTlAm { get; set; }
        public string AiEpId { get; set; }
        public string AiEpSc { get; set; }
    }

    /// <summary>
    /// This has the same members, in the same order and with the same types, as OpCustTr. There is
    /// no shared base type or conversion, so adding a property to one does not add it to the other.
    /// </summary>
    public class CustTr
    {
        public int JNo { get; set; }
        public int EntNo { get; set; }
        public int CustNo { get; set; }
        public int VoNo { get; set; }
        public int VoDt { get; set; }
        public int ValDt { get; set; }
        public short AcYr { get; set; }
        public short AcPr { get; set; }
        public int VoTp { get; set; }
        public string Txt { get; set; }
        public int Cur { get; set; }
        /// <summary>
        /// ExRt, CurAm and Am are independent stored values. Nothing here computes one from the
        /// others, so setting CurAm or ExRt leaves Am unchanged.
        /// </summary>
        public decimal ExRt { get; set; }
        public decimal CurAm { get; set; }
        public decimal RCurAm { get; set; }
        public decimal Am { get; set; }
        public decimal RAm { get; set; }
        public int DueDt { get; set; }
        public int PayedDt { get; set; }
        public int OrdNo { get; set; }
        public string InvoNo { get; set; }
        public string Ref { get; set; }
        public string AgRef { get; set; }
        public decimal Trn { get; set; }
        public byte St { get; set; }
        public int Pri { get; set; }
        public byte ExcInt { get; set; }
        public decimal IntRt { get; set; }
        public decimal CurIntAm { get; set; }
        public decimal IntAm { get; set; }
        public int IntFrDt { get; set; }
        public int IntToDt { get; set; }
        public byte ExcRem { get; set; }
        public byte Rems { get; set; }
        public int RemRnNo { get; set; }
        /// <summary>
        /// GenAcNo is also an int on AcInt. Nothing in these classes relates the two values.
        /// </summary>
        public int GenAcNo { get; set; }
        public decimal Qty { get; set; }
        public int R1 { get; set; }
        public int R2 { get; set; }
        public int R3 { get; set; }
        public int R4 { get; set; }
        public int R5 { get; set; }
        public int R6 { get; set; }
        public byte SrcTp { get; set; }
        public int SrcJNo { get; set; }
        public int Err { get; set; }
        public byte AgAcCl { get; set; }
        public int AgAcNo { get; set; }
        public int Ctrl { get; set; }
        public string NoteNm { get; set; }
        public int ChDt { get; set; }
        public short ChTm { get; set; }
        public string ChUsr { get; set; }
        public byte LckSt { get; set; }
        public int ChPrc { get; set; }
        public int ChSm { get; set; }
        public byte Cr { get; set; }
        public int PmtTrm { get; set; }
        public int CshDueDt { get; set; }
        public decimal CshCurAm { get; set; }
        public decimal CshAm { get; set; }
        public byte DebDir { get; set; }
        public int DebRnNo { get; set; }
        public int EmpNo { get; set; }
        public string Txt2 { get; set; }
        public int VoGr1 { get; set; }
        public int VoGr2 { get; set; }
        public decimal FixCurAm { get; set; }
        public decimal FixAm { get; set; }
        public int PrevVoNo { get; set; }
        public int TransSt { get; set; }
        public decimal VatAm { get; set; }
        public int TmpTr { get; set; }
        public int FactRNo { get; set; }
        public decimal PrtCurAm { get; set; }
        public decimal PrtAm { get; set; }
        public byte ClPrc { get; set; }
        public decimal CNAm { get; set; }
        public byte WO { get; set; }
        public decimal AcCPmtV { get; set; }
        public decimal AcDPmtV { get; set; }
        public int DelActNo { get; set; }
        public string PictNo { get; set; }
        public string WebPg { get; set; }
        /// <summary>
        /// Free1 to Free4 are decimals here and on DelAlt, so values can move between the classes
        /// without conversion.
        /// </summary>
        public decimal Free1 { get; set; }
        public decimal Free2 { get; set; }
        public decimal Free3 { get; set; }
        public decimal Free4 { get; set; }
        public string R7 { get; set; }
        public string R8 { get; set; }
        public string R9 { get; set; }
        public string R10 { get; set; }
        public string R11 { get; set; }
        public string R12 { get; set; }
        public int PmtMt { get; set; }
        public int Un { get; set; }
        public int PrBt { get; set; }
        public int UpdBndNo { get; set; }
        public int UpdLnNo { get; set; }
        public int RemPrDt { get; set; }
        public int AcYrPr { get; set; }
        public decimal PmVaCAm { get; set; }
        public decimal PmVaAm { get; set; }
        public int DbTxCdP { get; set; }
        public byte DbTrnClP { get; set; }
        public string ExtRef1 { get; set; }
        public string ExtRef2 { get; set; }
        public int Dt1 { get; set; }
        public int Dt2 { get; set; }
        public int PmtNo { get; set; }
        public int WfId { get; set; }
        public int PLDNo { get; set; }
        public int PLDFlow { get; set; }
        public int ClIntFrD { get; set; }
        public int ClIntToD { get; set; }
        public decimal ClIntCAm { get; set; }
        public decimal ClIntAm { get; set; }
        public decimal PmVaAmCD { get; set; }
        public string CID { get; set; }
        public int OrgDueDt { get; set; }
        public decimal FreeAm { get; set; }
        public decimal FreeCurA { get; set; }
        public int LegRRNo { get; set; }
        public decimal CurCExRt { get; set; }
        public decimal CurCAm { get; set; }
        public int CurCDt { get; set; }
        public int CurCRNo { get; set; }
        public decimal LastCAm { get; set; }
        public string BankG { get; set; }
        public string ExtRef3 { get; set; }
        public int RemDocNo { get; set; }
        public int ClSugFrD { get; set; }
        public int ClSugToD { get; set; }
        public decimal ClSugCAm { get; set; }
        public decimal ClSugAm { get; set; }
        /// <summary>
        /// Cur2, ExRt2 and CurAm2 form a second set beside Cur, ExRt and CurAm. Each is stored on
        /// its own, and none is derived from the first set.
        /// </summary>
        public int Cur2 { get; set; }
        public decimal ExRt2 { get; set; }
        public decimal CurAm2 { get; set; }
        public decimal CRCshAm { get; set; }
        public decimal RCshAm { get; set; }
        public int RemSt { get; set; }
        /// <summary>
        /// These are the creation fields shared with the other classes. CreTm is a short, so the
        /// same range limits as ChTm apply.
        /// </summary>
        public int CreDt { get; set; }
        public short CreTm { get; set; }
        public string CreUsr { get; set; }
        public int Ctry { get; set; }
        public int InAcDocNo { get; set; }
    }

    /// <summary>
    /// This has no reference to an Actor object. SupNo and ProdNo are plain values, and nothing
    /// here checks that they point at an existing record.
    /// </summary>
    public class DelAlt
    {
        public string ProdNo { get; set; }
        public int LnNo { get; set; }
        public int SupNo { get; set; }
        public string SupProd { get; set; }
        public string SupDescr { get; set; }
        public int SrcCtry { get; set; }
        public int StPurcUn { get; set; }
        public decimal EcPurcQt { get; set; }
        public byte PurcPrc { get; set; }
        public short DelTm { get; set; }
        /// <summary>
        /// FrAm is continued by FrAm2 to FrAm4 further down. Each is a separate decimal with no
        /// total computed from them.
        /// </summary>
        public decimal FrAm { get; set; }
        public decimal CusAm { get; set; }
        public int Srt { get; set; }
        public int ChDt { get; set; }
        public short ChTm { get; set; }
        public string ChUsr { get; set; }
        public byte LckSt { get; set; }
        public int ChPrc { get; set; }
        public int ChSm { get; set; }
        public decimal FrAm2 { get; set; }
        public decimal FrAm3 { get; set; }
        public decimal FrAm4 { get; set; }
        public short TanspTm { get; set; }
        public int Buyer { get; set; }
        public int Rsp1 { get; set; }
        public int Rsp2 { get; set; }
        public short AdmTm { get; set; }
        public int FrCusPro { get; set; }
        public decimal SupStock { get; set; }
        public decimal SupPrice { get; set; }
        public string IntAd { get; set; }
        /// <summary>
        /// Reg1 to Reg8 are eight independent decimals that start at 0 and have no range check.
        /// </summary>
        public decimal Reg1 { get; set; }
        public decimal Reg2 { get; set; }
        public decimal Reg3 { get; set; }
        public decimal Reg4 { get; set; }
        public decimal Reg5 { get; set; }
        public decimal Reg6 { get; set; }
        public decimal Reg7 { get; set; }
        public decimal Reg8 { get; set; }
        public short ProdTm { get; set; }
        public decimal StUnRt { get; set; }
        public string NoteNm { get; set; }
        public decimal DCstAdP { get; set; }
        public int Gr { get; set; }
        public int Gr2 { get; set; }
        /// <summary>
        /// Inf to Inf4 are strings with no length limit declared anywhere in this code, unlike the
        /// Actor limits in ActorFieldLengthHelper.
        /// </summary>
        public string Inf { get; set; }
        public string Inf2 { get; set; }
        public string Inf3 { get; set; }
        public string Inf4 { get; set; }
        public decimal Free1 { get; set; }
        public decimal Free2 { get; set; }
        public decimal Free3 { get; set; }
        public decimal Free4 { get; set; }
        public int CreDt { get; set; }
        public short CreTm { get; set; }
        public string CreUsr { get; set; }
        public string EANItmNo { get; set; }
        public int InDocNo { get; set; }
    }

    /// <summary>
    /// Its member list is identical to CustTr, but it has no inheritance or interface in common. A
    /// method typed to take CustTr cannot take an OpCustTr, and values must be copied property by
    /// property.
    /// </summary>
    public class OpCustTr
    {
        public int JNo { get; set; }
        public int EntNo { get; set; }
        public int CustNo { get; set; }
        public int VoNo { get; set; }
        public int VoDt { get; set; }
        public int ValDt { get; set; }
        public short AcYr { get; set; }
        public short AcPr { get; set; }
        public int VoTp { get; set; }
        public string Txt { get; set; }
        public int Cur { get; set; }
        /// <summary>
        /// As in CustTr, ExRt, CurAm and Am are independent stored values, so changing one does not
        /// recompute another.
        /// </summary>
        public decimal ExRt { get; set; }
        public decimal CurAm { get; set; }
        public decimal RCurAm { get; set; }
        public decimal Am { get; set; }
        public decimal RAm { get; set; }
        public int DueDt { get; set; }
        public int PayedDt { get; set; }
        public int OrdNo { get; set; }
        public string InvoNo { get; set; }
        public string Ref { get; set; }
        public string AgRef { get; set; }
        public decimal Trn { get; set; }
        public byte St { get; set; }
        public int Pri { get; set; }
        public byte ExcInt { get; set; }
        public decimal IntRt { get; set; }
        public decimal CurIntAm { get; set; }
        public decimal IntAm { get; set; }
        public int IntFrDt { get; set; }
        public int IntToDt { get; set; }
        public byte ExcRem { get; set; }
        public byte Rems { get; set; }
        public int RemRnNo { get; set; }
        public int GenAcNo { get; set; }
        public decimal Qty { get; set; }
        public int R1 { get; set; }
        public int R2 { get; set; }
        public int R3 { get; set; }
        public int R4 { get; set; }
        public int R5 { get; set; }
        public int R6 { get; set; }
        public byte SrcTp { get; set; }
        public int SrcJNo { get; set; }
        public int Err { get; set; }
        public byte AgAcCl { get; set; }
        public int AgAcNo { get; set; }
        public int Ctrl { get; set; }
        public string NoteNm { get; set; }
        public int ChDt { get; set; }
        public short ChTm { get; set; }
        public string ChUsr { get; set; }
        public byte LckSt { get; set; }
        public int ChPrc { get; set; }
        public int ChSm { get; set; }
        public byte Cr { get; set; }
        public int PmtTrm { get; set; }
        public int CshDueDt { get; set; }
        public decimal CshCurAm { get; set; }
        public decimal CshAm { get; set; }
        public byte DebDir { get; set; }
        public int DebRnNo { get; set; }
        public int EmpNo { get; set; }
        public string Txt2 { get; set; }
        public int VoGr1 { get; set; }
        public int VoGr2 { get; set; }
        public decimal FixCurAm { get; set; }
        public decimal FixAm { get; set; }
        public int PrevVoNo { get; set; }
        public int TransSt { get; set; }
        public decimal VatAm { get; set; }
        public int TmpTr { get; set; }
        public int FactRNo { get; set; }
        public decimal PrtCurAm { get; set; }
        public decimal PrtAm { get; set; }
        public byte ClPrc { get; set; }
        public decimal CNAm { get; set; }
        public byte WO { get; set; }
        public decimal AcCPmtV { get; set; }
        public decimal AcDPmtV { get; set; }
        public int DelActNo { get; set; }
        public string PictNo { get; set; }
        public string WebPg { get; set; }
        public decimal Free1 { get; set; }
        public decimal Free2 { get; set; }
        public decimal Free3 { get; set; }
        public decimal Free4 { get; set; }
        public string R7 { get; set; }
        public string R8 { get; set; }
        public string R9 { get; set; }
        public string R10 { get; set; }
        public string R11 { get; set; }
        public string R12 { get; set; }
        public int PmtMt { get; set; }
        public int Un { get; set; }
        public int PrBt { get; set; }
        public int UpdBndNo { get; set; }
        public int UpdLnNo { get; set; }
        public int RemPrDt { get; set; }
        public int AcYrPr { get; set; }
        public decimal PmVaCAm { get; set; }
        public decimal PmVaAm { get; set; }
        public int DbTxCdP { get; set; }
        public byte DbTrnClP { get; set; }
        public string ExtRef1 { get; set; }
        public string ExtRef2 { get; set; }
        public int Dt1 { get; set; }
        public int Dt2 { get; set; }
        public int PmtNo { get; set; }
        public int WfId { get; set; }
        public int PLDNo { get; set; }
        public int PLDFlow { get; set; }
        public int ClIntFrD { get; set; }
        public int ClIntToD { get; set; }
        public decimal ClIntCAm { get; set; }
        public decimal ClIntAm { get; set; }
        public decimal PmVaAmCD { get; set; }
        public string CID { get; set; }
        public int OrgDueDt { get; set; }
        public decimal FreeAm { get; set; }
        public decimal FreeCurA { get; set; }
        public int LegRRNo { get; set; }
        public decimal CurCExRt { get; set; }
        public decimal CurCAm { get; set; }
        public int CurCDt { get; set; }
        public int CurCRNo { get; set; }
        public decimal LastCAm { get; set; }
        public string BankG { get; set; }
        public string ExtRef3 { get; set; }
        public int RemDocNo { get; set; }
        public int ClSugFrD { get; set; }
        public int ClSugToD { get; set; }
        public decimal ClSugCAm { get; set; }
        public decimal ClSugAm { get; set; }
        /// <summary>
        /// This is a second currency set, stored independently of Cur, ExRt and CurAm, the same as
        /// in CustTr.
        /// </summary>
        public int Cur2 { get; set; }
        public decimal ExRt2 { get; set; }
        public decimal CurAm2 { get; set; }
        public decimal CRCshAm { get; set; }
        public decimal RCshAm { get; set; }
        public int RemSt { get; set; }
        public int CreDt { get; set; }
        public short CreTm { get; set; }
        public string CreUsr { get; set; }
        public int Ctry { get; set; }
        public int InAcDocNo { get; set; }
    }
}
