using System.Collections.Generic;

/// <summary>
/// A card's properties as the field rows, importers and exporters of this folder handle them: as
/// BaseDataField objects of the same name, text and kind.
/// </summary>
public static class CardFields
{
	public static List<BaseDataField> Get(Card card)
	{
		List<BaseDataField> fields = new List<BaseDataField>();
		foreach (SafeWallet.CCardProperty property in card.Properties)
		{
			fields.Add(FieldFactory.CreateField(property.Caption, property.Value, (ItemKind)property.ObjectType));
		}
		return fields;
	}

	public static void Add(Card card, BaseDataField field)
	{
		card.AddProperty(field.GetName(), field.GetText(), (SafeWallet.CFileObject.EFileObjectType)field.GetFieldKind());
	}
}
