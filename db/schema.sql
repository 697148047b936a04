CREATE DATABASE IF NOT EXISTS WEBADMIN;
CREATE USER IF NOT EXISTS 'webadmin'@'localhost' IDENTIFIED BY 'webadmin';
GRANT ALL ON WEBADMIN.* TO 'webadmin'@'localhost';
USE WEBADMIN;
CREATE TABLE IF NOT EXISTS tblSecretQuestions (nSecretQuestCode INT PRIMARY KEY, sSecretQuestion VARCHAR(200));
CREATE TABLE IF NOT EXISTS tblUsers (sUserID VARCHAR(50) PRIMARY KEY, sEmailID VARCHAR(100), nSecretQuestCode INT, sSecretAnswer VARCHAR(100));
REPLACE INTO tblSecretQuestions VALUES (1, 'Your mother''s maiden name?'), (2, 'Your first pet''s name?'), (3, 'Your city of birth?');

DELIMITER //
CREATE OR REPLACE PROCEDURE stp_GetSecretQuestions()
BEGIN
    SELECT nSecretQuestCode, sSecretQuestion FROM tblSecretQuestions ORDER BY nSecretQuestCode;
END //

CREATE OR REPLACE PROCEDURE stp_UpdatePasswordSettingsForNetNetLite(pUserID VARCHAR(50), pEmailID VARCHAR(100), pQuestCode INT, pAnswer VARCHAR(100))
BEGIN
    IF EXISTS (SELECT 1 FROM tblUsers WHERE sUserID = pUserID AND sEmailID = pEmailID)
        AND EXISTS (SELECT 1 FROM tblSecretQuestions WHERE nSecretQuestCode = pQuestCode) THEN
        UPDATE tblUsers SET nSecretQuestCode = pQuestCode, sSecretAnswer = pAnswer WHERE sUserID = pUserID;
        SELECT 0;
    ELSE
        SELECT 1;
    END IF;
END //
DELIMITER ;
