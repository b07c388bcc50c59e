-- Stand-in for the Visma Business SQL Server database that VBSEntities reads: the tables and columns mapped by
-- DraneRen/src/DraneRen/VBSEntities.ssdl, created in a SQLite file (sqlite3 vbs.db < stubs/vbs-schema.sql).
-- Numbers and amounts default to 0 and texts to '' (the model's texts are nullable).

CREATE TABLE Actor (
    ActNo INT NOT NULL DEFAULT 0,
    Nm NVARCHAR(80) DEFAULT '',
    Ad1 NVARCHAR(80) DEFAULT '',
    Ad4 NVARCHAR(80) DEFAULT '',
    CustNo INT NOT NULL DEFAULT 0,
    EmpNo INT NOT NULL DEFAULT 0,
    Gr3 INT NOT NULL DEFAULT 0,
    DelToAct INT NOT NULL DEFAULT 0,
    PRIMARY KEY (ActNo)
);
CREATE TABLE Prod (
    ProdNo NVARCHAR(40) DEFAULT '',
    Descr NVARCHAR(80) DEFAULT '',
    Gr3 INT NOT NULL DEFAULT 0,
    PRIMARY KEY (ProdNo)
);
CREATE TABLE DelAlt (
    ProdNo NVARCHAR(40) DEFAULT '',
    LnNo INT NOT NULL DEFAULT 0,
    SupNo INT NOT NULL DEFAULT 0,
    SupProd NVARCHAR(40) DEFAULT '',
    PRIMARY KEY (ProdNo, LnNo)
);
CREATE TABLE OrdLn (
    OrdNo INT NOT NULL DEFAULT 0,
    LnNo INT NOT NULL DEFAULT 0,
    ProdNo NVARCHAR(40) DEFAULT '',
    Price DECIMAL(28,6) NOT NULL DEFAULT 0,
    NoInvoAb DECIMAL(28,6) NOT NULL DEFAULT 0,
    PRIMARY KEY (OrdNo, LnNo)
);
CREATE TABLE CustTr (
    JNo INT NOT NULL DEFAULT 0,
    EntNo INT NOT NULL DEFAULT 0,
    CustNo INT NOT NULL DEFAULT 0,
    VoNo INT NOT NULL DEFAULT 0,
    VoTp INT NOT NULL DEFAULT 0,
    CurAm DECIMAL(28,6) NOT NULL DEFAULT 0,
    RCurAm DECIMAL(28,6) NOT NULL DEFAULT 0,
    Rems TINYINT NOT NULL DEFAULT 0,
    RemPrDt INT NOT NULL DEFAULT 0,
    OrdNo INT NOT NULL DEFAULT 0,
    InvoNo NVARCHAR(40) DEFAULT '',
    AgRef NVARCHAR(40) DEFAULT '',
    Dt1 INT NOT NULL DEFAULT 0,
    PayedDt INT NOT NULL DEFAULT 0,
    EmpNo INT NOT NULL DEFAULT 0,
    PRIMARY KEY (JNo, EntNo)
);
CREATE TABLE Ord (
    OrdNo INT NOT NULL DEFAULT 0,
    CustNo INT NOT NULL DEFAULT 0,
    Gr INT NOT NULL DEFAULT 0,
    LstInvDt INT NOT NULL DEFAULT 0,
    Inf3 NVARCHAR(60) DEFAULT '',
    Inf4 NVARCHAR(60) DEFAULT '',
    Inf5 NVARCHAR(60) DEFAULT '',
    PRIMARY KEY (OrdNo)
);
