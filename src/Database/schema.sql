-- The Correspondence module's tables on PostgreSQL (unquoted names fold to lower case).

Create Table tblDepartments (
    DepartmentId serial Primary Key,
    DepartmentName varchar(100) Not Null
);

Create Table tblEmployees (
    EmployeeId serial Primary Key,
    EmployeeCode varchar(20) Not Null Unique,
    EmployeeName varchar(100) Not Null,
    DepartmentId int References tblDepartments,
    Designation varchar(50),
    CellPhone varchar(15),
    EmailId varchar(100),
    EmployeeType char(1) Not Null Default 'T', -- T teaching, N non-teaching
    DateOfBirth date,
    LevelId varchar(5) Not Null Default '2'
);

Create Table tblCourses (
    CourseId serial Primary Key,
    CourseName varchar(50) Not Null,
    ExamSystem char(1) Not Null Default 'M' -- M marks, G grades
);

Create Table tblBranches (
    BranchId serial Primary Key,
    CourseId int Not Null References tblCourses,
    BranchName varchar(100) Not Null,
    BranchCode varchar(10)
);

Create Table tblSemesters (
    SemesterId serial Primary Key,
    CourseId int Not Null References tblCourses,
    SemesterName varchar(20) Not Null
);

Create Table tblSections (
    SectionId serial Primary Key,
    SectionName varchar(10) Not Null
);

Create Table tblCastes (
    CasteId serial Primary Key,
    CasteName varchar(50) Not Null
);

Create Table tblHostels (
    HostelId serial Primary Key,
    HostelName varchar(100) Not Null
);

Create Table tblHostelRooms (
    HostelId int Not Null References tblHostels,
    RoomNo varchar(10) Not Null,
    Primary Key (HostelId, RoomNo)
);

Create Table tblRoutes (
    RouteId serial Primary Key,
    RouteNo varchar(20) Not Null
);

Create Table tblHalts (
    HaltId serial Primary Key,
    RouteId int Not Null References tblRoutes,
    HaltName varchar(100) Not Null
);

-- StudentType: H hosteller (HostelId, RoomNo), D day scholar (RouteId, HaltId of the college bus).
Create Table tblStudents (
    StudentId serial Primary Key,
    StudentName varchar(100) Not Null,
    DateOfBirth date,
    Gender char(1) Not Null Default 'M',
    MobileNumber varchar(15),
    EmailId varchar(100),
    CasteId int References tblCastes,
    StudentType char(1) Not Null Default 'D',
    HostelId int References tblHostels,
    RoomNo varchar(10),
    RouteId int References tblRoutes,
    HaltId int References tblHalts,
    Scholarship boolean Not Null Default false,
    AdmissionNo varchar(20),
    Nationality varchar(30),
    Religion varchar(30),
    DateOfJoining date,
    EntranceType varchar(30),
    EAMCETRank int,
    SeatType varchar(30),
    IdentificationMarks varchar(200),
    MotherTongue varchar(30),
    AdharCardNo varchar(20),
    RationCardNo varchar(20),
    PassportNo varchar(20),
    BankACNo varchar(30),
    BloodGroup varchar(5),
    LastStudiedInstitute varchar(100)
);

-- A student's earlier education: SSC (T), Intermediate (I), Diploma (D) and Degree (G).
Create Table tblStudentEducation (
    StudentId int Primary Key References tblStudents,
    TBoard varchar(50), TInstitution varchar(100), THtNo varchar(20), TYop int, TTotalMarks numeric(7, 2), TObtained numeric(7, 2),
    TGradePoints numeric(4, 2), TGradeLetter varchar(5),
    IBoard varchar(50), IInstitution varchar(100), IHtNo varchar(20), IYop int, ITotalMarks numeric(7, 2), IObtained numeric(7, 2),
    IGradePoints numeric(4, 2), IGradeLetter varchar(5),
    DBoard varchar(50), DInstitution varchar(100), DHTNo varchar(20), DYOP int, DTotalMarks numeric(7, 2), DObtained numeric(7, 2),
    GBoard varchar(50), GInstitution varchar(100), GHtNo varchar(20), GYOP int, GTotalMarks numeric(7, 2), GObtained numeric(7, 2)
);

Create Table tblRollNumbers (
    RollNo varchar(20) Primary Key,
    StudentId int Not Null References tblStudents,
    CourseId int References tblCourses,
    BranchId int References tblBranches,
    SemesterId int References tblSemesters,
    SectionId int References tblSections,
    Batch int,
    LabBatchId int Not Null Default 0, -- the lab batch of the class the student is in
    YearId int Not Null Default 1, -- the year of study
    StudentStatus char(1) Not Null Default 'R' -- R on the rolls, D detained, P passed out
);

-- A student's parent: the mobile number and address that SMS, mail and letters go to.
Create Table tblParents (
    StudentId int Primary Key References tblStudents,
    FatherName varchar(100),
    MobileNumber varchar(15),
    MotherMobileNumber varchar(15),
    EmailId varchar(100),
    PermanentAddress text,
    CorrespondenceAddress text,
    FatherOccupation varchar(50),
    AnnualIncome numeric(12, 2),
    FatherLandlineNumber varchar(15),
    FatherAadharNo varchar(20),
    MotherName varchar(100),
    MotherOccupation varchar(50),
    MotherEmailId varchar(100),
    MotherAadharNo varchar(20),
    PADoorNo varchar(20), PAStreet varchar(100), PVillage varchar(50), PMandal varchar(50), PDistrict varchar(50), PState varchar(50), PAPin varchar(10)
);

-- Fee heads, and what each student still owes of each, by year of study.
Create Table tblRevenues (
    RevenueId serial Primary Key,
    RevenueName varchar(100) Not Null
);

Create Table tblFeeDues (
    StudentId int Not Null References tblStudents,
    YearId int Not Null,
    RevenueId int Not Null References tblRevenues,
    BalanceAmount numeric(10, 2) Not Null,
    Primary Key (StudentId, YearId, RevenueId)
);

-- Letters and e-mails to parents (SendMode L letter, E e-mail), and each student's parent's response.
Create Table tblParentLetters (
    SerialNo serial Primary Key,
    SendMode char(1) Not Null,
    Subject varchar(200),
    Body text,
    SendDate timestamp Not Null,
    RefNo varchar(50)
);

Create Table tblParentLetterStudents (
    SerialNo int Not Null References tblParentLetters On Delete Cascade,
    StudentId int Not Null References tblStudents,
    ParentResponse text,
    Remarks text,
    Primary Key (SerialNo, StudentId)
);

-- Groups and their members: a member is a row whose ParentId is its group.
Create Table tblGroups (
    GroupId serial Primary Key,
    GroupName varchar(100) Not Null,
    ParentId int References tblGroups,
    Mobile varchar(15)
);

-- Every SMS sent: DOS the date it went (the date alone, as the log's date ranges compare it), TOS its time.
Create Table tblSMSLog (
    SMSLogId serial Primary Key,
    Code varchar(20),
    MobileNo varchar(15) Not Null,
    SendingMessage text,
    DOS date Not Null,
    TOS time Not Null,
    SendStatus varchar(200),
    SenderId int
);

-- Messages between employees (EmployeeInbox): one row a message, one row a recipient.
Create Table tblEmployeeMessages (
    MessageId serial Primary Key,
    SenderId int Not Null References tblEmployees,
    Subject varchar(200),
    MessageDesc text,
    DeptIds varchar(200),
    MessageDate timestamp Not Null
);

Create Table tblEmployeeMessageRecipients (
    MessageId int Not Null References tblEmployeeMessages On Delete Cascade,
    EmployeeId int Not Null References tblEmployees,
    IsOpen boolean Not Null Default false,
    IsDeleted boolean Not Null Default false,
    Primary Key (MessageId, EmployeeId)
);

-- Complaints and suggestions of students (PostedBy 'S') and employees ('E'; PostedById their id).
Create Table tblComplaints (
    SerialNo serial Primary Key,
    PostedBy char(1) Not Null,
    PostedById int Not Null,
    StrDescription text Not Null,
    PostedOn timestamp Not Null
);

Create Table tblSuggestions (
    SerialNo serial Primary Key,
    PostedBy char(1) Not Null,
    PostedById int Not Null,
    StrDescription text Not Null,
    PostedOn timestamp Not Null
);

-- The GSM modem the SMS pages send through: its port, baud rate and timeout.
Create Table tblModemSettings (
    PortNo int Not Null,
    BaudRate int Not Null,
    Timeout int Not Null
);
Insert Into tblModemSettings Values (1, 9600, 300);

-- Alumni: what each former student went on to, working (W: company, designation, package, experience) or studying
-- (S: course, college), and where; the names come from tblAlumniLookups by their type.
Create Table tblAlumniLookups (
    LookupId serial Primary Key,
    LookupType varchar(20) Not Null, -- Company, Designation, Course, College, Location
    LookupName varchar(100) Not Null,
    Unique (LookupType, LookupName)
);

Create Table tblAlumniHistory (
    SerialNo serial Primary Key,
    StudentId int Not Null References tblStudents,
    PresentStatus char(1) Not Null,
    CompanyId int References tblAlumniLookups,
    DesignationId int References tblAlumniLookups,
    Experience numeric(4, 1),
    Package numeric(12, 2),
    HigherCourseId int References tblAlumniLookups,
    CollegeId int References tblAlumniLookups,
    LocationId int References tblAlumniLookups,
    JoinDate date,
    EnteredBy int
);

-- Subjects of a class: SubjectType T theory, L lab, Z elective (taken by the students in tblElectiveStudents).
Create Table tblSubjects (
    SubjectId serial Primary Key,
    CourseId int Not Null References tblCourses,
    BranchId int Not Null References tblBranches,
    SemesterId int Not Null References tblSemesters,
    SubjectName varchar(100) Not Null,
    SubjectType char(1) Not Null Default 'T',
    ShortForm varchar(10),
    SubjectCode varchar(10),
    IntMaxMarks int Not Null Default 25,
    Credits numeric(3, 1) Not Null Default 3
);

Create Table tblElectiveStudents (
    ElectiveId int Not Null References tblSubjects,
    StudentId int Not Null References tblStudents,
    Primary Key (ElectiveId, StudentId)
);

-- The periods a class was taught on a day (PeriodNo -1: an extra class; BatchId 0: the whole class, else a lab
-- batch), and who was absent in each.
Create Table tblPeriodAttendance (
    AttendanceId serial Primary Key,
    BranchId int Not Null References tblBranches,
    SemesterId int Not Null References tblSemesters,
    SectionId int Not Null References tblSections,
    DOA date Not Null,
    PeriodNo int Not Null,
    SubjectId int References tblSubjects,
    BatchId int Not Null Default 0
);

Create Table tblPeriodAbsentees (
    AttendanceId int Not Null References tblPeriodAttendance On Delete Cascade,
    StudentId int Not Null References tblStudents,
    Primary Key (AttendanceId, StudentId)
);

-- Internal exams of a course's semester, each subject's sitting of one (SerialNo) for a branch, and who was absent.
Create Table tblInternalExams (
    ExamId serial Primary Key,
    CourseId int Not Null References tblCourses,
    SemesterId int Not Null References tblSemesters,
    ExamName varchar(50) Not Null,
    TheoryMarks int Not Null Default 25,
    LabMarks int Not Null Default 25
);

Create Table tblExamSubjects (
    SerialNo serial Primary Key,
    ExamId int Not Null References tblInternalExams,
    BranchId int Not Null References tblBranches,
    SemesterId int Not Null References tblSemesters,
    SubjectId int Not Null References tblSubjects,
    ExamDate date
);

Create Table tblExamAbsentees (
    SerialNo int Not Null References tblExamSubjects On Delete Cascade,
    StudentId int Not Null References tblStudents,
    Primary Key (SerialNo, StudentId)
);

-- When the SMS of a class's day attendance (SMSType D, ForDate) or marks (M, ExamId) went, and who sent them.
Create Table tblSMSSendStatus (
    SMSType char(1) Not Null,
    BranchId int Not Null,
    SemesterId int Not Null,
    SectionId int Not Null,
    ExamId int Not Null Default 0,
    ForDate date,
    SentBy int,
    SendDate timestamp Not Null
);

-- Monthly attendance percentages uploaded from the attendance sheets.
Create Table tblMonthlyAttendance (
    RollNo varchar(20) Not Null References tblRollNumbers,
    AttMonth varchar(3) Not Null,
    AttYear int Not Null,
    Percentage numeric(5, 2) Not Null,
    Primary Key (RollNo, AttMonth, AttYear)
);

-- Internal marks of a subject's sitting of an exam (Marks -1: absent).
Create Table tblInternalMarks (
    SerialNo int Not Null References tblExamSubjects On Delete Cascade,
    StudentId int Not Null References tblStudents,
    Marks int,
    Primary Key (SerialNo, StudentId)
);

-- External (university) results of a semester's subjects: marks (IMarks internal, EMarks external, -1 absent; Total)
-- with the credits earned, or grades; HeldIn the exam's month and year.
Create Table tblExternalMarks (
    StudentId int Not Null References tblStudents,
    SemesterId int Not Null References tblSemesters,
    SubjectId int Not Null References tblSubjects,
    IMarks int,
    EMarks int,
    Total int,
    TotalMaxMarks int,
    Credits numeric(3, 1),
    Grade varchar(3),
    Result char(1),
    FinalGradePoints numeric(5, 2),
    HeldIn varchar(20),
    Primary Key (StudentId, SemesterId, SubjectId)
);

-- Results kept from the exam system used before (CAPOldData).
Create Table tblOldExternalMarks (
    StudentId int Not Null References tblStudents,
    SemesterId int Not Null References tblSemesters,
    SubjectId int Not Null References tblSubjects,
    ExternalMarks int,
    InternalMarks int,
    Credits numeric(3, 1),
    Primary Key (StudentId, SemesterId, SubjectId)
);

-- The marks SMS: its template ({M} takes the marks), the SMS sent, the seed SMS of each roll number, and a log.
Create Table tblMarkSMSTemplates (
    TemplateId int Primary Key,
    TemplateText varchar(300) Not Null
);
Insert Into tblMarkSMSTemplates Values (1, 'Dear Parent, the results of your ward {M}');

Create Table tblSeedSMS (
    RollNo bigint Not Null,
    MobileNo bigint Not Null,
    Message text,
    SentOn timestamp Not Null
);

Create Table tblAppLog (
    LogId serial Primary Key,
    Source varchar(50),
    Message text,
    LoggedOn timestamp Not Null
);
