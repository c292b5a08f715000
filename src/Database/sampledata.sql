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
Insert Into tblStudents (StudentName, DateOfBirth) Values ('Kiran Naidu', '2003-12-13'), ('Priya Sharma', '2003-05-02'), ('Arjun Varma', '2004-12-13');
Insert Into tblRollNumbers (RollNo, StudentId, CourseId, BranchId, SemesterId, SectionId) Values
    ('21CS001', 1, 1, 1, 3, 1), ('21CS002', 2, 1, 1, 3, 1), ('21EC001', 3, 1, 2, 3, 1);
Insert Into tblParents (StudentId, FatherName, MobileNumber, EmailId) Values
    (1, 'Ramesh Naidu', '9849100001', 'ramesh@parents.example'),
    (2, 'Vijay Sharma', '9849100002', 'vijay@parents.example'),
    (3, 'Srinivas Varma', '9849100003', 'srinivas@parents.example');
