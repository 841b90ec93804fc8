-- The tables and columns that the KRA pages name, for PostgreSQL (standing in for SQL Server).
-- T-SQL joins strings with +: the same operator for text.
CREATE OPERATOR + (LEFTARG = text, RIGHTARG = text, FUNCTION = textcat);

CREATE TABLE tbl_master_company (cmp_internalid varchar(10) PRIMARY KEY, cmp_Name varchar(100));
CREATE TABLE Master_KycRA (KycRA_ID int PRIMARY KEY, KycRA_Name varchar(100), KycRA_ShortName varchar(20));
CREATE TABLE Config_KRA (KRA_ID serial PRIMARY KEY, KRA_CompanyID varchar(10), KRA_Agency varchar(10),
    KRA_IntermediaryID varchar(50), KRA_UploadUserId varchar(50), KRA_CreateUser varchar(10), KRA_ModifyUser varchar(10));

CREATE TABLE Trans_KRARegistration (KRAReg_ID serial PRIMARY KEY, KRAReg_CompanyID varchar(10), KRAReg_ApplicationNo varchar(50));
CREATE TABLE tbl_master_branch (branch_id int PRIMARY KEY, branch_description varchar(100), branch_companyID varchar(10));
CREATE TABLE tbl_master_groupMaster (gpm_id serial PRIMARY KEY, gpm_Description varchar(100), gpm_Type varchar(50));
CREATE TABLE tbl_master_contact (cnt_UCC varchar(20) PRIMARY KEY, cnt_firstName varchar(50), cnt_lastName varchar(50));
CREATE TABLE tbl_master_documentType (dty_id int PRIMARY KEY, dty_documentType varchar(100), dty_applicableFor varchar(30), dty_mandatory int);
CREATE TABLE Master_AnnualIncome (AnnualIncome_ID int PRIMARY KEY, AnnualIncome_Description varchar(100),
    AnnualIncome_CVLID varchar(5), AnnualIncome_DotExID varchar(5), AnnualIncome_NDMLId varchar(5));
CREATE TABLE Master_AccountHolderType (AccountTypeId int PRIMARY KEY, AccountTypeDescription varchar(100), AccountTypeTypeOfRecord char(1));
