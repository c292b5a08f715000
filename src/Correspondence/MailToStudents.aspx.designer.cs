public partial class Correspondence_MailToStudents
{
    protected global::Subgurim.Controles.FileUploaderAJAX FileUploaderAJAX1;
}
