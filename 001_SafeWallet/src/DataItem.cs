/// <summary>
/// The name and kind of a card's field; BaseDataField adds its text and how it is stored.
/// </summary>
public abstract class DataItem
{
	protected string name;

	public string GetName()
	{
		return name;
	}

	public void SetName(string value)
	{
		name = value;
	}

	public abstract ItemKind GetFieldKind();

	/// <summary>
	/// Size in bytes of the stored value, without the name.
	/// </summary>
	protected abstract int GetValueSize();

	/// <summary>
	/// Any text is valid unless the kind restricts it.
	/// </summary>
	public virtual bool Validate()
	{
		return true;
	}
}
