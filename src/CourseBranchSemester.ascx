<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="CourseBranchSemester.ascx.cs" Inherits="CourseBranchSemester" %>
<span class="label">Course</span>
<select id="<%= ClientID %>_ddlCourse" name="<%= UniqueID %>$ddlCourse" class="cmbField" onchange="_cbsCourseChange();<%= CourseMethods %>"><option value="0">-Select-</option><%= CourseOptions %></select>
<span class="label">Branch</span>
<select id="<%= ClientID %>_ddlBranch" name="<%= UniqueID %>$ddlBranch" class="cmbField" onchange="<%= BranchMethods %>"><option value="0">-All-</option><%= BranchOptions %></select>
<span class="label">Semester</span>
<select id="<%= ClientID %>_ddlSemester" name="<%= UniqueID %>$ddlSemester" class="cmbField" onchange="<%= SemesterMethods %>"><option value="0">-Select-</option><%= SemesterOptions %></select>
<span class="label">Section</span>
<select id="<%= ClientID %>_ddlSection" name="<%= UniqueID %>$ddlSection" class="cmbField" onchange="<%= SectionMethods %>"><option value="0">-All-</option><%= SectionOptions %></select>
<script type="text/javascript">
    // Branches and semesters of every course: [id, courseId, name].
    var _cbsBranches = <%= BranchesJson %>, _cbsSemesters = <%= SemestersJson %>;

    function _cbsCourseChange() {
        var courseId = _getCourseId();
        _fillChooser("#<%= ClientID %>_ddlBranch", _cbsBranches, courseId);
        _fillChooser("#<%= ClientID %>_ddlSemester", _cbsSemesters, courseId);
    }

    // The chosen course, branch, semester and section (0: none or all), and their names.
    function _getCourseId() { return parseInt($("#<%= ClientID %>_ddlCourse").val()); }
    function _getBranchId() { return parseInt($("#<%= ClientID %>_ddlBranch").val()); }
    function _getSemesterId() { return parseInt($("#<%= ClientID %>_ddlSemester").val()); }
    function _getSectionId() { return parseInt($("#<%= ClientID %>_ddlSection").val()); }
    function _getChosenName(chooser) { return $("#<%= ClientID %>_ddl" + chooser + " option:selected").text(); }
</script>
