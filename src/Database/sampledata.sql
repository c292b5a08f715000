-- Sample people to sign in as (the start command loads this into a new database; the tests make their own).
Insert Into tblDepartments (DepartmentName) Values ('Computer Science'), ('Electronics'), ('Administration');
Insert Into tblEmployees (EmployeeCode, EmployeeName, DepartmentId, LevelId) Values
    ('E001', 'Ravi Kumar', 3, '1'),
    ('E002', 'Lakshmi Devi', 1, '2'),
    ('E003', 'Suresh Reddy', 1, '2'),
    ('E004', 'Anitha Rao', 2, '2');
Insert Into tblStudents (StudentName) Values ('Kiran Naidu'), ('Priya Sharma'), ('Arjun Varma');
Insert Into tblRollNumbers (RollNo, StudentId) Values ('21CS001', 1), ('21CS002', 2), ('21EC001', 3);
