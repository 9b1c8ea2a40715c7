-- The program's database (Data.dat / SampleData.dat, the template of every exam's Data\<exam>\Data.dat),
-- kept as SQLite for the replacement of the Jet engine (stubs/OleDb). Data\System.dat is this file less
-- what system.sql drops. The build makes the files from this text with the sqlite3 tool.
-- Declared types, as the replacement reads them back: GUID -> Guid (kept as lower-case '{...}' text),
-- TEXT(n) -> String, LONG -> Int32, SINGLE -> Single, DOUBLE -> Double, BIT -> Boolean (1/0; NULL is
-- stored as 0), DATETIME -> DateTime ('yyyy-MM-dd HH:mm:ss'), BLOB -> byte[]. Text compares as Jet's,
-- without regard to case (COLLATE NOCASE).

-- System tables (Data\System.dat)

CREATE TABLE Exam (
    ExamID GUID NOT NULL COLLATE NOCASE PRIMARY KEY,
    ExamNbr TEXT(50) COLLATE NOCASE UNIQUE,
    Descr TEXT(255) COLLATE NOCASE,
    FirstExecuteDate DATETIME,
    ManagerName TEXT(255) COLLATE NOCASE,
    SecretaryName TEXT(255) COLLATE NOCASE,
    OptPaperCaption TEXT(255) COLLATE NOCASE,
    UsingGroupYN BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    Status TEXT(1) COLLATE NOCASE,
    Notes TEXT COLLATE NOCASE,
    Version TEXT(10) COLLATE NOCASE
);

CREATE TABLE PrintTemplate (
    TemplateID GUID NOT NULL COLLATE NOCASE PRIMARY KEY,
    Descr TEXT(255) COLLATE NOCASE,
    Content BLOB,
    ParQSpaceBefore LONG,
    ParMQSpaceBefore LONG,
    ParQLeftIndent SINGLE,
    ParMQLeftIndent SINGLE,
    ParFontSize LONG,
    ParFontName TEXT(50) COLLATE NOCASE,
    HeaderID GUID COLLATE NOCASE,
    FooterID GUID COLLATE NOCASE
);

CREATE TABLE HFFT (
    HFFTID GUID NOT NULL COLLATE NOCASE PRIMARY KEY,
    Descr TEXT(255) COLLATE NOCASE,
    HeaderYN BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    Content BLOB
);

-- Exam tables (Data\<exam>\Data.dat)

CREATE TABLE ExamInfo (
    ExamID GUID NOT NULL COLLATE NOCASE PRIMARY KEY,
    ExamNbr TEXT(50) COLLATE NOCASE,
    Descr TEXT(255) COLLATE NOCASE,
    Version TEXT(10) COLLATE NOCASE,
    CreateDate DATETIME,
    Notes TEXT COLLATE NOCASE
);

CREATE TABLE Subject (
    SubjectID GUID NOT NULL COLLATE NOCASE PRIMARY KEY,
    SubjectNbr TEXT(50) COLLATE NOCASE UNIQUE,
    Descr TEXT(255) COLLATE NOCASE,
    Prefix TEXT(50) COLLATE NOCASE,
    NoOfQuestions LONG DEFAULT 0,
    NoOfAnswersMin LONG DEFAULT 0,
    NoOfAnswersMax LONG DEFAULT 0,
    Locked BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    Double1 DOUBLE DEFAULT 0,
    GroupCount LONG DEFAULT 0,
    TemplateID GUID COLLATE NOCASE,
    HeaderID GUID COLLATE NOCASE,
    FooterID GUID COLLATE NOCASE,
    Text1 TEXT(255) COLLATE NOCASE,
    Text2 TEXT(255) COLLATE NOCASE,
    Text3 TEXT(255) COLLATE NOCASE,
    Text4 TEXT(255) COLLATE NOCASE,
    Text5 TEXT(255) COLLATE NOCASE,
    ExecuteDate DATETIME,
    ExecuteTime DATETIME,
    ExecutingTimeAmt LONG DEFAULT 0,
    RoundMode LONG DEFAULT 1,
    MarkOpt LONG DEFAULT 1,
    From1 LONG DEFAULT 0,
    NoQuest1 LONG DEFAULT 0,
    From2 LONG DEFAULT 0,
    NoQuest2 LONG DEFAULT 0,
    SkipSwap BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    filemau TEXT(255) COLLATE NOCASE,
    pfsbd LONG DEFAULT 0,
    pnsbd LONG DEFAULT 0,
    pfmade LONG DEFAULT 0,
    pnmade LONG DEFAULT 0,
    pftraloi LONG DEFAULT 0,
    pntraloi LONG DEFAULT 0,
    pfimage LONG DEFAULT 0,
    pnimage LONG DEFAULT 0,
    pblank TEXT(1) COLLATE NOCASE,
    pdouble TEXT(1) COLLATE NOCASE,
    cblank LONG DEFAULT 0,
    cdouble LONG DEFAULT 0,
    clogic BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    f_comucdo BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    CrtdUser TEXT(50) COLLATE NOCASE,
    CrtdPC TEXT(50) COLLATE NOCASE,
    CrtdProg TEXT(50) COLLATE NOCASE,
    CrtdDate DATETIME,
    LUpdProg TEXT(50) COLLATE NOCASE,
    LUpdUser TEXT(50) COLLATE NOCASE,
    LUpdPC TEXT(50) COLLATE NOCASE,
    LUpdDate DATETIME
);

CREATE TABLE Question (
    QuestionID GUID NOT NULL COLLATE NOCASE PRIMARY KEY,
    QuestionNbr TEXT(50) COLLATE NOCASE,
    SubjectID GUID COLLATE NOCASE,
    Content BLOB,
    Question BLOB,
    Answer1 BLOB,
    Answer2 BLOB,
    Answer3 BLOB,
    Answer4 BLOB,
    Answer5 BLOB,
    NoOfAnswers LONG,
    TheAnswer LONG,
    Answer1SwapYN BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    Answer2SwapYN BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    Answer3SwapYN BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    Answer4SwapYN BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    Answer5SwapYN BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    MaxAnswerLen LONG,
    SkipAnswersYN BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    GroupYN BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    ChildYN BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    ParentID GUID COLLATE NOCASE,
    NoOfChildren LONG,
    ChildSwapYN BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    ChildOrderNo LONG,
    TestOrderNo LONG,
    GroupNo LONG,
    InputDate DATETIME,
    DiffLvlSubjective DOUBLE,
    DiffLvlAvgStat DOUBLE,
    DistincLvlSubjective DOUBLE,
    DistincLvlAvgStat DOUBLE
);

-- in McMIX a group's PaperID is the SubjectID
CREATE TABLE SamplePaperGroup (
    PaperID GUID NOT NULL COLLATE NOCASE,
    GroupNo LONG NOT NULL,
    Content BLOB,
    PRIMARY KEY (PaperID, GroupNo)
);

CREATE TABLE SwapPaper (
    PaperID GUID NOT NULL COLLATE NOCASE PRIMARY KEY,
    PaperNbr TEXT(10) COLLATE NOCASE,
    SubjectID GUID COLLATE NOCASE,
    StdPaperID GUID COLLATE NOCASE,
    Content BLOB,
    LockedDate DATETIME,
    LockedBy TEXT(50) COLLATE NOCASE,
    LockedYN BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0,
    HeaderID GUID COLLATE NOCASE,
    FooterID GUID COLLATE NOCASE,
    TemplateID GUID COLLATE NOCASE
);

-- Answer1..5: which of the question's answers stands at place 1..5 of the shuffled paper
CREATE TABLE SwapPaperQuestion (
    PaperID GUID NOT NULL COLLATE NOCASE,
    QuestionID GUID NOT NULL COLLATE NOCASE,
    OrderNo LONG,
    Answer1 LONG,
    Answer2 LONG,
    Answer3 LONG,
    Answer4 LONG,
    Answer5 LONG,
    PRIMARY KEY (PaperID, QuestionID)
);

-- marking: mamon = Subject.SubjectNbr, made = paper code (SwapPaper.PaperNbr)
CREATE TABLE dethi (
    mamon TEXT(50) NOT NULL COLLATE NOCASE,
    made TEXT(10) NOT NULL COLLATE NOCASE,
    PRIMARY KEY (mamon, made)
);

-- cauhoi: number of the question in the standard paper, cautron: its number in paper 'made';
-- troncl1..5: the standard answer ('a'..'e') standing at place 1..5; dapan: the key in the standard
-- paper, dahv: the key in paper 'made'; diem: the question's points
CREATE TABLE hoanvi (
    mamon TEXT(50) NOT NULL COLLATE NOCASE,
    made TEXT(10) NOT NULL COLLATE NOCASE,
    cauhoi LONG NOT NULL,
    cautron LONG,
    troncl1 TEXT(1) COLLATE NOCASE,
    troncl2 TEXT(1) COLLATE NOCASE,
    troncl3 TEXT(1) COLLATE NOCASE,
    troncl4 TEXT(1) COLLATE NOCASE,
    troncl5 TEXT(1) COLLATE NOCASE,
    dapan TEXT(1) COLLATE NOCASE,
    dahv TEXT(1) COLLATE NOCASE,
    diem DOUBLE,
    PRIMARY KEY (mamon, made, cauhoi)
);

-- scanned answer sheets; sbd1, made1, traloi1 are corrections of sbdc, made, traloi;
-- xoa: 0 kept, 1 added by hand, -1 removed
CREATE TABLE baithi (
    mamon TEXT(50) NOT NULL COLLATE NOCASE,
    mautin LONG NOT NULL,
    sbdc TEXT(20) COLLATE NOCASE,
    made TEXT(10) COLLATE NOCASE,
    traloi TEXT COLLATE NOCASE,
    locham TEXT(255) COLLATE NOCASE,
    tenfile TEXT(255) COLLATE NOCASE,
    sotrang LONG,
    sbd1 TEXT(20) COLLATE NOCASE,
    made1 TEXT(10) COLLATE NOCASE,
    traloi1 TEXT COLLATE NOCASE,
    xoa LONG NOT NULL DEFAULT 0,
    diemtotal DOUBLE,
    PRIMARY KEY (mamon, mautin)
);

-- candidate-number ranges of a subject (thieu: a missing range)
CREATE TABLE ttlo (
    mamon TEXT(50) COLLATE NOCASE,
    sbdmin LONG,
    sbdmax LONG,
    thieu BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0
);

-- Jet's saved queries read as tables

-- a paper's questions: the standard paper (PaperID = SubjectID, in TestOrderNo order, answers as written)
-- and each shuffled paper (SwapPaperQuestion)
CREATE VIEW vEPrintPaperContent AS
SELECT p.PaperID, q.QuestionID, p.OrderNo, q.GroupYN, q.ChildYN, q.NoOfChildren, q.SkipAnswersYN,
    q.QuestionNbr, q.ChildOrderNo, q.Question, q.Answer1, q.Answer2, q.Answer3, q.Answer4, q.Answer5,
    p.a1, p.a2, p.a3, p.a4, p.a5, q.TheAnswer, q.NoOfAnswers, q.MaxAnswerLen
FROM Question q JOIN (
    SELECT SubjectID AS PaperID, QuestionID, TestOrderNo AS OrderNo, 1 AS a1, 2 AS a2, 3 AS a3, 4 AS a4, 5 AS a5
    FROM Question
    UNION ALL
    SELECT PaperID, QuestionID, OrderNo, Answer1, Answer2, Answer3, Answer4, Answer5
    FROM SwapPaperQuestion) p ON p.QuestionID = q.QuestionID;

CREATE VIEW vEPaperInfoAll AS
SELECT p.PaperID, p.PaperNbr, s.ExecuteDate, s.ExecuteTime, s.ExecutingTimeAmt
FROM Subject s JOIN (
    SELECT SubjectID AS PaperID, '' AS PaperNbr, SubjectID FROM Subject
    UNION ALL
    SELECT PaperID, PaperNbr, SubjectID FROM SwapPaper) p ON p.SubjectID = s.SubjectID;

CREATE VIEW vStdQuestionGroup AS
SELECT SubjectID AS PaperID, GroupNo, TestOrderNo AS OrderNo, QuestionID
FROM Question;

CREATE VIEW vSwapQuestionGroup AS
SELECT w.PaperID, q.GroupNo, w.OrderNo, w.QuestionID
FROM SwapPaperQuestion w JOIN Question q ON q.QuestionID = w.QuestionID;

-- without SkipAnswersYN and GroupNo: callers add them from Question
CREATE VIEW vESwapPaperQuestionAll AS
SELECT w.PaperID, w.QuestionID, w.OrderNo, w.Answer1, w.Answer2, w.Answer3, w.Answer4, w.Answer5,
    q.QuestionNbr, q.GroupYN, q.ChildYN, q.ChildSwapYN, q.ParentID, q.NoOfAnswers, q.TheAnswer,
    q.Answer1SwapYN, q.Answer2SwapYN, q.Answer3SwapYN, q.Answer4SwapYN, q.Answer5SwapYN
FROM SwapPaperQuestion w JOIN Question q ON q.QuestionID = w.QuestionID;

CREATE VIEW vQuestionInfo AS
SELECT q.QuestionID, q.QuestionNbr, s.Descr AS SubjDescr, NULL AS f_phanban, q.TheAnswer,
    NULL AS AuthorName, q.InputDate, NULL AS ApprovedDate, NULL AS ApprovedBy, NULL AS LockedDate,
    NULL AS LUpdateDate, NULL AS LUpdateName, NULL AS ActiveSetDate, NULL AS ActiveSetBy, q.NoOfAnswers,
    q.Answer1SwapYN, q.Answer2SwapYN, q.Answer3SwapYN, q.Answer4SwapYN, q.Answer5SwapYN,
    q.DiffLvlSubjective, q.DiffLvlAvgStat, q.DistincLvlSubjective, q.DistincLvlAvgStat, NULL AS TotalStatSample
FROM Question q LEFT JOIN Subject s ON s.SubjectID = q.SubjectID;

-- sbd, made, traloi: the correction when there is one; traloi0: as scanned; the last six columns are
-- worked out by the marking screens
CREATE VIEW vBaithi AS
SELECT mamon, mautin,
    IIF(sbd1 IS NOT NULL AND sbd1 <> '', sbd1, sbdc) AS sbd,
    IIF(made1 IS NOT NULL AND made1 <> '', made1, made) AS made,
    IIF(traloi1 IS NOT NULL AND traloi1 <> '', traloi1, traloi) AS traloi,
    traloi AS traloi0, locham, tenfile, sotrang, xoa,
    0 AS slblk, 0 AS sldbl, '' AS loibl, '' AS loisbd, '' AS loitrung, '' AS loide
FROM baithi;

-- dahv: the key of paper 'made', from dapan through troncl1..5, else as stored (imported per paper)
CREATE VIEW vhoanvi AS
SELECT mamon, made, cauhoi, cautron, troncl1, troncl2, troncl3, troncl4, troncl5, dapan,
    CASE
        WHEN dapan IS NULL OR dapan = '' THEN upper(dahv)
        WHEN lower(troncl1) = lower(dapan) THEN 'A'
        WHEN lower(troncl2) = lower(dapan) THEN 'B'
        WHEN lower(troncl3) = lower(dapan) THEN 'C'
        WHEN lower(troncl4) = lower(dapan) THEN 'D'
        WHEN lower(troncl5) = lower(dapan) THEN 'E'
        ELSE upper(dapan)
    END AS dahv,
    diem
FROM hoanvi;

CREATE VIEW _SwapInfo AS
SELECT p.PaperID, s.SubjectID, s.SubjectNbr, s.Descr AS SubjDescr, p.PaperNbr AS SwPaperNbr, h.cauhoi,
    h.cautron, h.troncl1 AS Troncl1, h.troncl2 AS Troncl2, h.troncl3 AS Troncl3, h.troncl4 AS Troncl4,
    h.troncl5 AS Troncl5, h.dapan, h.dahv, h.diem
FROM hoanvi h JOIN Subject s ON s.SubjectNbr = h.mamon
    JOIN SwapPaper p ON p.SubjectID = s.SubjectID AND p.PaperNbr = h.made;

CREATE VIEW _StdAnswer AS
SELECT q.SubjectID AS PaperID, s.SubjectNbr, s.Descr AS SubjDescr, q.QuestionID, q.QuestionNbr,
    ROW_NUMBER() OVER (PARTITION BY q.SubjectID ORDER BY q.TestOrderNo, q.QuestionNbr) AS cauhoi,
    CASE WHEN q.TheAnswer BETWEEN 1 AND 5 THEN char(64 + q.TheAnswer) ELSE '' END AS dapan
FROM Question q JOIN Subject s ON s.SubjectID = q.SubjectID
WHERE q.GroupYN = 0;

-- the keys already given to marking, per question and per paper
CREATE VIEW ____ExportDapan AS
SELECT DISTINCT mamon, cauhoi, dapan FROM hoanvi WHERE dapan IS NOT NULL AND dapan <> '';

CREATE VIEW ____ExportDethi AS
SELECT DISTINCT mamon, made FROM hoanvi;

-- McTest's standard and sample papers: in McMIX both are the subject
CREATE VIEW StdPaper AS
SELECT SubjectID AS PaperID, SubjectID AS SamplePaperID
FROM Subject;

CREATE VIEW SamplePaper AS
SELECT SubjectID AS PaperID,
    COALESCE((SELECT max(NoOfAnswers) FROM Question q WHERE q.SubjectID = s.SubjectID), 4) AS NoOfAnswers,
    0 AS OptSwapStrategy
FROM Subject s;

-- Jet's stored queries, run by "Exec name args" or CommandType.StoredProcedure: ?N is argument N

CREATE TABLE StoredProc (
    Name TEXT(64) NOT NULL COLLATE NOCASE PRIMARY KEY,
    SqlText TEXT
);

-- (mamon, made): drop the swap formula of paper 'made'
INSERT INTO StoredProc VALUES ('proc_HoanviDel',
'DELETE FROM hoanvi WHERE mamon = ?1 AND made = ?2');

-- (mamon, made): the paper code and the swap formula of paper 'made' of subject 'mamon', from its
-- SwapPaperQuestion rows and the questions' keys; a combined question's heading is not numbered
INSERT INTO StoredProc VALUES ('proc_HoanviAdd',
'INSERT OR IGNORE INTO dethi (mamon, made) VALUES (?1, ?2);
INSERT INTO hoanvi (mamon, made, cauhoi, cautron, troncl1, troncl2, troncl3, troncl4, troncl5, dapan, dahv, diem)
SELECT ?1, ?2, std.cauhoi, w.cautron,
    char(96 + w.Answer1), char(96 + w.Answer2), char(96 + w.Answer3), char(96 + w.Answer4), char(96 + w.Answer5),
    CASE WHEN q.TheAnswer BETWEEN 1 AND 5 THEN char(64 + q.TheAnswer) ELSE '''' END,
    CASE q.TheAnswer WHEN 0 THEN '''' WHEN w.Answer1 THEN ''A'' WHEN w.Answer2 THEN ''B'' WHEN w.Answer3 THEN ''C''
        WHEN w.Answer4 THEN ''D'' WHEN w.Answer5 THEN ''E'' ELSE '''' END,
    10.0 / w.n
FROM (SELECT x.QuestionID, x.Answer1, x.Answer2, x.Answer3, x.Answer4, x.Answer5,
        ROW_NUMBER() OVER (ORDER BY x.OrderNo) AS cautron, COUNT(*) OVER () AS n
    FROM SwapPaperQuestion x JOIN SwapPaper p ON p.PaperID = x.PaperID
        JOIN Question y ON y.QuestionID = x.QuestionID
        JOIN Subject s ON s.SubjectID = y.SubjectID
    WHERE s.SubjectNbr = ?1 AND p.PaperNbr = ?2 AND y.GroupYN = 0) w
JOIN (SELECT y.QuestionID, ROW_NUMBER() OVER (ORDER BY y.TestOrderNo, y.QuestionNbr) AS cauhoi
    FROM Question y JOIN Subject s ON s.SubjectID = y.SubjectID
    WHERE s.SubjectNbr = ?1 AND y.GroupYN = 0) std ON std.QuestionID = w.QuestionID
JOIN Question q ON q.QuestionID = w.QuestionID');

-- (new subject, subject copied): the new subject takes the other's options
INSERT INTO StoredProc VALUES ('proc_CopySubject',
'UPDATE Subject SET (Prefix, NoOfAnswersMin, NoOfAnswersMax, Double1, TemplateID, HeaderID, FooterID,
    Text1, Text2, Text3, Text4, Text5, ExecuteDate, ExecuteTime, ExecutingTimeAmt, RoundMode, MarkOpt,
    From1, NoQuest1, From2, NoQuest2, SkipSwap, filemau, pfsbd, pnsbd, pfmade, pnmade, pftraloi, pntraloi,
    pfimage, pnimage, pblank, pdouble, cblank, cdouble, clogic, f_comucdo) =
    (SELECT Prefix, NoOfAnswersMin, NoOfAnswersMax, Double1, TemplateID, HeaderID, FooterID,
    Text1, Text2, Text3, Text4, Text5, ExecuteDate, ExecuteTime, ExecutingTimeAmt, RoundMode, MarkOpt,
    From1, NoQuest1, From2, NoQuest2, SkipSwap, filemau, pfsbd, pnsbd, pfmade, pnmade, pftraloi, pntraloi,
    pfimage, pnimage, pblank, pdouble, cblank, cdouble, clogic, f_comucdo FROM Subject WHERE SubjectID = ?2)
WHERE SubjectID = ?1 AND EXISTS (SELECT 1 FROM Subject WHERE SubjectID = ?2)');

-- Rows there from the start: the demo exam, the default print template, header and footer
-- (the template's Word document and the header/footer texts are empty)

INSERT INTO HFFT (HFFTID, Descr, HeaderYN, Content) VALUES
    ('{b13ccdf4-9a84-4c56-8904-3f08542c62e4}', 'DefaultHeader', 1, X''),
    ('{cad33ce7-4f14-4146-8102-1c0a7e17bd81}', 'DefaultFooter', 0, X'');

INSERT INTO PrintTemplate (TemplateID, Descr, Content, ParQSpaceBefore, ParMQSpaceBefore, ParQLeftIndent,
    ParMQLeftIndent, ParFontSize, ParFontName, HeaderID, FooterID) VALUES
    ('{d5265673-0412-422e-999a-8300e2b68611}', 'DefaultTemplate', X'', 0, 0, 0, 0, 12, 'Times New Roman',
    '{b13ccdf4-9a84-4c56-8904-3f08542c62e4}', '{cad33ce7-4f14-4146-8102-1c0a7e17bd81}');

INSERT INTO Exam (ExamID, ExamNbr, Descr, UsingGroupYN, Notes, Version) VALUES
    ('{2eb3f01c-5f6b-41cd-a86d-9f75471924b5}', 'SAMPLE', 'Kỳ thi mẫu', 0, '', '0701');
