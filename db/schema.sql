-- Back end: tables under the names the code reads (MariaDB table names are case-sensitive here).
DROP TABLE IF EXISTS coinfo, systemusers, v_tmtype, v_d3type, v_p3type, tmNoWin, D3NoWin, p3NoWin, chipot;

CREATE TABLE coinfo (
  CoNo varchar(20) NOT NULL PRIMARY KEY,
  CoName varchar(50), MoneyName varchar(20), OtMessage varchar(255),
  MinJe decimal(14,2) NOT NULL DEFAULT 0,          -- least total of one slip
  CoBylawTM text, CoBylawD3 text, CoBylawP3 text   -- the rules page, per game
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE systemusers (
  UserId varchar(20) NOT NULL PRIMARY KEY,
  Password varchar(50) NOT NULL, CoNo varchar(20) NOT NULL,
  UserLevel varchar(10), UserLevelPl varchar(100),  -- UserLevelPl: the select-list of the user's odds
  xynd decimal(14,2) NOT NULL DEFAULT 0, xyndyy decimal(14,2) NOT NULL DEFAULT 0,  -- credit line, credit used
  PercentNumD decimal(6,2), PercentNumC decimal(6,2), PercentNumB decimal(6,2), PercentNumA decimal(6,2),
  TmsysUser char(1), D3sysUser char(1), P3sysUser char(1)
) DEFAULT CHARSET=utf8mb4;

-- One row a betting item; TmTypeName names the item (unique within its type).
CREATE TABLE v_tmtype (
  cono varchar(20) NOT NULL, tmClassId varchar(2) NOT NULL, tmClassName varchar(50),
  TmTypeId varchar(4) NOT NULL, TmTypeName varchar(50), TmTypeValue varchar(50),
  TmTypeCaption varchar(20) NOT NULL,
  TmTypePl decimal(12,3) NOT NULL DEFAULT 0, TmTypePla decimal(12,3) NOT NULL DEFAULT 0,
  TmTypeStop int NOT NULL DEFAULT 0, TmTypeMaxJe decimal(14,2) NOT NULL DEFAULT 0,
  TmTypeAutoJe decimal(14,2) NOT NULL DEFAULT 0, TmTypeAutoPl decimal(12,3) NOT NULL DEFAULT 0,
  TmTypeAutoNum int NOT NULL DEFAULT 0,
  PRIMARY KEY (cono, tmClassId, TmTypeCaption)
) DEFAULT CHARSET=utf8mb4;
CREATE TABLE v_d3type LIKE v_tmtype;
CREATE TABLE v_p3type LIKE v_tmtype;

-- A row a period; tmwinend is when betting closes, in TimeZone's time.
CREATE TABLE tmNoWin (
  sysid int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  tmwinno varchar(20) NOT NULL, tmwindate datetime, tmwinName varchar(20), tmwinmemo varchar(255),
  tmwinstart datetime, tmwinend datetime, CoNo varchar(20) NOT NULL,
  TmZma varchar(2), TmZmb varchar(2), TmZmc varchar(2), TmZmd varchar(2), TmZme varchar(2), TmZmf varchar(2), TmZm varchar(2),
  TmZmSum varchar(10), TmZmDa varchar(10), TmZmXa varchar(10), TmZmHeda varchar(10), TmZmSumda varchar(10), TmZmSumxa varchar(10),
  TmDate datetime, Manageid varchar(20), ManageName varchar(50), ManageDate datetime
) DEFAULT CHARSET=utf8mb4;
CREATE TABLE D3NoWin LIKE tmNoWin;
CREATE TABLE p3NoWin LIKE tmNoWin;

-- A booked wager a row, in the order of ChipOt_Add's parameters.
CREATE TABLE chipot (
  ChipId int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  GameType varchar(2), ChipKind varchar(2), tmClassId varchar(2), WinNo varchar(20),
  TmTypeId varchar(4), TmTypeName varchar(50), TmTypeValue varchar(50), ChipContent varchar(100),
  ChipPl decimal(12,3), ChipPla decimal(12,3), CoNo varchar(20), UserId varchar(20), ClientIP varchar(45),
  UserLevel varchar(10), PercentNumD decimal(6,2), PercentNumC decimal(6,2), PercentNumB decimal(6,2), PercentNumA decimal(6,2),
  ChipJe decimal(14,2), ChipRandomNo int, ChipDate varchar(30), ChipState varchar(2)
) DEFAULT CHARSET=utf8mb4;
