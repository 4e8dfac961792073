using Quatavik.PrintTemplates2;
using System;

namespace QuataVik.PrintTemplates
{
	/// <summary>
	/// Представляет исключения, возникшие непосредственно при выполнении операций подстановки в шаблоны.
	/// </summary>
	public class InvalidTemplateException : System.Exception
	{
		public InvalidTemplateException() : base()
		{
		}

		public InvalidTemplateException(string message) : base(message)
		{
		}

		public InvalidTemplateException(string message, Exception inner) : base(message, inner)
		{
		}
	}
}
