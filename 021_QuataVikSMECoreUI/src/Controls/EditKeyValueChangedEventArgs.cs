using System;

namespace QuataVik.SME.Core.UI.Controls;

/// <summary>
/// Event parameters of keyValue for edit object(docRow)
/// </summary>
public class EditKeyValueChangedEventArgs : EventArgs
{
	/// <summary>
	/// The key value is stored as passed; null is allowed.
	/// </summary>
	public EditKeyValueChangedEventArgs(object keyValue)
	{
		KeyValue = keyValue;
	}

	/// <summary>
	/// KeyValue for edit
	/// </summary>
	public object KeyValue { get; set; }
}
