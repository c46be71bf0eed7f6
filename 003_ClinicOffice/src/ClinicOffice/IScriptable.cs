namespace ClinicOffice
{
	/// <summary>
	/// Marks the classes whose events extension scripts can handle; each lists them in a static
	/// ScriptEvents property.
	/// </summary>
	public interface IScriptable
	{
	}
}
