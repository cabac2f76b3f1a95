using System;
using System.IO;
using System.Windows.Forms;

namespace SafeWallet
{
	/// <summary>
	/// базовый класс для свойств карточек
	/// </summary>
	public abstract class CCardProperty : CBaseObject
	{
		/// <summary>
		/// возвращает строку со значением типа, отображаемую пользователю
		/// </summary>
		/// <param name="CardType"></param>
		/// <returns>строка типа</returns>
		public static string GetCardPropertyTypeCaption(CFileObject.EFileObjectType CardType)
		{
			switch (CardType)
			{
				// string
				case CFileObject.EFileObjectType.botCpString:
					return ("String");

				// numeric
				case CFileObject.EFileObjectType.botCpNumeric:
					return ("Numeric");

				// date
				case CFileObject.EFileObjectType.botCpDate:
					return ("Date");

				// time
				case CFileObject.EFileObjectType.botCpTime:
					return ("Time");

				// datetime
				case CFileObject.EFileObjectType.botCpDateTime:
					return ("Date and Time");

				// upper case
				case CFileObject.EFileObjectType.botCpUpperCaseString:
					return ("UPPER CASE");

				// password
				case CFileObject.EFileObjectType.botCpPassword:
					return ("Password");

				// web address
				case CFileObject.EFileObjectType.botCpWebAddress:
					return ("Web Address");

				// email
				case CFileObject.EFileObjectType.botCpEmail:
					return ("Email");

				// phone
				case CFileObject.EFileObjectType.botCpPhoneNumber:
					return ("Phone Number");

				// note
				case CFileObject.EFileObjectType.botCpNote:
					return ("Note");

			}	// switch (CardType)...

			// Types without a case return null, so callers must handle a null caption.
			return (null);
		}

		/// <summary>
		/// флаги
		/// </summary>
		protected uint			m_Flags;

		/// <summary>
		/// значение свойства карточки
		/// </summary>
		protected string m_Value;
		/// <summary>
		/// The setter does no checking; Validate tests the value separately.
		/// </summary>
		public string Value{get {return (m_Value);} set{m_Value = value;}}

		/// <summary>
		/// конструктор
		/// </summary>
		public CCardProperty()
		{}

		/// <summary>
		/// сохранение свойства карточки в поток (протектед-версия)
		/// </summary>
		/// <param name="writeStream">поток</param>
		/// <returns></returns>
		protected abstract EAppErrors SaveToFileEx(Stream writeStream);

		/// <summary>
		/// загрузка свойства карточки из потока (протектед-версия)
		/// </summary>
		/// <param name="readStream">поток</param>
		/// <returns></returns>
		protected abstract EAppErrors LoadFromFileEx(Stream readStream);

		/// <summary>
		/// сохранение свойства карточки в поток
		/// </summary>
		/// <param name="writeStream">поток</param>
		/// <returns></returns>
		public EAppErrors SaveToFile(Stream writeStream)
		{
			// Stream layout is the caption first, then the subclass data; LoadFromFile reads in
			// the same order.
			EAppErrors eError = EAppErrors.aeNoError;

			// сохраняем заголовок свойства карточки
			eError = CSWStreamInterface.WriteString(writeStream, m_Caption);
			// If the caption write fails, the subclass data is not written, and the stream may
			// hold a partial record.
			if (EAppErrors.aeNoError != eError)
				return (eError);

			// вызываем версию для класса-наследника
			return (SaveToFileEx(writeStream));
		}

		/// <summary>
		/// загрузка свойства карточки из потока
		/// </summary>
		/// <param name="readStream">поток</param>
		/// <returns></returns>
		public EAppErrors LoadFromFile(Stream readStream)
		{
			// очищаем значение
			m_Value = null;
			
			// загружаем заголовок свойства карточки
			EAppErrors eError = CSWStreamInterface.ReadString(readStream, out m_Caption);
			// If reading the caption fails, the subclass data is not read and Value stays null.
			if (EAppErrors.aeNoError != eError)
				return (eError);

			// вызываем версию для класса-наследника
			return (LoadFromFileEx(readStream));
		}

		/// <summary>
		/// проверка корректности введенного пользователем значения
		/// </summary>
		/// <returns>true, если значение корректно</returns>
		public abstract bool Validate();

		/// <summary>
		/// получение размера контейнера значения
		/// </summary>
		/// <returns>размер контейнера значения</returns>
		public abstract int GetSize();

		/// <summary>
		/// копирует свои данные в свойство карточки (копироание внутренности, без создания объекта-копии)
		/// </summary>
		/// <param name="copyProperty">исходное свойство</param>
		protected abstract void CopyInt(CCardProperty copyProperty);

		/// <summary>
		/// возвращает копию свойства карточки (копироание вместе со созданием объекта-копии)
		/// </summary>
		/// <returns>объект-копия</returns>
		public CCardProperty Clone()
		{
			// The factory picks the concrete class from ObjectType and sets caption and value.
			// CloneInt then copies whatever else the subclass holds.
			CCardProperty retProperty = CCardPropertyFactory.GetProperty(m_Caption, m_Value, ObjectType);
			CloneInt(retProperty);
			return (retProperty);
		}

		/// <summary>
		/// клонирует свои данные в свойство карточки
		/// </summary>
		/// <param name="copyProperty"></param>
		protected abstract void CloneInt(CCardProperty copyProperty);

		/// <summary>
		/// Copies text of the property value to the clipboard.
		/// </summary>
		public virtual void CopyValue()
		{
			// Clipboard.SetText throws on a null or empty string, so such values leave the
			// clipboard unchanged.
			if (!string.IsNullOrEmpty(Value))
				Clipboard.SetText(Value);
		}
	}
}
