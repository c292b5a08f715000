<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="WUCCourseBranch.ascx.cs" Inherits="WUCCourseBranch" %>
<span class="label">Course</span>
<select id="ddlCourse" class="cmbField" onchange="_wucCourseChange()"><option value="0">-Select-</option><%= CourseOptions %></select>
<span class="label">Branch</span>
<select id="ddlBranch" class="cmbField"><option value="0">-All-</option></select>
<span class="label">Semester</span>
<select id="ddlSemester" class="cmbField"><option value="0">-All-</option></select>
<script type="text/javascript">
    // Branches and semesters of every course: [id, courseId, name].
    var _wucBranches = <%= BranchesJson %>, _wucSemesters = <%= SemestersJson %>;

    function _wucCourseChange() {
        var courseId = $("#ddlCourse").val();
        _fillChooser("#ddlBranch", _wucBranches, courseId);
        _fillChooser("#ddlSemester", _wucSemesters, courseId);
    }
</script>
