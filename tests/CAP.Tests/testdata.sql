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
Insert Into tblStudents (StudentId, StudentName, DateOfBirth) Values (1, 'Kiran Naidu', '2003-12-13'), (2, 'Priya Sharma', '2003-05-02'), (3, 'Arjun Varma', '2004-07-01');
Insert Into tblRollNumbers (RollNo, StudentId, CourseId, BranchId, SemesterId, SectionId) Values
    ('21CS001', 1, 1, 1, 1, 1), ('21CS002', 2, 1, 1, 2, 1), ('21EC001', 3, 1, 2, 1, 2);
Insert Into tblParents (StudentId, FatherName, MobileNumber, EmailId) Values
    (1, 'Ramesh Naidu', '9849100001', 'ramesh@test.example'), (2, 'Vijay Sharma', '9849100002', 'vijay@test.example'),
    (3, 'Srinivas Varma', '9849100003', 'srinivas@test.example');
