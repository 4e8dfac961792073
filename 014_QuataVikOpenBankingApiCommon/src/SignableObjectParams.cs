/*
 * Request parameter types for creating, reading, preparing, updating and deleting signable
 * objects. The create and update types wrap a model together with a flag to ignore warnings.
 */
using System;
using System.ComponentModel;

namespace QuataVik.OpenBanking.Api.Common
{
	public class CreateSignableObjectParams<TModel>
		where TModel : SignableObject
	{
		public required TModel Model { get; set; }
		public bool IgnoreWarnings { get; set; }
	}

	public class DeleteSignableObjectParams
	{
		public Guid Id { get; set; }
		/// <summary>
		/// Version defaults to an empty byte array, not null.
		/// </summary>
		public byte[] Version { get; set; } = Array.Empty<byte>();
	}

	public class GetNewSignableObjectParams
	{
		[DefaultValue((string?)null)]
		public Guid? TemplateId { get; set; }
	}

	public class GetSignableObjectParams
	{
		[DefaultValue("")]
		public Guid Id { get; set; }
	}

	public class UpdateSignableObjectParams<TModel>
		where TModel : SignableObject
	{
		public TModel Model { get; set; } = null!;
		public bool IgnoreWarnings { get; set; }
	}
}
