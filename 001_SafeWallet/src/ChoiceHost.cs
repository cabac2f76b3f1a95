public sealed partial class ChoiceHost : TreeItemHandle
{
	private ChoiceArgs choice;

	public void SetChoice(object target, ChoiceArgs args)
	{
		choice = args;
		SetTarget(target);
	}

	public ChoiceArgs GetChoice()
	{
		return choice;
	}

	/// <summary>
	/// Clears only the target; the stored choice is kept and GetChoice still returns it.
	/// </summary>
	public void ClearChoice()
	{
		SetTarget(null);
	}
}
