-- Schema of HAMS_EXPORT.mdb, the empty export database that 019 copies to
-- HAMS_AttendReportInOut.mdb and fills with the visitors and their swipes (VisitPubEvent, whose
-- rowAutoID keeps the numbers of the yearly files it is copied from, so it is no key here).
-- Every table and column that the program's SQL reads or writes, in Access types (TEXT(n),
-- INTEGER, DOUBLE, DATETIME, the COUNTER key as INTEGER PRIMARY KEY AUTOINCREMENT); text
-- compares without regard to case, as in Access. The build makes HAMS_EXPORT.mdb from it with sqlite3
-- (Parts.csproj, MakeAccessDatabases); the Access stand-in (stubs/OleDb) opens it.

CREATE TABLE [VisitPubEvent] (
  [rowAutoID] INTEGER,
  [eventType] TEXT(50) COLLATE NOCASE,
  [eventDate] TEXT(10) COLLATE NOCASE,
  [eventTime] TEXT(10) COLLATE NOCASE,
  [eventName] TEXT(20) COLLATE NOCASE,
  [eventCode] TEXT(10) COLLATE NOCASE,
  [eventCard] TEXT(15) COLLATE NOCASE,
  [personID] TEXT(20) COLLATE NOCASE,
  [personName] TEXT(20) COLLATE NOCASE,
  [deptID] TEXT(10) COLLATE NOCASE,
  [deptName] TEXT(10) COLLATE NOCASE,
  [deptCode] TEXT(10) COLLATE NOCASE,
  [deviceID] TEXT(10) COLLATE NOCASE,
  [deviceName] TEXT(20) COLLATE NOCASE,
  [deviceType] TEXT(10) COLLATE NOCASE,
  [doorName] TEXT(20) COLLATE NOCASE,
  [deviceL1ID] TEXT(20) COLLATE NOCASE,
  [deviceL1Name] TEXT(20) COLLATE NOCASE,
  [readerNo] TEXT(2) COLLATE NOCASE,
  [IsKey] TEXT(1) COLLATE NOCASE,
  [InOut] TEXT(1) COLLATE NOCASE,
  [TransMark] TEXT(1) COLLATE NOCASE,
  [eventShift] TEXT(5) COLLATE NOCASE,
  [Card_Type] TEXT(1) COLLATE NOCASE,
  [logpic] TEXT(255) COLLATE NOCASE,
  [pkey] TEXT(255) COLLATE NOCASE,
  [Visitor_Id] TEXT(255) COLLATE NOCASE,
  [NewEventCode_Name] TEXT(255) COLLATE NOCASE
);
