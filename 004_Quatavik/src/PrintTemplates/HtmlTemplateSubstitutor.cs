/*
 * Fills an HTML template that is parsed as XML and writes the result out as a file, a stream or a
 * string. Every public entry point loads the input into the shared XmlDocument and runs
 * InnerSubstitute, which performs two passes. The first pass works from id attributes: #name for
 * atomics and images, and tables whose thead is marked %grid. The second works from data-value,
 * data-table, data-column and data-image attributes. Atomic text goes in through InsertAtomicValue
 * or SubstituteValue, table rows are built from header cells or from clones of a template element,
 * and image src values follow the HtmlImageOption. Before output, RemoveIncorrectBrackets drops a
 * stray "[]" that comes just before a '>'.
 */
using Quatavik.PrintTemplates2;
using Quatavik.PrintTemplates2.Resources;
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using System.Xml;

namespace QuataVik.PrintTemplates
{
    /// <summary>
	/// Выполняет подстановки в шаблоны HTML
	/// </summary>
    public class HtmlTemplateSubstitutor : TemplateSubstitutor, IContentProvider
    {
        /// <summary>
        /// Документ который нужно подставить
        /// </summary>
        private XmlDocument XmlDocument { get; set; }
        /// <summary>
        /// A scratch document that InsertAtomicValue reloads for each value that looks like markup.
        /// </summary>
        private readonly XmlDocument xmlValueParser = new XmlDocument();
        private HtmlImageOption Options { get; set; }
        private Encoding FileEncoding { get; set; }

        /// <summary>
        /// The code-pages provider is registered so that Encoding.GetEncoding(1252) works on .NET
        /// Core. A null XmlResolver stops external resources from being resolved during Load, and
        /// PreserveWhitespace keeps the template's formatting in the output.
        /// </summary>
        public HtmlTemplateSubstitutor(IPrintTemplateSubstitution printTemplateSubstitution, bool isUnicode, HtmlImageOption options = HtmlImageOption.RelativePath, bool check = false) : base(printTemplateSubstitution, check)
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            XmlDocument =
                                            new XmlDocument()
                                                {
                                                    XmlResolver = null,
                                                    PreserveWhitespace = true
                                                };
            Options = options;
            // Output is written in UTF-8 when isUnicode is set and in Windows-1252 otherwise.
            FileEncoding = isUnicode ? Encoding.UTF8 : Encoding.GetEncoding(1252);
        }

        /// <summary>
        /// The template is read from this path and the filled result is written back to the same
        /// path, replacing it.
        /// </summary>
        public override void SaveToFile(string file)
        {
            DoSubstitute(file);
            System.IO.File.WriteAllText(file, RemoveIncorrectBrackets(XmlDocument.OuterXml), FileEncoding);
        }

        /// <summary>
        /// The returned stream holds the serialized result, encoded with FileEncoding.
        /// </summary>
        public override System.IO.Stream GetStream(byte[] file)
        {
            DoSubstitute(file);
            return new System.IO.MemoryStream(FileEncoding.GetBytes(RemoveIncorrectBrackets(XmlDocument.OuterXml)));
        }


        public async override Task SaveToFileAsync(string file)
        {
            await DoSubstituteAsync(file);
            await System.IO.File.WriteAllTextAsync(file, RemoveIncorrectBrackets(XmlDocument.OuterXml), FileEncoding);
        }

        /// <summary>
        /// The work runs synchronously, and the result comes from GetStream, which loads the bytes
        /// again and produces the stream.
        /// </summary>
        public override Task<System.IO.Stream> GetStreamAsync(byte[] file)
        {
            DoSubstitute(file);
            return Task.FromResult(GetStream(file));
        }

        /// <summary>
        /// The substitution runs synchronously, and an already completed task is returned.
        /// </summary>
        private Task DoSubstituteAsync(string file)
        {
            DoSubstitute(file);
            return Task.CompletedTask;
        }

        private Task DoSubstituteAsync(byte[] file)
        {
            DoSubstitute(file);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Выполняем все преобразования
        /// </summary>
        private void DoSubstitute(string file)
        {
            //Загружаем XmlDocument
            XmlDocument.Load(file);
            // Load replaces the previous content, so each call starts from the freshly read
            // template.
            InnerSubstitute();
        }

        private void DoSubstitute(byte[] file)
        {
            using var stream = new System.IO.MemoryStream(file);
            // The stream is disposed after Load has read the whole document.
            XmlDocument.Load(stream);
            InnerSubstitute();
        }

        /// <summary>
        /// Returns the filled document as a string, with no encoding applied.
        /// </summary>
        public string GetContent(string file)
        {
            DoSubstitute(file);
            return RemoveIncorrectBrackets(XmlDocument.OuterXml);
        }

        public string GetContent(byte[] file)
        {
            DoSubstitute(file);
            return RemoveIncorrectBrackets(XmlDocument.OuterXml);
        }

        /// <summary>
        /// Подходы к подстановке: базируемся на HTML Attributes
        /// Два вида: id="#templateName" атомик или изображение
        /// Два вида: id="%gridName.ColumnName" значения ячеек таблицы
        /// Либо header либо td
        /// </summary>
        private void InnerSubstitute()
        {
            // The id-based pass runs before the data-attribute pass, so each pass sees the changes
            // made by the one before it.
            SubstituteUsingId(XmlDocument);
            SubstituteUsingData(XmlDocument);
        }

        /// <summary>
        /// Убирает лишние скобки "[]" перед закрывающей скобкой
        /// </summary>
        private string RemoveIncorrectBrackets(string invalidHtml)
        {
            // Only the first "[]>" is handled, and only when it is not at position 0: for example,
            // "a[]>" becomes "a>".
            int index = invalidHtml.IndexOf("[]>");
            if (index > 0)
            {
                var builder = new StringBuilder(invalidHtml);
                builder.Remove(index, 2);
                invalidHtml = builder.ToString();
            }
            return invalidHtml;
        }

        /// <summary>
        /// Атомики и изображения будут подставлены, если расположены в parentNode (id, img)
        /// Таблицы находим по расположению имени таблицы в атрибуте id тега thead, подставляем в тег table
        /// </summary>
        private void SubstituteUsingId(XmlDocument xmlDoc)
        {
            XmlNode parentNode;
            XmlNode node;
            int i = 0;

            // The XPath picks every element whose id, ID or Id attribute starts with '#'.
            XmlNodeList xmlIdNodes;
            using XmlNodeList foundIdNodes = xmlIdNodes = xmlDoc.SelectNodes("//*[(@id and substring(@id,1,1)='#') or (@ID and substring(@ID,1,1)='#') or (@Id and substring(@Id,1,1)='#')]");
            foreach (XmlNode iterationNode in xmlIdNodes)
            {
                parentNode = iterationNode;
                // Attribute names are checked in the order id, ID, Id, and the first one found
                // supplies the value.
                node = parentNode.Attributes.GetNamedItem("id");
                if (node == null)
                {
                    node = parentNode.Attributes.GetNamedItem("ID");
                }

                if (node == null)
                {
                    node = parentNode.Attributes.GetNamedItem("Id");
                }

                if (node != null)
                {
                    string value = node.Value;
                    // An id that is just "#" is skipped.
                    if (Strings.Len(value) == 1)
                        continue;
                    // The name is the text after the first character, trimmed and upper-cased:
                    // id="#client " gives CLIENT.
                    string subsName = Strings.Trim(Strings.Mid(value, 2)).ToUpper();
                    //Атомик
                    if (this.PrintTemplateSubstitution.AtomicSubstitutions.Contains(subsName))
                    {
                        var subsValue = this.PrintTemplateSubstitution.AtomicSubstitutions.Value(subsName).ToString();
                        // The atomic value goes into the element that carries the id.
                        InsertAtomicValue(subsValue, parentNode);
                        i += 1;
                    }
                    else if (!this.PrintTemplateSubstitution.ImageSubstitutions.Contains(subsName))
                    {
                        // Any #name that is neither an atomic nor an image stops the whole
                        // substitution.
                        throw new InvalidTemplateException(string.Format(Resource.InvalidSubstitutionElement, subsName));
                    }
                }
            }

            //Если есть таблицы в подстановке то должен быть и тег
            // второй случай подстановки таблицы
            if (this.PrintTemplateSubstitution.GridSubstitutions.Count() > 0)
            {
                foreach (string gridKeys in this.PrintTemplateSubstitution.GridSubstitutions.Substitutions.Keys)
                {
                    string subsName = gridKeys;
                    (xmlIdNodes as IDisposable)?.Dispose();
                    // The match is exact, so only a table that has a thead and the id "%" plus the
                    // grid key is filled.
                    xmlIdNodes = xmlDoc.SelectNodes("//table[thead and @id='%" + subsName.Trim() + "']");
                    foreach (XmlNode xmlNode in xmlIdNodes)
                    {
                        node = xmlNode;
                        SubstituteGridHTML(node, this.PrintTemplateSubstitution.GridSubstitutions.Value(subsName));
                    }
                }
            }
            //Изображение
            if (this.PrintTemplateSubstitution.ImageSubstitutions.Count() != 0)
            {
                foreach (var imgSubs in this.PrintTemplateSubstitution.ImageSubstitutions.Substitutions.Keys)
                {
                    string subsName = imgSubs;
                    (xmlIdNodes as IDisposable)?.Dispose();
                    // Images are matched by an exact lowercase id of "#" plus the image key.
                    xmlIdNodes = xmlDoc.SelectNodes("//img[@id='#" + Strings.Trim(subsName) + "']");
                    foreach (XmlNode xmlNode in xmlIdNodes)
                    {
                        node = xmlNode;
                        SubstituteImageHTML(node, this.PrintTemplateSubstitution.ImageSubstitutions.Value(subsName));
                    }
                }
            }
        }

        /// <summary>
        /// Изображение отдается как base64, абсолютный путь или относительный путь
        /// </summary>
        private void SubstituteImageHTML(XmlNode imageNode, PrintTemplateSubstitutionImage tempSubImage)
        {
            // A src attribute is created if it is missing, so every case below has one to set.
            var node = imageNode.Attributes.GetNamedItem("src");
            if (node == null)
            {
                node = imageNode.OwnerDocument.CreateAttribute("src");
                imageNode.Attributes.SetNamedItem(node);
            }

            // A width, or a height below, is added only when it is non-zero and the element does
            // not already have one, so sizes written in the template take priority.
            if (tempSubImage.Width != 0)
            {
                System.Xml.XmlAttribute widthAttr = imageNode.Attributes["width"];
                if (widthAttr == null)
                {
                    widthAttr = imageNode.OwnerDocument.CreateAttribute("width");
                    widthAttr.Value = tempSubImage.Width.ToString();
                    imageNode.Attributes.SetNamedItem(widthAttr);
                }
            }
            if (tempSubImage.Height != 0)
            {
                System.Xml.XmlAttribute heightAttr = imageNode.Attributes["height"];
                if (heightAttr == null)
                {
                    heightAttr = imageNode.OwnerDocument.CreateAttribute("height");
                    heightAttr.Value = tempSubImage.Height.ToString();
                    imageNode.Attributes.SetNamedItem(heightAttr);
                }
            }
            // Absolute gives the trimmed full FileName, Base64 embeds the file bytes, None leaves
            // src unchanged, and any other option uses only the file name without its directory.
            switch (Options)
            {
                case HtmlImageOption.AbsolutePath:
                    node.Value = tempSubImage.FileName.Trim();
                    break;
                case HtmlImageOption.Base64:
                    // The extension loses its leading dot and becomes the MIME subtype: "logo.png"
                    // gives "data:image/png;base64,...".
                    string extention = System.IO.Path.GetExtension(tempSubImage.FileName);
                    if (extention != "")
                        extention = extention[1..];
                    node.Value = "data:image/" + extention + ";base64," + Convert.ToBase64String(tempSubImage.File);
                    break;
                case HtmlImageOption.None:
                    break;
                default:
                    node.Value = System.IO.Path.GetFileName(tempSubImage.FileName);
                    break;
            }
        }

        /// <summary>
        /// Вставляет значение атомика в parentNode
        /// 2 Способа: создать DOM из полученного значения, или просто InnerXML
        /// Создав DOM мы можем избежать потенциальные проблемы InnerXML , особенно если входящий текст имеет следующий формат:
        ///  WIFI d-LINK<b>7'43"</b>min./km
        ///  В примере выше style b может помешать результирующему html
        ///  Если не получился ни один из способов парсинга делаем так : Innertext = value
        /// </summary>
        /// <param name="value">Значения атомика</param>
        private void InsertAtomicValue(string value, XmlNode parentNode)
        {
            // Only values containing '<' are treated as markup.
            if (value.Contains('<'))
            {
                try
                {
                    // The first attempt parses the value as a standalone XML document and appends
                    // its root element to the node. If that fails, the value is set as InnerXml,
                    // and if that also fails, it is set as plain text.
                    xmlValueParser.LoadXml(value);
                    parentNode.AppendChild(xmlValueParser.DocumentElement);
                }
                catch
                {
                    try
                    {
                        parentNode.InnerXml = value;
                    }
                    catch
                    {
                        parentNode.InnerText = value;
                    }
                }
            }
            else
            {
                parentNode.InnerText = value;
            }
        }

        /// <summary>
        /// Подставляет данные таблицы
        /// </summary>
        private void SubstituteGridHTML(XmlNode tableNode, IPrintTemplateSubstitutionGrid tempSubGrid)
        {
            XmlNode node;
            XmlNode tbodyNode;
            XmlElement rowElement;
            XmlElement tdElement;
            bool tableHasGridColumns = false;
            List<Tuple<string, string, XmlNode>> windows = new List<Tuple<string, string, XmlNode>>();
            string parsed;
            // Without a thead, or a thead/tr row, the table is left untouched.
            XmlNode theadNode = tableNode.SelectSingleNode("./thead");
            if (theadNode == null)
                return;
            XmlNode trNode = tableNode.SelectSingleNode("./thead/tr");
            if (trNode == null)
                return;
            // With zero data rows, the header template row is removed and no body rows are added.
            if (tempSubGrid.RowCount == 0)
            {
                theadNode.RemoveChild(trNode);
                return;
            }
            using XmlNodeList xmlChildNodes = trNode.SelectNodes("./th");
            // Each th that has an id becomes one output column, in header order; a th without an
            // id adds no column.
            foreach (XmlNode childNode in xmlChildNodes)
            {
                node = childNode.Attributes.GetNamedItem("id");
                if (node != null)
                {
                    parsed = node.Value.Trim();
                    // The prefix length is the grid name's length plus 2, for '%' and '.'. With
                    // grid Goods, "%Goods.Price" gives the 7-character prefix "%Goods.", which
                    // matches.
                    if ((Strings.Left(parsed, Strings.Len(tempSubGrid.Name.Trim()) + 2) ?? "") == "%" + Strings.Trim(tempSubGrid.Name) + ".")
                    {
                        tableHasGridColumns = true;
                        // The column name is the text after the last dot: "%Goods.Price" gives
                        // Price.
                        parsed = Strings.Trim(Strings.Mid(parsed, Strings.InStrRev(parsed, ".") + 1));
                        // A column that the grid does not have makes the template invalid.
                        if (!tempSubGrid.Columns.ContainsKey(parsed))
                        {
                            throw new InvalidTemplateException(string.Format(Resource.ColumnNotExists, parsed, tempSubGrid.Name));
                        }
                        windows.Add(Tuple.Create(tempSubGrid.Columns[parsed].Name, childNode.InnerText, childNode));
                    }
                    else
                    {
                        // A th with an id that does not belong to this grid yields a column in
                        // which every row repeats the header cell's text.
                        windows.Add(Tuple.Create("", childNode.InnerText, childNode));
                    }
                }
            }
            // If no th refers to this grid, only the header row is removed.
            if (!tableHasGridColumns)
            {
                theadNode.RemoveChild(trNode);
                return;
            }

            // A tbody is created when missing, so the rows always have a parent.
            tbodyNode = tableNode.SelectSingleNode("./tbody");
            if (tbodyNode == null)
            {
                tbodyNode = tableNode.OwnerDocument.CreateElement("tbody");
                tableNode.AppendChild(tbodyNode);
            }
            // One tr is built per grid row: for example, 3 rows and 2 columns give 3 tr elements
            // with 2 td each.
            for (int j = 0, loopTo = tempSubGrid.RowCount - 1; j <= loopTo; j++)
            {
                rowElement = tableNode.OwnerDocument.CreateElement("tr");
                foreach (Tuple<string, string, XmlNode> col in windows)
                {
                    tdElement = tableNode.OwnerDocument.CreateElement("td");

                    if (string.IsNullOrEmpty(col.Item1))
                    {
                        InsertAtomicValue(col.Item2, tdElement);
                    }
                    else
                    {
                        // A null cell value becomes an empty string.
                        parsed = tempSubGrid.GetValueConsideringFormatter(j, col.Item1)?.ToString() ?? string.Empty;
                        InsertAtomicValue(parsed, tdElement);
                    }


                    // Every th attribute except id is copied onto the td, so styling such as class
                    // or width carries over to the data cells.
                    AppendAttributes(ref tdElement, col.Item3);
                    rowElement.AppendChild(tdElement);
                }

                tbodyNode.AppendChild(rowElement);
            }

            // The template header row is removed last, after every body row has been built from
            // it.
            theadNode.RemoveChild(trNode);
        }

        private void AppendAttributes(ref XmlElement tdElement, XmlNode thNode)
        {
            // Attributes named id, trimmed and in any letter case, are not copied; all other
            // attributes are cloned onto the cell.
            if (thNode.Attributes.Count == 0)
                return;
            foreach (XmlNode attributeItem in thNode.Attributes)
            {
                if (attributeItem.Name.Trim().ToLower() != "id")
                {
                    tdElement.Attributes.SetNamedItem(attributeItem.CloneNode(true));
                }
            }
        }

        private void SubstituteUsingData(XmlDocument xmlDoc)
        {
            // The XPath collects every element that has a data-value attribute.
            XmlNodeList dataNodes;
            using XmlNodeList foundDataNodes = dataNodes = xmlDoc.SelectNodes("//*[@data-value]");
            foreach (XmlNode dataNode in dataNodes)
            {
                var dataAttribute = dataNode.Attributes["data-value"];
                var dataValue = dataAttribute.Value;
                // The attribute is removed before the lookup, so it never appears in the output.
                dataNode.Attributes.Remove(dataAttribute);

                //Атомик
                if (Strings.Len(dataValue) != 1)
                {
                    // As in the id pass, the name is the text after the first character, trimmed
                    // and upper-cased, and an unknown name throws. This pass does not accept image
                    // names here.
                    string subsName = Strings.Trim(Strings.Mid(dataValue, 2)).ToUpper();
                    if (this.PrintTemplateSubstitution.AtomicSubstitutions.Contains(subsName))
                    {
                        var subsValue = this.PrintTemplateSubstitution.AtomicSubstitutions.Value(subsName).ToString();

                        SubstituteValue(dataNode, subsValue);
                    }
                    else
                    {
                        throw new InvalidTemplateException(string.Format(Resource.InvalidSubstitutionElement, subsName));
                    }
                }
            }

            if (this.PrintTemplateSubstitution.GridSubstitutions.Count() > 0)
            {
                foreach (string gridKeys in this.PrintTemplateSubstitution.GridSubstitutions.Substitutions.Keys)
                {
                    var subsName = gridKeys;
                    (dataNodes as IDisposable)?.Dispose();
                    // Elements whose data-table equals "%" plus the grid key are repeated, once
                    // per grid row.
                    dataNodes = xmlDoc.SelectNodes($"//*[@data-table='%{subsName}']");
                    foreach (XmlNode xmlNode in dataNodes)
                    {
                        var node = xmlNode;
                        SubstituteGridUsingData(this.PrintTemplateSubstitution.GridSubstitutions.Value(subsName), node);
                    }
                }
            }
            //Изображение
            if (this.PrintTemplateSubstitution.ImageSubstitutions.Count() != 0)
            {
                foreach (var imgSubs in this.PrintTemplateSubstitution.ImageSubstitutions.Substitutions.Keys)
                {
                    var subsName = imgSubs;
                    (dataNodes as IDisposable)?.Dispose();
                    // After an image is filled in, its data-image marker is removed.
                    dataNodes = xmlDoc.SelectNodes($"//img[@data-image='#{subsName}']");
                    foreach (XmlNode xmlNode in dataNodes)
                    {
                        var node = xmlNode;
                        SubstituteImageHTML(node, this.PrintTemplateSubstitution.ImageSubstitutions.Value(subsName));
                        node.Attributes.Remove(node.Attributes["data-image"]);
                    }
                }
            }
        }

        private void SubstituteGridUsingData(IPrintTemplateSubstitutionGrid grid, XmlNode tableNode)
        {
            XmlNode newTableNode;
            XmlNodeList dataColumnNodes;
            var currNode = tableNode;
            // Each row gets a fresh clone of the template element, and the clone is inserted after
            // the previous one, so rows keep their order.
            for (int i = 0, loopTo = grid.RowCount - 1; i <= loopTo; i++)
            {
                newTableNode = tableNode.Clone();
                foreach (var col in grid.Columns.Keys)
                {
                    // The XPath selects elements whose data-column equals "%grid.column"; each
                    // one's marker is removed and the formatted cell value is placed in it.
                    using var dataColumnNodesLocal = dataColumnNodes = newTableNode.SelectNodes($"//*[@data-column='%{grid.Name}.{col}']");
                    foreach (XmlNode xmlNode in dataColumnNodes)
                    {
                        var dataColumnNode = xmlNode;
                        dataColumnNode.Attributes.Remove(dataColumnNode.Attributes["data-column"]);
                        var value = grid.GetValueConsideringFormatter(i, col)?.ToString() ?? string.Empty;
                        SubstituteValue(dataColumnNode, value);
                    }
                }

                // The clone's data-table marker is removed, so the repeated rows carry no template
                // attributes.
                newTableNode.Attributes.Remove(newTableNode.Attributes["data-table"]);
                currNode.ParentNode.InsertAfter(newTableNode, currNode);
                currNode = newTableNode;
            }

            // The template element itself is removed, so a grid with zero rows leaves nothing in
            // its place.
            tableNode.ParentNode.RemoveChild(tableNode);
        }

        private void SubstituteValue(XmlNode node, string value)
        {
            // With data-type="html", the value is inserted as markup through InnerXml and the
            // data-type marker is dropped; any other value is inserted as plain text.
            var dataTypeAttribute = node.Attributes["data-type"];
            if (dataTypeAttribute != null && dataTypeAttribute.Value == "html")
            {
                node.Attributes.Remove(dataTypeAttribute);
                node.InnerXml = value;
            }
            else
                node.InnerText = value;
        }
    }
}
