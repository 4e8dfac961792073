/*
 * Reads and writes the UI parts of extension XML, and turns UI fields into grid columns and edit
 * dialogs. ParseExtensionUI walks a node's children. It sends each "UI" block to ParseUI, which
 * fills a flat element list with parsed fields and groups, and each "TabedUI" block to
 * ParseTabbedUI, which fills a tab list. StoreToXMLDocument writes the same two lists back under
 * the document root with the same element names. AddExtensionColumns and
 * CreateDocumentExtensionMultipleFieldsEditDialog pick a column type or an edit control from each
 * field's data item subtype. CreatePOExtensionBySimpleWindow lets an admin edit one extension
 * definition in a window and stores the result.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.MetaData;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.MetaData.DocumentExtension;
using QuataVik.SME.Core.UI.MetaData.Tree;
using QuataVik.SME.Core.UI.Services;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.NavBar;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;
using System.Xml;

namespace QuataVik.SME.Core.UI.MetaData
{
    internal static class ExtensionUIHelper
    {
        /// <summary>
        /// Element names shared by parsing and storing, so a UI or tab block written by
        /// StoreToXMLDocument is read back by ParseExtensionUI under the same names.
        /// </summary>
        private const string _uiKey = "UI";
        private const string _tabKey = "TabedUI";

        /// <summary>
        /// env is cast to Environment without a type check, so callers must pass an instance of
        /// that type or the cast throws InvalidCastException.
        /// </summary>
        internal static void ParseExtensionUI(XmlElement node, Common.MetaData.Environment env, Dictionary<string, DataItem> dataItems, List<UIElement> elements, List<UITab> tabs)
        {
            foreach (var child in node.ChildNodes)
            {
                // Only element children are considered, so text, comment and whitespace nodes are
                // skipped. Elements with names other than the two keys are ignored.
                if (child is XmlElement xmlNode)
                {
                    switch (xmlNode.Name)
                    {
                        case _uiKey:
                            ParseUI(xmlNode, (Environment)env, dataItems, elements);
                            break;

                        case _tabKey:
                            // When the caller passes null for tabs, a TabedUI block is skipped
                            // silently instead of failing.
                            if (tabs != null)
                            {
                                ParseTabbedUI(xmlNode, (Environment)env, dataItems, tabs, elements);
                            }
                            break;
                    }
                }
            }
        }

        private static void ParseTabbedUI(XmlElement node, Environment environment, Dictionary<string, DataItem> dataItems, List<UITab> tabs, List<UIElement> elements)
        {
            foreach (var child in node.ChildNodes)
            {
                if (child is XmlElement xmlNode)
                {
                    // Only UITab children are read, and they are appended in document order; any
                    // other element under the tab block is ignored.
                    if (xmlNode.Name == "UITab")
                    {
                        tabs.Add(UITab.Parse(xmlNode, environment, dataItems));
                    }
                }
            }
        }

        internal static void ParseUI(XmlElement node, Environment environment, Dictionary<string, DataItem> dataItems, List<UIElement> elements)
        {
            foreach (var child in node.ChildNodes)
            {
                if (child is XmlElement xmlNode)
                {
                    // Stays null for any element name other than UIField or UIGroup, so such
                    // elements add nothing to the list.
                    UIElement uiElement = null;
                    switch (xmlNode.Name)
                    {
                        case "UIField":
                            uiElement = UIField.Parse(xmlNode, environment, dataItems);
                            break;
                        case "UIGroup":
                            uiElement = UIGroup.Parse(xmlNode, environment, dataItems);
                            break;
                    }
                    if (uiElement != null)
                    {
                        elements.Add(uiElement);
                    }
                }
            }
        }

        /// <summary>
        /// The document must already have a root element. The UI block is appended to the root
        /// first, then the tab block. A null or empty list writes no block at all, so a definition
        /// without tabs produces no TabedUI node.
        /// </summary>
        internal static void StoreToXMLDocument(XmlDocument xmlDoc, List<UIElement> elements, List<UITab> tabs)
        {
            XmlElement root = xmlDoc.DocumentElement;
            if (elements != null && elements.Count > 0)
            {
                XmlElement uiElement = xmlDoc.CreateElement(_uiKey);
                root.AppendChild(uiElement);
                foreach (UIElement element in elements)
                {
                    uiElement.AppendChild(element.ToXml(xmlDoc));
                }
            }
            if (tabs != null && tabs.Count > 0)
            {
                XmlElement tabsElement = xmlDoc.CreateElement(_tabKey);
                root.AppendChild(tabsElement);
                foreach (UITab tab in tabs)
                {
                    tabsElement.AppendChild(tab.ToXml(xmlDoc));
                }
            }

        }

        /// <summary>
        /// Recurses through groups, so every field at any depth gets its own column in depth-first
        /// order. For example, a group holding field A followed by a group holding field B yields
        /// columns A, then B. Groups themselves add no column.
        /// </summary>
        internal static void AddExtensionColumns(ViewColumnsCollection columns, UIElement uiElement)
        {
            if (uiElement is UIGroup group)
            {
                foreach (UIElement element in group.Elements)
                {
                    AddExtensionColumns(columns, element);
                }
            }
            else if (uiElement is UIField field)
            {
                DataItem dataItem = field.DataItem;
                // Find formatting and alignment
                DataColumnType resultColumnType = DataColumnType.Unknown;
                // Numbers map to Decimal, dates to DateTime, booleans to Boolean, and strings,
                // tree nodes and times to String. Any other data item subtype leaves the type as
                // Unknown.
                if (dataItem is NumberDataItem)
                {
                    resultColumnType = DataColumnType.Decimal;
                }
                else if (dataItem is DateDataItem)
                {
                    resultColumnType = DataColumnType.DateTime;
                }
                else if (dataItem is BooleanDataItem)
                {
                    resultColumnType = DataColumnType.Boolean;
                }
                else if (dataItem is StringDataItem || dataItem is TreeNodeDataItem || dataItem is TimeDataItem)
                {
                    resultColumnType = DataColumnType.String;
                }
                // The column is created first so that a format can be set on the returned column
                // for date and number items.
                DataViews.ViewColumn column = columns.AddDynamic(dataItem.Name, dataItem.Caption, dataItem.Name, resultColumnType);
                if (dataItem is DateDataItem)
                {
                    column.Format = "dd/MM/yy HH:mm:ss";
                }
                else if (dataItem is NumberDataItem numberDataItem)
                {
                    // Number columns get a currency format built from the item's length and
                    // precision. Date columns get a fixed day-first pattern that includes seconds.
                    column.Format = DecimalExtension.GetCurrencyFormat(numberDataItem.Length, numberDataItem.Precision);
                }
            }
        }


        /// <summary>
        /// Adds one control per UI field, in the order GetUIFields returns them. Each control is
        /// registered under the data item's Name and Caption. Data item subtypes not matched below
        /// add no control.
        /// </summary>
        internal static DialogWindow CreateDocumentExtensionMultipleFieldsEditDialog(DocumentExtensionDefinition extensionDefinition)
        {
            // MaxHeight is capped at the working-area height of the primary screen, so a long
            // field list cannot make the dialog taller than the screen.
            DialogWindow dialogWindow = new DialogWindow(null)
            {
                Caption = QuataVik.SME.Common.Resources.EditUserDefinedFields,
                // Name of the dialog (and also of the form). Might have changed to avoid collisions with user-defined window definitions
                Name = "EditSelectedExtensionFields",
                MaxHeight = Screen.PrimaryScreen.WorkingArea.Height,
            };
            // Document extension is always UI based.
            IEnumerable<UIField> uiFields = extensionDefinition.GetUIFields();
            foreach (UIField uiField in uiFields)
            {
                DataItem dataItem = uiField.DataItem;
                // Hidden and read only status is passed with uiField and applied when window is displayed.
                if (dataItem is StringDataItem sdi)
                {
                    // A string item without a drop-down gets a plain text control limited to the
                    // item's Length. Otherwise IsDropDownComment is checked before IsMultiSelect,
                    // so the comment control wins when both flags are set.
                    DropDown dropDown = uiField.DropDownItem;
                    if (dropDown == null)
                    {
                        DialogChangeDemandControls.AddChangeDemandStringControl(dialogWindow, dataItem.Name, dataItem.Caption, sdi.Length, dataItem.Required, uiField.StoreValue, false);
                    }
                    else
                    {
                        // The drop-down view is built from the drop-down's Group, through the
                        // service resolved from the DI container.
                        IDropDownView dropDownView = Settings.ServiceProvider.GetRequiredService<IDropDownService>().CreateDropDown(dropDown.Group);

                        if (dropDown.IsDropDownComment)
                        {
                            DialogChangeDemandControls.AddChangeDemandDropDownCommentControl(dialogWindow, dataItem.Name, dataItem.Caption, dropDownView, dataItem.Required, uiField.StoreValue);
                        }
                        else if (dropDown.IsMultiSelect)
                        {
                            DialogChangeDemandControls.AddChangeDemandMultiSelectDropDownControl(dialogWindow, dataItem.Name, dataItem.Caption, dropDownView, dataItem.Required, uiField.StoreValue);
                        }
                        else
                        {
                            DialogChangeDemandControls.AddChangeDemandDropDownControl(dialogWindow, dataItem.Name, dataItem.Caption, dropDownView, dataItem.Required, uiField.StoreValue);
                        }
                    }
                }
                else if (dataItem is BooleanDataItem)
                {
                    DialogChangeDemandControls.AddChangeDemandBooleanControl(dialogWindow, dataItem.Name, dataItem.Caption, uiField.StoreValue);
                }
                else if (dataItem is NumberDataItem ndi)
                {
                    DialogChangeDemandControls.AddChangeDemandNumericControl(dialogWindow, dataItem.Name, dataItem.Caption, ndi.Length, ndi.Precision, ndi.Required, ndi.AllowNegativeNumbers, ndi.UseCurrencyFormat, uiField.StoreValue);
                }
                else if (dataItem is DateDataItem ddi)
                {
                    DialogChangeDemandControls.AddChangeDemandDateEditControl(dialogWindow, dataItem.Name, dataItem.Caption, ddi.UseLongDate, dataItem.Required, uiField.StoreValue);
                }
                else if (dataItem is TimeDataItem tdi)
                {
                    DialogChangeDemandControls.AddChangeDemandTimeControl(dialogWindow, dataItem.Name, dataItem.Caption, tdi.ShowSeconds, dataItem.Required, uiField.StoreValue);
                }
                else if (dataItem is TreeNodeDataItem tndi)
                {
                    // Tree node items reuse the single-select drop-down control, which is fed the
                    // nodes of the tree whose Id the item references.
                    var treeNodes = new DropDowns.TreeNodes(tndi.Tree.Id);
                    DialogChangeDemandControls.AddChangeDemandDropDownControl(dialogWindow, dataItem.Name, dataItem.Caption, treeNodes, dataItem.Required, uiField.StoreValue, false);
                }
            }
            return dialogWindow;
        }

        /// <summary>
        /// Creates a new extension
        /// </summary>
        /// <param name="poTypeDef">master model, story model, etc.</param>
        /// <param name="poType">master/story model self identification</param>
        /// <param name="owner">extensions window owner</param>
        public static void CreatePOExtensionBySimpleWindow(POTypeSE poTypeDef, short poType, Window owner = null)
        {
            // Only admins may continue. Anyone else gets an ASException before anything is loaded
            // or shown.
            if (!Settings.LoginService.IsAdmin)
            {
                throw new ASException(QuataVik.SME.Common.Resources.AdminHaveAccessForWork);
            }

            IDocumentExtensionService documentExtensionService = Settings.ServiceProvider.GetRequiredService<IDocumentExtensionService>();
            var documentExtensionModel = documentExtensionService.Load(new DocumentExtensionRequest((short)poTypeDef, poType));
            // When no model is stored yet for this type pair, the window opens in new mode;
            // otherwise it opens in edit mode on the loaded model.
            bool isNew = documentExtensionModel == null;
            var documentExtensionsWindow = new DocumentExtensionsWindowSimple(isNew ? DialogWindowMode.NewMode : DialogWindowMode.EditMode, poTypeDef, poType, documentExtensionModel, owner);

            // Saves only when the dialog is accepted. The whole definition is re-serialized
            // through ToXmlString and stored under the POTypeDef and POType taken from the
            // window's definition, not from the method arguments.
            if (documentExtensionsWindow.ShowDialog().Value)
            {
                var docExtModel = new DocumentExtensionModel
                {
                    POTypeDef = documentExtensionsWindow.DocumentExtensionDefinition.POTypeDef,
                    POType = documentExtensionsWindow.DocumentExtensionDefinition.POType,
                    ExtensionXml = documentExtensionsWindow.DocumentExtensionDefinition.ToXmlString()
                };
                documentExtensionService.Store(docExtModel);
            }
        }
    }
}
