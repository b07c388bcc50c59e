-- Demo data for /cancelinvoices in the stand-in ERP database (vbs.db, made from stubs/vbs-schema.sql):
-- one overdue invoice (voucher type 100) 7001 of customer 501 on order 12001, 500 kr left, 2 reminders,
-- last reminded 60 days ago (the job looks at reminders in the year before today - 30 days).
INSERT INTO Ord (OrdNo, CustNo, Gr) VALUES (12001, 501, 0);
INSERT INTO CustTr (JNo, EntNo, CustNo, VoNo, VoTp, CurAm, RCurAm, Rems, RemPrDt, OrdNo, InvoNo)
VALUES (1, 1, 501, 7001, 100, 500, 500, 2, CAST(strftime('%Y%m%d', 'now', '-60 days') AS INTEGER), 12001, '7001');
