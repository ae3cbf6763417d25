/// <summary>
/// Empty type with no members; string conversion is done by the marshalers below.
/// </summary>
public class StringConverter
{
}
