using QuataVik.TaxService.Enums;
using QuataVik.TaxService.Models.XML;
using QuataVik.TaxService.Models.XML.AccDoc;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace QuataVik.TaxService
{
	/// <summary>
	/// Տեղեկագրի և հաշվապահական փաստաթղթի XML ֆայլի ստեղծում և կարդալու դասը
	/// </summary>
	public static class XMLExport
	{
		/// <summary>
		/// Տեղեկագրի XML ֆայլի ստեղծումը կամ տեղեկագրի տվյալների լրացումը
		/// </summary>
		/// <param name="models">Տեղեկագրի տվյալների ծառը</param>
		/// <param name="fileFullName">XML ֆայլի լրիվ անվան ուղին</param>
		/// <param name="append"><c>true</c> - տեղեկագրի տվյալների լրացում, <c>false</c> - տեղեկագրի XML ֆայլի ստեղծում</param>
		public static void CreateInvoiceXMLFile(List<Invoice> models, string fileFullName, bool append)
		{
			// Appending to a file that does not exist yet just creates it.
			if (append)
			{
				AppendInvoiceXMLFile(models, fileFullName);
			}
			else
			{
				CreateInvoiceXMLFile(models, fileFullName);
			}
		}

		/// <summary>
		/// Հաշվապահական փաստաթղթի XML ֆայլի ստեղծումը կամ տեղեկագրի տվյալների լրացումը
		/// </summary>
		/// <param name="models">Հաշվապահական փաստաթղթի տվյալների ծառը</param>
		/// <param name="fileFullName">XML ֆայլի լրիվ անվան ուղին</param>
		/// <param name="append"><c>true</c> - հաշվապահական փաստաթղթի տվյալների լրացում, <c>false</c> - հաշվապահական փաստաթղթի XML ֆայլի ստեղծում</param>
		public static void CreateAccDocXMLFile(List<AccountingDocument> models, string fileFullName, bool append)
		{
			if (append)
			{
				AppendAccDocXMLFile(models, fileFullName);
			}
			else
			{
				CreateAccDocXMLFile(models, fileFullName);
			}
		}

		private static void AppendInvoiceXMLFile(List<Invoice> models, string fileFullName)
		{
			if (File.Exists(fileFullName))
			{
				// The whole file is read, the new items are added after the existing ones, and the
				// whole file is rewritten; nothing is merged in place.
				var invs = GetInvoiceFromXMLFile(fileFullName);
				int count = invs.Items?.Length ?? 0;
				var oo = new object[count + models.Count];

				if (count > 0)
				{
					System.Array.Copy(invs.Items, oo, count);
				}
				for (int i = 0; i < models.Count; i++)
				{
					oo[count + i] = models[i];
				}
				invs.Items = oo;

				var serializer = new XmlSerializer(typeof(ExportedData));
				// FileMode.Create truncates the file, so if serialization fails partway through,
				// the earlier content that was read is lost.
				using (var fs = CreateFileStream(fileFullName, FileMode.Create))
				using (var writer = new StreamWriter(fs, Encoding.UTF8))
				{
					serializer.Serialize(writer, invs);
				}
			}
			else
			{
				var invs = new ExportedData();
				invs.Items = new object[models.Count];
				for (int i = 0; i < models.Count; i++)
				{
					invs.Items[i] = models[i];
				}

				var serializer = new XmlSerializer(invs.GetType());
				using (var fs = CreateFileStream(fileFullName, FileMode.Create))
				using (var writer = new StreamWriter(fs, Encoding.UTF8))
				{
					serializer.Serialize(writer, invs);
				}
			}
		}

		/// <summary>
		/// Տեղեկագրի XML ֆայլի ստեղծումը
		/// </summary>
		/// <param name="models">Տեղեկագրի տվյալների ծառը</param>
		/// <param name="fileFullName">XML ֆայլի լրիվ անվան ուղին</param>
		public static void CreateInvoiceXMLFile(List<Invoice> models, string fileFullName)
		{
			var invs = new ExportedData();
			invs.Items = new object[models.Count];
			for (int i = 0; i < models.Count; i++)
			{
				invs.Items[i] = models[i];
			}

			var serializer = new XmlSerializer(invs.GetType());
			using (var fs = CreateFileStream(fileFullName, FileMode.Create))
			using (var writer = new StreamWriter(fs, Encoding.UTF8))
			{
				serializer.Serialize(writer, invs);
			}
		}

		private static void AppendAccDocXMLFile(List<AccountingDocument> models, string fileFullName)
		{
			if (File.Exists(fileFullName))
			{
				var invs = GetAccDocFromXMLFile(fileFullName);
				int count = invs.Items?.Length ?? 0;
				var oo = new object[count + models.Count];

				if (count > 0)
				{
					System.Array.Copy(invs.Items, oo, count);
				}
				for (int i = 0; i < models.Count; i++)
				{
					oo[count + i] = models[i];
				}
				invs.Items = oo;

				var serializer = new XmlSerializer(typeof(ExportedAccDocData));
				using (var fs = CreateFileStream(fileFullName, FileMode.Create))
				using (var writer = new StreamWriter(fs, Encoding.UTF8))
				{
					serializer.Serialize(writer, invs);
				}
			}
			else
			{
				var invs = new ExportedAccDocData();
				invs.Items = new object[models.Count];
				for (int i = 0; i < models.Count; i++)
				{
					invs.Items[i] = models[i];
				}

				var serializer = new XmlSerializer(invs.GetType());

				using (var fs = CreateFileStream(fileFullName, FileMode.Create))
				using (var writer = new StreamWriter(fs, Encoding.UTF8))
				{
					serializer.Serialize(writer, invs);
				}
			}
		}

		/// <summary>
		/// Հաշվապահական փաստաթղթի XML ֆայլի ստեղծումը
		/// </summary>
		/// <param name="models">Հաշվապահական փաստաթղթի տվյալների ծառը</param>
		/// <param name="fileFullName">XML ֆայլի լրիվ անվան ուղին</param>
		public static void CreateAccDocXMLFile(List<AccountingDocument> models, string fileFullName)
		{
			var invs = new ExportedAccDocData();
			invs.Items = new object[models.Count];
			for (int i = 0; i < models.Count; i++)
			{
				invs.Items[i] = models[i];
			}
			var serializer = new XmlSerializer(invs.GetType());
			using (var fs = CreateFileStream(fileFullName, FileMode.Create))
			using (var writer = new StreamWriter(fs, Encoding.UTF8))
			{
				serializer.Serialize(writer, invs);
			}
		}

		/// <summary>
		/// Տեղեկագրի XML ֆայլի ստեղծումը կամ տեղեկագրի տվյալների լրացումը
		/// </summary>
		/// <param name="model">Տեղեկագրի տվյալների ծառը</param>
		/// <param name="fileFullName">XML ֆայլի լրիվ անվան ուղին</param>
		/// <param name="append"><c>true</c> - տեղեկագրի տվյալների լրացում, <c>false</c> - տեղեկագրի XML ֆայլի ստեղծում</param>
		public static void CreateInvoiceXMLFile(Invoice model, string fileFullName, bool append)
		{
			if (append)
			{
				AppendInvoiceXMLFile(model, fileFullName);
			}
			else
			{
				CreateInvoiceXMLFile(new List<Invoice>() { model }, fileFullName);
			}
		}

		/// <summary>
		/// Հաշվապահական փաստաթղթի XML ֆայլի ստեղծումը կամ տեղեկագրի տվյալների լրացումը
		/// </summary>
		/// <param name="model">Հաշվապահական փաստաթղթի տվյալների ծառը</param>
		/// <param name="fileFullName">XML ֆայլի լրիվ անվան ուղին</param>
		/// <param name="append"><c>true</c> - հաշվապահական փաստաթղթի տվյալների լրացում, <c>false</c> - հաշվապահական փաստաթղթի XML ֆայլի ստեղծում</param>
		public static void CreateAccDocXMLFile(AccountingDocument model, string fileFullName, bool append)
		{
			if (append)
			{
				AppendAccDocXMLFile(model, fileFullName);
			}
			else
			{
				CreateAccDocXMLFile(new List<AccountingDocument>() { model }, fileFullName);
			}
		}

		private static void AppendInvoiceXMLFile(Invoice model, string fileFullName)
		{
			if (File.Exists(fileFullName))
			{
				var invs = GetInvoiceFromXMLFile(fileFullName);
				int count = invs.Items?.Length ?? 0;
				// Same process as the list overload: existing items are copied into an array one
				// slot larger, and the model goes in the last slot.
				var oo = new object[count];
				for (int i = 0; i < count; i++)
				{
					oo[i] = invs.Items[i];
				}
				invs.Items = new object[count + 1];
				for (int i = 0; i < oo.Length; i++)
				{
					invs.Items[i] = oo[i];
				}
				invs.Items[count] = model;

				var serializer = new XmlSerializer(typeof(ExportedData));
				using (var fs = CreateFileStream(fileFullName, FileMode.Create))
				using (var writer = new StreamWriter(fs, Encoding.UTF8))
				{
					serializer.Serialize(writer, invs);
				}
			}
			else
			{
				CreateInvoiceXMLFile(new List<Invoice>() { model }, fileFullName);
			}
		}

		private static void AppendAccDocXMLFile(AccountingDocument model, string fileFullName)
		{
			if (File.Exists(fileFullName))
			{
				var invs = GetAccDocFromXMLFile(fileFullName);
				int count = invs.Items?.Length ?? 0;
				var oo = new object[count];
				for (int i = 0; i < count; i++)
				{
					oo[i] = invs.Items[i];
				}
				invs.Items = new object[count + 1];
				for (int i = 0; i < oo.Length; i++)
				{
					invs.Items[i] = oo[i];
				}
				invs.Items[count] = model;

				var serializer = new XmlSerializer(typeof(ExportedAccDocData));
				using (var fs = CreateFileStream(fileFullName, FileMode.Create))
				using (var writer = new StreamWriter(fs, Encoding.UTF8))
				{
					serializer.Serialize(writer, invs);
				}
			}
			else
			{
				CreateAccDocXMLFile(new List<AccountingDocument>() { model }, fileFullName);
			}
		}

		/// <summary>
		/// Տեղեկագրի XML ֆայլի կարդալը
		/// </summary>
		/// <param name="fileFullName">XML ֆայլի լրիվ անվան ուղին</param>
		/// <returns>Տեղեկագրի տվյալների ծառը</returns>
		/// <exception cref="ApiException"></exception>
		/// <exception cref="Exception"></exception>
		public static ExportedData GetInvoiceFromXMLFile(string fileFullName)
		{
			try
			{
				ExportedData objData;
				var serializer = new XmlSerializer(typeof(ExportedData));
				using (var fs = CreateFileStream(fileFullName, FileMode.Open, FileAccess.Read))
				{
					objData = (ExportedData)serializer.Deserialize(fs);
				}
				return objData;
			}
			catch (System.InvalidOperationException)
			{
				throw new ApiException(Resources.Get(ResourceKey.InvoiceFormatIsIncorrect));
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Հաշվապահական փաստաթղթի XML ֆայլի կարդալը
		/// </summary>
		/// <param name="fileFullName">XML ֆայլի լրիվ անվան ուղին</param>
		/// <returns>Տեղեկագրի տվյալների ծառը</returns>
		/// <exception cref="ApiException"></exception>
		/// <exception cref="Exception"></exception>
		public static ExportedAccDocData GetAccDocFromXMLFile(string fileFullName)
		{
			try
			{
				ExportedAccDocData objData;
				var serializer = new XmlSerializer(typeof(ExportedAccDocData));
				using (var fs = CreateFileStream(fileFullName, FileMode.Open, FileAccess.Read))
				{
					objData = (ExportedAccDocData)serializer.Deserialize(fs);
				}
				return objData;
			}
			catch (System.InvalidOperationException)
			{
				throw new ApiException(Resources.Get(ResourceKey.AccDocFormatIsIncorrect));
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Փաստաթղթի տեսակի վերադարձումը
		/// </summary>
		/// <param name="fileFullName">XML ֆայլի լրիվ անվան ուղին</param>
		/// <returns>Փաստաթղթի տեսակը</returns>
		public static TaxDocType GetXMLTaxType(string fileFullName)
		{
			using (var reader = CreateXmlReader(fileFullName))
			{
				// Only the first element is looked at, because the root element always comes
				// before any other element.
				while (reader.Read())
				{
					if (reader.NodeType == XmlNodeType.Element)
					{
						switch (reader.Name)
						{
							case "ExportedData":
								return TaxDocType.Invoice;
							case "ExportedAccDocData":
								return TaxDocType.AccDoc;
							default:
								return TaxDocType.None;
						}
					}
				}
			}
			// Returned for a file with no elements at all; a different root element instead
			// returns None from inside the loop.
			return TaxDocType.None;
		}

		/// <summary>
		/// Ուղու fileStream-ի դասի ստեղծումը
		/// </summary>
		/// <param name="fileFullName">XML ֆայլի լրիվ անվան ուղին</param>
		/// <param name="fileMode">Ուղու ընթերցման կամ գրառման ձևաչափը</param>
		/// <exception cref="Exception"></exception>
		public static FileStream CreateFileStream(string fileFullName, FileMode fileMode, FileAccess fileAccess = FileAccess.Write)
		{
			try
			{
				return new FileStream(fileFullName, fileMode, fileAccess);
			}
			catch (FileNotFoundException)
			{
				throw new ApiException(string.Format(Resources.Get(ResourceKey.FileDoesNotExist), fileFullName));
			}
			catch (IOException)
			{
				throw new ApiException(string.Format(Resources.Get(ResourceKey.IncorrectDirectoryPath), fileFullName));
			}
			catch (ArgumentException)
			{
				throw new ApiException(string.Format(Resources.Get(ResourceKey.IncorrectDirectoryPath), fileFullName));
			}
			catch (NotSupportedException)
			{
				throw new ApiException(string.Format(Resources.Get(ResourceKey.IncorrectDirectoryPath), fileFullName));
			}
			catch (UnauthorizedAccessException)
			{
				throw new ApiException(string.Format(Resources.Get(ResourceKey.IncorrectDirectoryPath), fileFullName));
			}
		}

		/// <summary>
		/// Ուղու XmlReader դասի ստեղծումը
		/// </summary>
		/// <param name="fileFullName">XML ֆայլի լրիվ անվան ուղին</param>
		/// <exception cref="Exception"></exception>
		private static XmlReader CreateXmlReader(string fileFullName)
		{
			try
			{
				return XmlReader.Create(fileFullName);
			}
			catch (IOException)
			{
				throw new ApiException(string.Format(Resources.Get(ResourceKey.IncorrectDirectoryPath), fileFullName));
			}
			catch (ArgumentException)
			{
				throw new ApiException(string.Format(Resources.Get(ResourceKey.IncorrectDirectoryPath), fileFullName));
			}
			catch (NotSupportedException)
			{
				throw new ApiException(string.Format(Resources.Get(ResourceKey.IncorrectDirectoryPath), fileFullName));
			}
			catch (UnauthorizedAccessException)
			{
				throw new ApiException(string.Format(Resources.Get(ResourceKey.IncorrectDirectoryPath), fileFullName));
			}
		}
	}
}
