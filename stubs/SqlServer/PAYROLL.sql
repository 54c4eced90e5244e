-- Sample payroll database for the SQL Server stand-in: the tables and columns that frmMain.cs
-- queries, with a few rows. Datetime values are kept as 'yyyy-MM-dd HH:mm:ss' text.
CREATE TABLE PY7DEPARTMENTS (PY7DEPARTMENTSID INT PRIMARY KEY, DESCRIPTION NVARCHAR(50));
CREATE TABLE PY7EMPLOYEES (PY7EMPLOYEESID INT PRIMARY KEY, USERDEFINEDID NVARCHAR(20), EMPLOYEENAME NVARCHAR(60), EMPLOYEENAME_FORDISPLAY NVARCHAR(60));
CREATE TABLE PY7EMPDEPARTMENTSPOSITIONS (PY7EMPLOYEESID INT, PY7DEPARTMENTSID INT, ISPRIMARY INT);
CREATE TABLE PY7EMPLOYEESATTRIBUTES (PARENTID INT, TABLEENTRIESID INT);
CREATE TABLE PY7COMPTYPES (PY7COMPTYPESID INT PRIMARY KEY, USERDEFINEDID NVARCHAR(20), DESCRIPTION NVARCHAR(50), RATETYPE INT, RECORDTYPE INT);
CREATE TABLE PY7ATTRIBUTETYPES (ATTRIBUTETYPESID INT PRIMARY KEY, DESCRIPTION NVARCHAR(50));
CREATE TABLE PY7COMPTYPESATTRIBUTES (PARENTID INT, ATTRIBUTETYPESID INT, TEXT NVARCHAR(50));
CREATE TABLE PY7TIMEBATCH (PY7TIMEBATCHID INT PRIMARY KEY, STARTDATE TEXT, ENDDATE TEXT);
CREATE TABLE PY7TIMEBATCHENTRY (PY7TIMEBATCHENTRYID INT PRIMARY KEY, PY7TIMEBATCHID INT, PY7EMPLOYEESID INT, PY7COMPENSATIONTYPESID INT,
    NUMUNITS FLOAT, RATE FLOAT, TOTALAMOUNT FLOAT, COMMENTS NVARCHAR(100));

INSERT INTO PY7DEPARTMENTS VALUES (1, 'Packing'), (2, 'Harvest');
INSERT INTO PY7EMPLOYEES VALUES
    (1, '1001', 'Garcia, Ana', 'Ana Garcia'),
    (2, '1002', 'Baker, Tom', 'Tom Baker'),
    (3, '1003', 'Smith/Jones, Lee', 'Lee Smith/Jones'),
    (4, '1004', 'Chen, Wei', 'Wei Chen'),
    (5, '1005', 'Doe, Jan', 'Jan Doe');
-- ISPRIMARY -1 marks the primary department; Ana also has a second, non-primary one.
INSERT INTO PY7EMPDEPARTMENTSPOSITIONS VALUES (1, 1, -1), (1, 2, 0), (2, 2, -1), (3, 2, -1), (4, 1, -1), (5, 1, -1);
-- Jan Doe lacks table entry 428 and is never reported.
INSERT INTO PY7EMPLOYEESATTRIBUTES VALUES (1, 428), (2, 428), (3, 428), (4, 428), (5, 300);
INSERT INTO PY7COMPTYPES VALUES
    (10, 'HRS', 'Hourly Regular', 3, 2),
    (11, 'OT', 'Overtime', 3, 2),
    (20, 'PCK', 'Piece Packing/Boxes', 4, 2),
    (21, 'PCH', 'Piece Harvest', 4, 2),
    (30, 'DED', 'Deduction', 1, 3);
INSERT INTO PY7ATTRIBUTETYPES VALUES (1, 'Standard Piece Rate Per Hour'), (2, 'GL Account');
INSERT INTO PY7COMPTYPESATTRIBUTES VALUES (20, 1, '15'), (21, 1, '14.5'), (10, 2, '5000');
INSERT INTO PY7TIMEBATCH VALUES
    (1, '2026-03-02 00:00:00', '2026-03-08 00:00:00'),
    (2, '2026-03-09 00:00:00', '2026-03-15 00:00:00'),
    (3, '2026-03-16 00:00:00', '2026-03-22 00:00:00'),
    (4, '2026-03-23 00:00:00', '2026-03-29 00:00:00'),
    (5, '2026-03-23 00:00:00', '2026-03-29 00:00:00');
-- Entries at rate 0 on a piece-rate pay type are hours worked at that piece work. The last week
-- has two batches.
INSERT INTO PY7TIMEBATCHENTRY VALUES
    (1, 1, 1, 10, 8, 15, 120, 'Mon'),
    (2, 1, 1, 10, 7.5, 15, 112.5, 'Tue'),
    (3, 1, 1, 20, 4, 0, 0, 'Hours boxing'),
    (4, 1, 1, 20, 100, 0.5, 50, 'Boxes Wed'),
    (5, 1, 1, 20, 60, 0.5, 30, 'Boxes Thu'),
    (6, 1, 1, 30, 1, 25, 25, 'Boots'),
    (7, 2, 1, 20, 3, 0, 0, 'Hours boxing'),
    (8, 2, 1, 20, 80, 0.5, 40, 'Boxes'),
    (9, 3, 1, 11, 2, 22.5, 45, 'Late truck'),
    (10, 1, 2, 21, 6, 0, 0, 'Hours picking'),
    (11, 1, 2, 21, 50, 1.2, 60, 'Bins'),
    (12, 2, 2, 21, 5, 0, 0, 'Hours picking'),
    (13, 2, 2, 21, 40, 1.2, 48, 'Bins Mon'),
    (14, 2, 2, 21, 10, 1.2, 12, 'Bins Tue'),
    (15, 3, 2, 10, 8, 16, 128, 'Shop'),
    (16, 2, 3, 21, 7, 0, 0, 'Hours picking'),
    (17, 2, 3, 21, 70, 1.1, 77, 'Bins'),
    (18, 3, 3, 10, 6, 15, 90, 'Shop'),
    (19, 1, 4, 10, 8, 15, 120, 'Mon'),
    (20, 3, 4, 20, 90, 0.5, 45, 'Boxes'),
    (21, 1, 5, 10, 8, 15, 120, 'Mon'),
    (22, 4, 1, 20, 40, 0.5, 20, 'Boxes Mon'),
    (23, 4, 1, 21, 30, 1.1, 33, 'Bins'),
    (24, 5, 1, 20, 20, 0.5, 10, 'Boxes Tue');
