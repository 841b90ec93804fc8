-- The tables and columns that the KRA pages name, for PostgreSQL (standing in for SQL Server).
-- T-SQL joins strings with +: the same operator for text.
CREATE OPERATOR + (LEFTARG = text, RIGHTARG = text, FUNCTION = textcat);

CREATE TABLE tbl_master_company (cmp_internalid varchar(10) PRIMARY KEY, cmp_Name varchar(100));
CREATE TABLE Master_KycRA (KycRA_ID int PRIMARY KEY, KycRA_Name varchar(100), KycRA_ShortName varchar(20));
CREATE TABLE Config_KRA (KRA_ID serial PRIMARY KEY, KRA_CompanyID varchar(10), KRA_Agency varchar(10),
    KRA_IntermediaryID varchar(50), KRA_UploadUserId varchar(50), KRA_CreateUser varchar(10), KRA_ModifyUser varchar(10));
