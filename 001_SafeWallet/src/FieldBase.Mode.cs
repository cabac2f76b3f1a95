public abstract partial class FieldBase
{
	/// <summary>
	/// How a field row is shown: Edit rows hold an input box, Header rows show the field's kind.
	/// </summary>
	public enum FieldMode
	{
		Header,
		View,
		Edit
	}
}
