/// <summary>
/// Ajax methods that several pages share; each page that calls one registers this type.
/// </summary>
public class AjaxGeneral
{
}
