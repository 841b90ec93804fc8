-- A few companies, agencies and settings for a new user.
INSERT INTO tbl_master_company VALUES ('COR0000001', 'Norta Securities'), ('COR0000002', 'Brinelin Capital'), ('COR0000003', 'Vo Commodities');
INSERT INTO Master_KycRA VALUES (1, 'CDSL Ventures', 'CVL'), (2, 'DotEx International', 'DotEx'), (3, 'NSDL Database Management', 'NDML');
INSERT INTO Config_KRA (KRA_CompanyID, KRA_Agency, KRA_IntermediaryID, KRA_UploadUserId, KRA_CreateUser) VALUES
    ('COR0000002', '2', 'INT-2002', 'UPL-2002', '1'), ('COR0000003', '3', 'INT-3003', 'UPL-3003', '1'), ('COR0000003', '1', 'INT-3001', 'UPL-3001', '1');
