namespace QuataVik.SME.Common.Enums;

/// <summary>
/// Button codes sit below 16 so one of them can be OR-ed with an icon value and a default-button
/// value into a single code.
/// </summary>
public enum MessageBoxButtons{
	// Тут пользуемся отступом в 16, чтобы можно было явно указать иконку в этих кнопках : [OK или OKCancel] + иконка
	OK = 0,
	OKCancel = 0x1,
	YesNoCancel = 0x3,
	YesNo = 0x4,
}

/// <summary>
/// Icon values are multiples of 16 and never collide with button codes, so OKCancel | Question
/// gives 0x21.
/// </summary>
public enum MessageBoxIconType{
	Default = 0,
	Critical = 0x10,// x10 = 16
	Question = 0x20, // x20 = 32
	Exclamation = 0x30,  // x30 = 48
	Information = 0x40, // x40 = 64
} // Тут пользуемся отступом в 16, чтобы можно было явно указать иконку кнопок

/// <summary>
/// Results are compared as raw numbers, so these values must not be renumbered.
/// </summary>
public enum MessageBoxRequestResult{
			OK = 1,
			Cancel = 2,
			Yes = 6,
			No = 7,
		}

/// <summary>
/// Default-button values are multiples of 0x100 and stay clear of the button and icon bits.
/// </summary>
public enum MessageBoxDefaultButton{
	DefaultButton1 = 0x0, //Первая по умолчанию
	DefaultButton2 = 0x100,
	DefaultButton3 = 0x200,
	DefaultButton4 = 0x300, // 0x300 = 768
}
