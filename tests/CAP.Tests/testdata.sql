-- The people and classes that the tests work on (test.sh loads it into cap_test).
Insert Into tblDepartments (DepartmentId, DepartmentName) Values (1, 'Computer Science'), (2, 'Administration');
Insert Into tblEmployees (EmployeeId, EmployeeCode, EmployeeName, DepartmentId, Designation, CellPhone, EmailId, EmployeeType, DateOfBirth, LevelId) Values
    (1, 'E001', 'Ravi Kumar', 2, 'Principal', '9848000001', 'ravi@test.example', 'T', '1970-03-15', '1'),
    (2, 'E002', 'Lakshmi Devi', 1, 'Professor', '9848000002', 'lakshmi@test.example', 'T', '1978-12-13', '2'),
    (3, 'E003', 'Suresh Reddy', 1, 'Lecturer', '9848000003', 'suresh@test.example', 'T', '1985-07-01', '2'),
    (4, 'E004', 'Mohan Das', 1, 'Lab Assistant', '9848000004', 'mohan@test.example', 'N', '1990-12-13', '2');
Insert Into tblCourses (CourseId, CourseName) Values (1, 'B.Tech');
Insert Into tblBranches (BranchId, CourseId, BranchName) Values (1, 1, 'CSE'), (2, 1, 'ECE');
Insert Into tblSemesters (SemesterId, CourseId, SemesterName) Values (1, 1, 'I-I'), (2, 1, 'I-II');
Insert Into tblSections (SectionId, SectionName) Values (1, 'A'), (2, 'B');
Insert Into tblCastes (CasteId, CasteName) Values (1, 'OC'), (2, 'BC');
Insert Into tblHostels (HostelId, HostelName) Values (1, 'Boys Hostel');
Insert Into tblHostelRooms Values (1, '101'), (1, '102');
Insert Into tblRoutes (RouteId, RouteNo) Values (1, 'R1');
Insert Into tblHalts (HaltId, RouteId, HaltName) Values (1, 1, 'Ameerpet');
Insert Into tblStudents (StudentId, StudentName, DateOfBirth, Gender, MobileNumber, EmailId, CasteId, StudentType, HostelId, RoomNo, RouteId, HaltId, Scholarship) Values
    (1, 'Kiran Naidu', '2003-12-13', 'M', '9849200001', 'kiran@test.example', 1, 'H', 1, '101', Null, Null, false),
    (2, 'Priya Sharma', '2003-05-02', 'F', '9849200002', 'priya@test.example', 2, 'D', Null, Null, 1, 1, true),
    (3, 'Arjun Varma', '2004-07-01', 'M', '9849200003', Null, 2, 'H', 1, '102', Null, Null, false),
    (4, 'Meena Kumari', '2002-08-21', 'F', '9849200004', Null, 1, 'D', Null, Null, 1, 1, false);
Insert Into tblRollNumbers (RollNo, StudentId, CourseId, BranchId, SemesterId, SectionId, Batch, YearId, StudentStatus) Values
    ('21CS001', 1, 1, 1, 1, 1, 2021, 2, 'R'), ('21CS002', 2, 1, 1, 2, 1, 2021, 2, 'R'), ('21EC001', 3, 1, 2, 1, 2, 2021, 2, 'R'),
    ('20CS007', 4, 1, 1, 1, 1, 2020, 2, 'D');
Insert Into tblParents (StudentId, FatherName, MobileNumber, MotherMobileNumber, EmailId, PermanentAddress, CorrespondenceAddress) Values
    (1, 'Ramesh Naidu', '9849100001', Null, 'ramesh@test.example', E'4-12, Gandhi Nagar\r\nGuntur', 'Boys Hostel'),
    (2, 'Vijay Sharma', '9849100002', Null, 'vijay@test.example', E'Plot 9, MG Road\r\nSecunderabad', 'MG Road'),
    (3, 'Srinivas Varma', Null, '9849110003', 'srinivas@test.example', 'Main Street, Vijayawada', 'Dilsukhnagar');
Insert Into tblRevenues (RevenueId, RevenueName) Values (1, 'Tuition Fee'), (2, 'Bus Fee');
Insert Into tblFeeDues Values (1, 2, 1, 15000), (1, 1, 1, 5000), (2, 2, 2, 3000), (3, 2, 1, 0), (3, 2, 2, 700);
Insert Into tblStudentEducation (StudentId, TBoard, TTotalMarks, TObtained, DTotalMarks, DObtained) Values (1, 'SSC AP', 600, 540, 1000, 750);
Insert Into tblStudents (StudentId, StudentName, MobileNumber) Values (5, 'Ravi Teja', '9849300001'), (6, 'Sneha Reddy', '9849300002'), (7, 'Anil Kumar', Null);
Insert Into tblRollNumbers (RollNo, StudentId, CourseId, BranchId, SemesterId, Batch, StudentStatus) Values
    ('19CS011', 5, 1, 1, 2, 2019, 'P'), ('19CS012', 6, 1, 1, 2, 2019, 'P'), ('19EC013', 7, 1, 2, 2, 2019, 'P');
Insert Into tblParents (StudentId, FatherName, MobileNumber) Values (5, 'Nageswara Rao', '9849100005'), (6, 'Krishna Reddy', '9849100006');
Insert Into tblAlumniLookups (LookupId, LookupType, LookupName) Values (1, 'Company', 'Infosys'), (2, 'Location', 'Hyderabad'), (3, 'Course', 'M.Tech');
Select setval('tblalumnilookups_lookupid_seq', 3);
Insert Into tblSubjects (SubjectId, CourseId, BranchId, SemesterId, SubjectName, SubjectType) Values
    (1, 1, 1, 1, 'Data Structures', 'T'), (2, 1, 1, 1, 'Digital Logic', 'T'), (3, 1, 1, 1, 'DS Lab', 'L'), (4, 1, 1, 1, 'Economics', 'Z');
Insert Into tblElectiveStudents Values (4, 1);
Insert Into tblPeriodAttendance (AttendanceId, BranchId, SemesterId, SectionId, DOA, PeriodNo, SubjectId, BatchId) Values
    (1, 1, 1, 1, '2026-12-12', 1, 1, 0), (2, 1, 1, 1, '2026-12-12', 2, 4, 0), (3, 1, 1, 1, '2026-12-12', 3, 3, 2);
Insert Into tblPeriodAbsentees Values (1, 1), (2, 1), (3, 1);
Update tblRollNumbers Set LabBatchId = 1 Where RollNo = '21CS001';
Insert Into tblInternalExams (ExamId, CourseId, SemesterId, ExamName) Values (1, 1, 1, 'Mid-I');
Insert Into tblExamSubjects (SerialNo, ExamId, BranchId, SemesterId, SubjectId) Values (1, 1, 1, 1, 1), (2, 1, 1, 1, 2);
Insert Into tblExamAbsentees Values (2, 1);
Update tblSubjects Set ShortForm = Case SubjectId When 1 Then 'DS' When 2 Then 'DL' When 3 Then 'DSL' Else 'ECO' End;
Update tblBranches Set BranchCode = 'CSE' Where BranchId = 1;
Insert Into tblStudents (StudentId, StudentName, MobileNumber, AdmissionNo) Values (8, 'Harsha Vardhan', '9849200008', 'A21-8');
Insert Into tblRollNumbers (RollNo, StudentId, CourseId, BranchId, SemesterId, SectionId, Batch, LabBatchId) Values ('2105001', 8, 1, 1, 1, 1, 2021, 1);
Insert Into tblParents (StudentId, FatherName, MobileNumber) Values (8, 'Venkat Rao', '9849100008');
Insert Into tblInternalMarks Values (1, 1, 21), (1, 8, -1), (2, 1, 18);
Insert Into tblExternalMarks (StudentId, SemesterId, SubjectId, IMarks, EMarks, Total, TotalMaxMarks, Credits, Grade, Result, HeldIn) Values
    (1, 1, 1, 22, 51, 73, 100, 3, 'A', 'P', 'Nov-2026'), (1, 1, 2, 20, 30, 50, 100, 3, 'C', 'P', 'Nov-2026'),
    (8, 1, 1, 23, 60, 83, 100, 3, 'A', 'P', 'Nov-2026'), (8, 1, 2, 19, -1, 19, 100, 0, 'F', 'F', 'Nov-2026');
Insert Into tblOldExternalMarks Values (1, 1, 1, 48, 20, 3), (1, 1, 2, -1, 18, 0);
