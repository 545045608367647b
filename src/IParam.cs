/// <summary>
/// Parameter handed to a popup when it opens.
/// </summary>
public interface IParam
{
}
