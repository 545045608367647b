/// <summary>
/// Parameter handed to a panel when it shows.
/// </summary>
public class PanelParam
{
}
