-- A few companies, agencies and settings for a new user.
INSERT INTO tbl_master_company VALUES ('COR0000001', 'Norta Securities'), ('COR0000002', 'Brinelin Capital'), ('COR0000003', 'Vo Commodities');
INSERT INTO Master_KycRA VALUES (1, 'CDSL Ventures', 'CVL'), (2, 'DotEx International', 'DotEx'), (3, 'NSDL Database Management', 'NDML');
INSERT INTO Config_KRA (KRA_CompanyID, KRA_Agency, KRA_IntermediaryID, KRA_UploadUserId, KRA_CreateUser) VALUES
    ('COR0000002', '2', 'INT-2002', 'UPL-2002', '1'), ('COR0000003', '3', 'INT-3003', 'UPL-3003', '1'), ('COR0000003', '1', 'INT-3001', 'UPL-3001', '1');
INSERT INTO Trans_KRARegistration (KRAReg_CompanyID, KRAReg_ApplicationNo) VALUES ('COR0000001', 'APP1000');
INSERT INTO tbl_master_branch VALUES (1, 'Kolkata', 'COR0000001'), (2, 'Mumbai', 'COR0000001'), (3, 'Delhi', 'COR0000002');
INSERT INTO tbl_master_groupMaster (gpm_Description, gpm_Type) VALUES ('Rao Family', 'Family'), ('Sen Family', 'Family'), ('North Desk', 'Dealer');
INSERT INTO tbl_master_contact VALUES ('UCC01', 'Asha', 'Rao'), ('UCC02', 'Vikram', 'Sen');
INSERT INTO tbl_master_documentType VALUES (1, 'PAN Card', 'Customer/Client', 1), (2, 'Address Proof', 'Customer/Client', 1),
    (3, 'Photograph', 'Customer/Client', 1), (4, 'Bank Statement', 'Customer/Client', 0), (5, 'Partner PAN Card', 'ContactPerson', 1);
INSERT INTO Master_AnnualIncome VALUES (12, 'Below 1 Lac', '01', '1', '01'), (13, '1-5 Lac', '02', '2', '02'), (14, 'Not Known', NULL, NULL, NULL),
    (16, '5-10 Lac', '03', '3', '03'), (17, '10-25 Lac', '04', '4', '04'), (18, '25 Lac-1 Crore', '05', '5', '05'), (27, 'Above 1 Crore', '06', '6', '06');
INSERT INTO Master_AccountHolderType VALUES (1, 'Sole Holder', 'I'), (2, 'Joint Holder', 'I'), (3, 'Partnership Firm', 'N'), (4, 'Trust', 'N');
