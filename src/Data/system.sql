-- Data\System.dat is Data.dat (schema.sql) holding only the system tables Exam, PrintTemplate and HFFT:
-- this drops the rest, as DbConnect.CorrectSystemDataFile does when System.dat is missing.
DROP VIEW vEPrintPaperContent;
DROP VIEW vEPaperInfoAll;
DROP VIEW vStdQuestionGroup;
DROP VIEW vSwapQuestionGroup;
DROP VIEW vESwapPaperQuestionAll;
DROP VIEW vQuestionInfo;
DROP VIEW vBaithi;
DROP VIEW vhoanvi;
DROP VIEW _SwapInfo;
DROP VIEW _StdAnswer;
DROP VIEW ____ExportDapan;
DROP VIEW ____ExportDethi;
DROP VIEW StdPaper;
DROP VIEW SamplePaper;
DROP TABLE ExamInfo;
DROP TABLE Subject;
DROP TABLE Question;
DROP TABLE SamplePaperGroup;
DROP TABLE SwapPaper;
DROP TABLE SwapPaperQuestion;
DROP TABLE dethi;
DROP TABLE hoanvi;
DROP TABLE baithi;
DROP TABLE ttlo;
DROP TABLE StoredProc;
VACUUM;
