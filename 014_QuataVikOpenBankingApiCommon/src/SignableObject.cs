using QuataVik.OnlineBanking.Common.Enums;
using System;

namespace QuataVik.OpenBanking.Api.Common
{
	
	/// <summary>
	/// Base type for signable objects. The Guid key comes from EntityModel, and the template is
	/// optional.
	/// </summary>
	public class SignableObject : EntityModel<Guid>
	{
		/// <summary>
		///		The date of the object
		/// </summary>
		public DateTime Date { get; set; }

		/// <summary>
		///		Name of the attached file
		/// </summary>
		public string? FileName { get; set; }

		/// <summary>
		///		Template Id
		/// </summary>
		public Guid? TemplateId { get; set; }
	}

	/// <summary>
	/// Read view: the model plus its state, display text, attachment size and comments.
	/// </summary>
	public class SignableObjectDetails<TModel>
		where TModel : SignableObject
	{
		public TModel Model { get; set; } = null!;
		public string DisplayState { get; set; } = string.Empty;
		public DocumentState State { get; set; }
		public long AttachmentSize { get; set; }
		public string Comments { get; set; } = string.Empty;
	}

	/// <summary>
	/// Edit view. CanBeSigned tells the client whether signing is offered for this model.
	/// </summary>
	public class SignableObjectForEdit<TModel>
		where TModel : SignableObject
	{
		public TModel Model { get; set; } = null!;
		public long AttachmentSize { get; set; }
		public bool CanBeSigned { get; set; }
	}
}
