-- Sample people to sign in as (the start command loads this into a new database; the tests make their own).
Insert Into tblDepartments (DepartmentName) Values ('Computer Science'), ('Electronics'), ('Administration');
Insert Into tblEmployees (EmployeeCode, EmployeeName, DepartmentId, Designation, CellPhone, EmailId, EmployeeType, DateOfBirth, LevelId) Values
    ('E001', 'Ravi Kumar', 3, 'Principal', '9848000001', 'ravi@capce.example', 'T', '1970-03-15', '1'),
    ('E002', 'Lakshmi Devi', 1, 'Professor', '9848000002', 'lakshmi@capce.example', 'T', '1978-12-13', '2'),
    ('E003', 'Suresh Reddy', 1, 'Assistant Professor', '9848000003', 'suresh@capce.example', 'T', '1985-07-01', '2'),
    ('E004', 'Anitha Rao', 2, 'Associate Professor', '9848000004', 'anitha@capce.example', 'T', '1982-12-13', '2'),
    ('E005', 'Mohan Das', 1, 'Lab Assistant', '9848000005', 'mohan@capce.example', 'N', '1990-01-20', '2');
Insert Into tblCourses (CourseName) Values ('B.Tech'), ('MBA');
Insert Into tblBranches (CourseId, BranchName) Values (1, 'Computer Science'), (1, 'Electronics'), (2, 'Finance');
Insert Into tblSemesters (CourseId, SemesterName) Values (1, 'I-I'), (1, 'I-II'), (1, 'II-I'), (1, 'II-II'), (2, 'I'), (2, 'II');
Insert Into tblSections (SectionName) Values ('A'), ('B');
Insert Into tblCastes (CasteName) Values ('OC'), ('BC'), ('SC');
Insert Into tblHostels (HostelName) Values ('Boys Hostel'), ('Girls Hostel');
Insert Into tblHostelRooms Values (1, '101'), (1, '102'), (2, '201');
Insert Into tblRoutes (RouteNo) Values ('R1'), ('R2');
Insert Into tblHalts (RouteId, HaltName) Values (1, 'Ameerpet'), (1, 'Kukatpally'), (2, 'Dilsukhnagar');
Insert Into tblStudents (StudentName, DateOfBirth, Gender, MobileNumber, EmailId, CasteId, StudentType, HostelId, RoomNo, RouteId, HaltId, Scholarship) Values
    ('Kiran Naidu', '2003-12-13', 'M', '9849200001', 'kiran@students.example', 1, 'H', 1, '101', Null, Null, false),
    ('Priya Sharma', '2003-05-02', 'F', '9849200002', 'priya@students.example', 2, 'D', Null, Null, 1, 2, true),
    ('Arjun Varma', '2004-12-13', 'M', '9849200003', 'arjun@students.example', 3, 'D', Null, Null, 2, 3, false),
    ('Meena Kumari', '2002-08-21', 'F', '9849200004', 'meena@students.example', 2, 'H', 2, '201', Null, Null, false);
Insert Into tblRollNumbers (RollNo, StudentId, CourseId, BranchId, SemesterId, SectionId, Batch, YearId, StudentStatus) Values
    ('21CS001', 1, 1, 1, 3, 1, 2021, 2, 'R'), ('21CS002', 2, 1, 1, 3, 1, 2021, 2, 'R'), ('21EC001', 3, 1, 2, 3, 1, 2021, 2, 'R'),
    ('20CS007', 4, 1, 1, 3, 1, 2020, 2, 'D');
Insert Into tblParents (StudentId, FatherName, MobileNumber, MotherMobileNumber, EmailId, PermanentAddress, CorrespondenceAddress) Values
    (1, 'Ramesh Naidu', '9849100001', '9849110001', 'ramesh@parents.example', E'4-12, Gandhi Nagar\r\nGuntur 522002', E'Room 101, Boys Hostel\r\nCAP College'),
    (2, 'Vijay Sharma', '9849100002', Null, 'vijay@parents.example', E'Plot 9, MG Road\r\nSecunderabad 500003', E'Plot 9, MG Road\r\nSecunderabad 500003'),
    (3, 'Srinivas Varma', '9849100003', '9849110003', 'srinivas@parents.example', E'2-5, Main Street\r\nVijayawada 520001', E'Flat 3, Dilsukhnagar\r\nHyderabad 500060'),
    (4, 'Gopal Rao', '9849100004', Null, 'gopal@parents.example', E'7-1, Temple Road\r\nWarangal 506002', E'Room 201, Girls Hostel\r\nCAP College');
Insert Into tblRevenues (RevenueName) Values ('Tuition Fee'), ('Bus Fee'), ('Hostel Fee');
Insert Into tblFeeDues Values (1, 2, 1, 15000), (1, 2, 3, 8000), (1, 1, 1, 5000), (2, 2, 2, 3000), (3, 2, 1, 0);
Update tblStudents Set AdmissionNo = 'A2021-' || StudentId, Nationality = 'Indian', Religion = 'Hindu', DateOfJoining = '2021-08-16', BloodGroup = 'O+';
Insert Into tblStudentEducation (StudentId, TBoard, TInstitution, TYop, TTotalMarks, TObtained, IBoard, IInstitution, IYop, ITotalMarks, IObtained) Values
    (1, 'SSC AP', 'ZP High School, Guntur', 2019, 600, 540, 'BIE AP', 'Sri Chaitanya, Guntur', 2021, 1000, 912),
    (2, 'CBSE', 'Kendriya Vidyalaya', 2019, 500, 455, 'CBSE', 'Kendriya Vidyalaya', 2021, 500, 430);
Update tblParents Set FatherOccupation = 'Farmer', MotherName = 'Sarala', PDistrict = 'Guntur', PState = 'Andhra Pradesh', PAPin = '522002' Where StudentId = 1;
-- Alumni of the 2019 batch, and where they went.
Insert Into tblStudents (StudentName, Gender, MobileNumber, EmailId) Values ('Ravi Teja', 'M', '9849300001', 'raviteja@alumni.example'),
    ('Sneha Reddy', 'F', '9849300002', 'sneha@alumni.example');
Insert Into tblRollNumbers (RollNo, StudentId, CourseId, BranchId, SemesterId, Batch, YearId, StudentStatus) Values
    ('19CS011', 5, 1, 1, 4, 2019, 4, 'P'), ('19CS012', 6, 1, 1, 4, 2019, 4, 'P');
Insert Into tblParents (StudentId, FatherName, MobileNumber) Values (5, 'Nageswara Rao', '9849100005'), (6, 'Krishna Reddy', '9849100006');
Insert Into tblAlumniLookups (LookupType, LookupName) Values ('Company', 'Infosys'), ('Company', 'Tcs'), ('Designation', 'Software Engineer'),
    ('Course', 'M.Tech'), ('College', 'Iit Hyderabad'), ('Location', 'Hyderabad'), ('Location', 'Bengaluru');
Insert Into tblAlumniHistory (StudentId, PresentStatus, CompanyId, DesignationId, Experience, Package, LocationId, JoinDate) Values
    (5, 'W', 1, 3, 2, 650000, 7, '2023-07-01');
Insert Into tblAlumniHistory (StudentId, PresentStatus, HigherCourseId, CollegeId, LocationId, JoinDate) Values
    (6, 'S', 4, 5, 6, '2023-08-01');
-- A day's attendance and an internal exam of II-I Computer Science, section A.
Insert Into tblSubjects (CourseId, BranchId, SemesterId, SubjectName, SubjectType) Values
    (1, 1, 3, 'Data Structures', 'T'), (1, 1, 3, 'Digital Logic', 'T'), (1, 1, 3, 'DS Lab', 'L'), (1, 1, 3, 'Economics', 'Z');
Insert Into tblElectiveStudents Values (4, 1);
Insert Into tblPeriodAttendance (BranchId, SemesterId, SectionId, DOA, PeriodNo, SubjectId, BatchId) Values
    (1, 3, 1, '2026-12-12', 1, 1, 0), (1, 3, 1, '2026-12-12', 2, 2, 0), (1, 3, 1, '2026-12-12', 3, 4, 0), (1, 3, 1, '2026-12-12', -1, 1, 0);
Insert Into tblPeriodAbsentees Values (1, 1), (2, 1), (2, 2), (3, 2), (4, 2);
Insert Into tblInternalExams (CourseId, SemesterId, ExamName) Values (1, 3, 'Mid-I'), (1, 3, 'Mid-II');
Insert Into tblExamSubjects (ExamId, BranchId, SemesterId, SubjectId, ExamDate) Values (1, 1, 3, 1, '2026-10-10'), (1, 1, 3, 2, '2026-10-11');
Insert Into tblExamAbsentees Values (1, 2), (2, 2), (2, 1);
-- Internal and external marks of II-I Computer Science; a student whose roll number is all digits, for the marks SMS.
Update tblSubjects Set ShortForm = 'DS', SubjectCode = 'CS201' Where SubjectName = 'Data Structures';
Update tblSubjects Set ShortForm = 'DL', SubjectCode = 'CS202' Where SubjectName = 'Digital Logic';
Update tblSubjects Set ShortForm = 'DSL', SubjectCode = 'CS203' Where SubjectName = 'DS Lab';
Update tblSubjects Set ShortForm = 'ECO', SubjectCode = 'HS201' Where SubjectName = 'Economics';
Update tblBranches Set BranchCode = 'CSE' Where BranchId = 1;
Update tblRollNumbers Set LabBatchId = 1 Where RollNo In ('21CS001', '21CS002');
Insert Into tblPeriodAttendance (BranchId, SemesterId, SectionId, DOA, PeriodNo, SubjectId, BatchId) Values
    (1, 3, 1, '2026-12-11', 1, 1, 0), (1, 3, 1, '2026-12-11', 2, 2, 0), (1, 3, 1, '2026-12-11', 3, 3, 1);
Insert Into tblPeriodAbsentees Values (5, 2), (7, 1);
Insert Into tblInternalMarks Values (1, 1, 21), (1, 2, -1), (2, 1, 18), (2, 2, 23);
Insert Into tblStudents (StudentName, Gender, MobileNumber, AdmissionNo) Values ('Harsha Vardhan', 'M', '9849200007', 'A2021-7');
Insert Into tblRollNumbers (RollNo, StudentId, CourseId, BranchId, SemesterId, SectionId, Batch, YearId, LabBatchId) Values ('2105001', 7, 1, 1, 3, 1, 2021, 2, 1);
Insert Into tblParents (StudentId, FatherName, MobileNumber) Values (7, 'Venkat Rao', '9849100007');
Insert Into tblExternalMarks (StudentId, SemesterId, SubjectId, IMarks, EMarks, Total, TotalMaxMarks, Credits, Grade, Result, HeldIn) Values
    (1, 3, 1, 22, 51, 73, 100, 3, 'A', 'P', 'Nov-2026'), (1, 3, 2, 20, 30, 50, 100, 3, 'C', 'P', 'Nov-2026'),
    (7, 3, 1, 23, 60, 83, 100, 3, 'A', 'P', 'Nov-2026'), (7, 3, 2, 19, -1, 19, 100, 0, 'F', 'F', 'Nov-2026');
Insert Into tblOldExternalMarks Values (1, 3, 1, 48, 20, 3), (1, 3, 2, -1, 18, 0), (2, 3, 1, 55, 21, 3), (2, 3, 2, 44, 19, 3);
