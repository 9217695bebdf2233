-- Schema of the library: database, its user, the eight tables, the view, and the traffic-statistics tables and procedures.
-- Load it as the server's administrator: mariadb < 001_FineUIProWeb/sql/Solution.sql (tables are created anew).
CREATE DATABASE IF NOT EXISTS solution CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'solution'@'127.0.0.1' IDENTIFIED BY 'solution';
CREATE USER IF NOT EXISTS 'solution'@'localhost' IDENTIFIED BY 'solution';
GRANT ALL ON solution.* TO 'solution'@'127.0.0.1';
GRANT ALL ON solution.* TO 'solution'@'localhost';
USE solution;

CREATE OR REPLACE TABLE Position (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(50),
  Branch_Id INT NOT NULL DEFAULT 0,
  Branch_Code VARCHAR(50),
  Branch_Name VARCHAR(50),
  PagePower TEXT,
  ControlPower TEXT,
  IsSetBranchPower TINYINT UNSIGNED NOT NULL DEFAULT 0,
  SetBranchCode TEXT,
  Manager_Id INT NOT NULL DEFAULT 0,
  Manager_CName VARCHAR(50),
  UpdateDate DATETIME
);

CREATE OR REPLACE TABLE Branch (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  Code VARCHAR(50)
);

CREATE OR REPLACE VIEW V_Position_Branch AS
  SELECT b.Code, p.* FROM Position p LEFT JOIN Branch b ON b.Id = p.Branch_Id;

CREATE OR REPLACE TABLE MenuInfo (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(50),
  Url VARCHAR(255),
  ParentId INT NOT NULL DEFAULT 0,
  Sort INT NOT NULL DEFAULT 0,
  Depth INT NOT NULL DEFAULT 0,
  IsDisplay TINYINT UNSIGNED NOT NULL DEFAULT 0,
  IsMenu TINYINT UNSIGNED NOT NULL DEFAULT 0
);

CREATE OR REPLACE TABLE ErrorLog (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  ErrTime DATETIME,
  BrowserVersion VARCHAR(50),
  BrowserType VARCHAR(50),
  Ip VARCHAR(50),
  PageUrl VARCHAR(500),
  ErrMessage TEXT,
  ErrSource TEXT,
  StackTrace TEXT,
  HelpLink VARCHAR(500),
  Type TINYINT UNSIGNED NOT NULL DEFAULT 0
);

CREATE OR REPLACE TABLE InformationClass (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  Name VARCHAR(50),
  Content TEXT,
  IsSys TINYINT UNSIGNED NOT NULL DEFAULT 0,
  BigPicImg VARCHAR(255),
  SmallPicImg VARCHAR(255),
  IsShow TINYINT UNSIGNED NOT NULL DEFAULT 0,
  IsPage TINYINT UNSIGNED NOT NULL DEFAULT 0,
  RootId INT NOT NULL DEFAULT 0,
  ParentId INT NOT NULL DEFAULT 0,
  Depth INT NOT NULL DEFAULT 0,
  Sort INT NOT NULL DEFAULT 0,
  SeoTitle VARCHAR(255),
  SeoKey VARCHAR(255),
  SeoDesc VARCHAR(500),
  AddDate DATETIME,
  Manager_Id INT NOT NULL DEFAULT 0,
  Manager_CName VARCHAR(50),
  UpdateDate DATETIME
);

CREATE OR REPLACE TABLE UseLog (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  AddDate DATETIME,
  Manager_Id INT NOT NULL DEFAULT 0,
  Manager_CName VARCHAR(50),
  Ip VARCHAR(50),
  MenuInfo_Id INT NOT NULL DEFAULT 0,
  MenuInfo_Name VARCHAR(50),
  Notes TEXT
);

CREATE OR REPLACE TABLE PagePowerSign (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  PagePowerSignPublic_Id INT NOT NULL DEFAULT 0,
  CName VARCHAR(50),
  EName VARCHAR(50),
  MenuInfo_Id INT NOT NULL DEFAULT 0
);

CREATE OR REPLACE TABLE UploadType (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  TypeKey VARCHAR(50),
  Name VARCHAR(50),
  Ext VARCHAR(255),
  IsSys TINYINT UNSIGNED NOT NULL DEFAULT 0,
  Manager_Id INT NOT NULL DEFAULT 0,
  Manager_CName VARCHAR(50),
  UpdateDate DATETIME
);

-- Traffic statistics (SPs_TS)
CREATE OR REPLACE TABLE UserInfo (
  Id BIGINT AUTO_INCREMENT PRIMARY KEY,
  FirstVisitDate DATETIME,
  LastVisitDate DATETIME,
  VisitTimes INT NOT NULL DEFAULT 0,
  OnlineTime INT NOT NULL DEFAULT 0
);

CREATE OR REPLACE TABLE UserViewLog (
  Id BIGINT AUTO_INCREMENT PRIMARY KEY,
  UserInfo_Id BIGINT,
  UserAgent VARCHAR(500),
  Ip VARCHAR(50),
  IPValue BIGINT,
  CountryId INT,
  ProvId INT,
  CityId INT,
  OperatingSystem VARCHAR(50),
  TerminalType INT,
  BrowserName VARCHAR(50),
  BrowserVersion VARCHAR(50),
  MobileBrand VARCHAR(50),
  Resolution VARCHAR(20),
  Language VARCHAR(50),
  PageTitle VARCHAR(255),
  VisitPageUrl VARCHAR(500),
  RefererUrl VARCHAR(500),
  VisitTimes INT,
  IsOldUser INT,
  UserId INT,
  UserName VARCHAR(50),
  AddDate DATETIME
);

DELIMITER //

-- A new visitor; returns its Id.
CREATE OR REPLACE PROCEDURE P_UserInfo_Add()
BEGIN
  INSERT INTO UserInfo (FirstVisitDate, LastVisitDate, VisitTimes, OnlineTime) VALUES (NOW(), NOW(), 1, 0);
  SELECT LAST_INSERT_ID() AS Id;
END//

-- A new visit of a known visitor.
CREATE OR REPLACE PROCEDURE P_UserInfo_Update(IN Id BIGINT)
BEGIN
  UPDATE UserInfo u SET u.LastVisitDate = NOW(), u.VisitTimes = u.VisitTimes + 1 WHERE u.Id = Id;
END//

-- Adds the seconds of a visit to the visitor's total online time.
CREATE OR REPLACE PROCEDURE P_UserInfo_UpdateOnlineTime(IN Id BIGINT, IN OnlineTime INT)
BEGIN
  UPDATE UserInfo u SET u.OnlineTime = u.OnlineTime + OnlineTime WHERE u.Id = Id;
END//

CREATE OR REPLACE PROCEDURE P_UserViewLog_Add(IN UserInfo_Id BIGINT, IN UserAgent VARCHAR(500), IN Ip VARCHAR(50), IN IPValue BIGINT,
  IN CountryId INT, IN ProvId INT, IN CityId INT, IN OperatingSystem VARCHAR(50), IN TerminalType INT, IN BrowserName VARCHAR(50),
  IN BrowserVersion VARCHAR(50), IN MobileBrand VARCHAR(50), IN Resolution VARCHAR(20), IN Language VARCHAR(50), IN PageTitle VARCHAR(255),
  IN VisitPageUrl VARCHAR(500), IN RefererUrl VARCHAR(500), IN VisitTimes INT, IN IsOldUser INT, IN UserId INT, IN UserName VARCHAR(50))
BEGIN
  INSERT INTO UserViewLog (UserInfo_Id, UserAgent, Ip, IPValue, CountryId, ProvId, CityId, OperatingSystem, TerminalType, BrowserName,
    BrowserVersion, MobileBrand, Resolution, Language, PageTitle, VisitPageUrl, RefererUrl, VisitTimes, IsOldUser, UserId, UserName, AddDate)
  VALUES (UserInfo_Id, UserAgent, Ip, IPValue, CountryId, ProvId, CityId, OperatingSystem, TerminalType, BrowserName,
    BrowserVersion, MobileBrand, Resolution, Language, PageTitle, VisitPageUrl, RefererUrl, VisitTimes, IsOldUser, UserId, UserName, NOW());
END//

-- UserViewLog: a JSON array of objects named like P_UserViewLog_Add's parameters; one row each.
CREATE OR REPLACE PROCEDURE P_UserViewLog_AddTable(IN UserViewLog LONGTEXT)
BEGIN
  INSERT INTO UserViewLog (UserInfo_Id, UserAgent, Ip, IPValue, CountryId, ProvId, CityId, OperatingSystem, TerminalType, BrowserName,
    BrowserVersion, MobileBrand, Resolution, Language, PageTitle, VisitPageUrl, RefererUrl, VisitTimes, IsOldUser, UserId, UserName, AddDate)
  SELECT j.UserInfo_Id, j.UserAgent, j.Ip, j.IPValue, j.CountryId, j.ProvId, j.CityId, j.OperatingSystem, j.TerminalType, j.BrowserName,
    j.BrowserVersion, j.MobileBrand, j.Resolution, j.Language, j.PageTitle, j.VisitPageUrl, j.RefererUrl, j.VisitTimes, j.IsOldUser, j.UserId, j.UserName, NOW()
  FROM JSON_TABLE(UserViewLog, '$[*]' COLUMNS (
    UserInfo_Id BIGINT PATH '$.UserInfo_Id', UserAgent VARCHAR(500) PATH '$.UserAgent', Ip VARCHAR(50) PATH '$.Ip',
    IPValue BIGINT PATH '$.IPValue', CountryId INT PATH '$.CountryId', ProvId INT PATH '$.ProvId', CityId INT PATH '$.CityId',
    OperatingSystem VARCHAR(50) PATH '$.OperatingSystem', TerminalType INT PATH '$.TerminalType', BrowserName VARCHAR(50) PATH '$.BrowserName',
    BrowserVersion VARCHAR(50) PATH '$.BrowserVersion', MobileBrand VARCHAR(50) PATH '$.MobileBrand', Resolution VARCHAR(20) PATH '$.Resolution',
    Language VARCHAR(50) PATH '$.Language', PageTitle VARCHAR(255) PATH '$.PageTitle', VisitPageUrl VARCHAR(500) PATH '$.VisitPageUrl',
    RefererUrl VARCHAR(500) PATH '$.RefererUrl', VisitTimes INT PATH '$.VisitTimes', IsOldUser INT PATH '$.IsOldUser', UserId INT PATH '$.UserId',
    UserName VARCHAR(50) PATH '$.UserName')) AS j;
END//

DELIMITER ;
