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
    LevelId varchar(5) Not Null Default '2'
);

Create Table tblStudents (
    StudentId serial Primary Key,
    StudentName varchar(100) Not Null
);

Create Table tblRollNumbers (
    RollNo varchar(20) Primary Key,
    StudentId int Not Null References tblStudents
);

-- Groups and their members: a member is a row whose ParentId is its group.
Create Table tblGroups (
    GroupId serial Primary Key,
    GroupName varchar(100) Not Null,
    ParentId int References tblGroups,
    Mobile varchar(15)
);
