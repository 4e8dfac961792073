using System.Runtime.Serialization;

namespace QuataVik.Cloud.Client.SM
{
	/// <summary>Состояние заявки на сотрудничество в мобильном приложении</summary>
	public enum MobileUserApplicationState
	{
	}

	/// <summary>Тип документа в уведомлениях и синхронизации абонентов</summary>
	public enum DocumentType
	{
	}

	/// <summary>Канал отправки уведомления</summary>
	public enum MobileNotificationChannel
	{
	}

	/// <summary>Состояние предложения (the same values as the b2b client's AppStateEnum)</summary>
	public enum AppStateEnum
	{
		[EnumMember(Value = "Undefined")]
		Undefined = 0,

		[EnumMember(Value = "Proposed")]
		Proposed = 1,

		[EnumMember(Value = "Sent")]
		Sent = 2,

		[EnumMember(Value = "Confirmed")]
		Confirmed = 4,

		[EnumMember(Value = "Rejected")]
		Rejected = 8,

		[EnumMember(Value = "Pending")]
		Pending = 16
	}

	/// <summary>Статус предложения (the same values as the b2b client's SuggestionStatus)</summary>
	public enum SuggestionStatus
	{
		[EnumMember(Value = "Info")]
		Info,

		[EnumMember(Value = "Warning")]
		Warning,

		[EnumMember(Value = "Critical")]
		Critical,

		[EnumMember(Value = "Auto")]
		Auto
	}
}
