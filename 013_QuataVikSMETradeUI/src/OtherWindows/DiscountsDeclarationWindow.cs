/*
 * Shows the selected goods in an editable grid and, when the dialog is validated, writes them to
 * an XML discount declaration file. The constructor turns each goods row into a
 * DiscountsDeclarationRow that carries the shared period dates, and stores it in a BindingList.
 * The grid is bound to that list, so edits made in the grid end up in the same row objects the
 * export later reads. The export builds a fixed header with the tax code from the parameters
 * service, then one ReliefRow per list entry in grid order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Xml;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Client;
using TradeResources = QuataVik.SME.Trade.Common.Resources;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.OtherWindows;

public class DiscountsDeclarationWindow : DialogWindow
{
	#region Constructors

	/// <summary>
	/// ctor
	/// </summary>
	public DiscountsDeclarationWindow(DateOnly dateBegin, DateOnly dateEnd, List<QuataVik.SME.Trade.Client.Data.Directories.Goods.DataRow> selectedGoods) : base (null)
	{
		// Every row gets the same dateBegin and dateEnd, and a user can then change them per row
		// in the editable grid. An empty selectedGoods list gives an empty grid and an XML Table
		// with no rows.
		foreach (var goods in selectedGoods)
		{
			var row = new DiscountsDeclarationRow
			{
				MTCode = goods.MTCode,
				MTName = goods.Name,
				Discount = goods.Discount.CurrencyFormat(6, 2),
				DateBegin = dateBegin,
				DateEnd = dateEnd,
			};
			_mtList.Add(row);
		}

		// This runs after the loop, and _mtList is already filled by then, because field
		// initializers run before the constructor body.
		InnerInitialize();
	}

	#endregion

	#region Internal

	private void InnerInitialize()
	{
		Caption = TradeResources.DiscountsDeclaration;
		Name = "DiscountsDeclaration";

		// The grid only edits existing rows: adding, deleting, duplicating and dropping rows are
		// all turned off, so the row count stays equal to the number of selected goods.
		_mtListGrid = AddGridControl("MTList");
		_mtListGrid.AllowAdd = false;
		_mtListGrid.AllowDelete = false;
		_mtListGrid.AllowDuplicate = false;
		_mtListGrid.AllowDrop = false;
		_mtListGrid.ShowButtons = false;
		_mtListGrid.AllowEdit = true;
		_mtListGrid.View.Height = 300;
		_mtListGrid.View.AutoWidth = true;
		_mtListGrid.Width = 770;

		var mtCode = _mtListGrid.AddStringColumn("MTCode", CommonResources.Code, 20);
		mtCode.Width = 125;
		mtCode.AllowEditing = DevExpress.Utils.DefaultBoolean.True;

		var mtName = _mtListGrid.AddStringColumn("MTName", CommonResources.Name, 200);
		mtName.AllowEditing = DevExpress.Utils.DefaultBoolean.True;

		var discount = _mtListGrid.AddStringColumn("Discount", TradeResources.DiscountDescription, 250);
		discount.Width = 200;

		_mtListGrid.AddDateColumn("DateBegin", CommonResources.BeginOfPeriodShort, false);
		_mtListGrid.AddDateColumn("DateEnd", CommonResources.EndOfPeriodShort, false);

		// The grid is bound to the BindingList itself, not to a copy, which is why grid edits show
		// up in ExportDiscountDeclarationXML.
		_mtListGrid.ItemsSource = _mtList;
		_mtListView = _mtListGrid.View;
		_mtListView.AllowMoveColumnToDropArea = false;
		_mtListView.IsColumnMenuEnabled = false;
		_mtListView.AllowColumnMoving = true;
	}

	/// <summary>
	/// Holds one entry per selected goods item. It is both the grid's items source and the data
	/// source for the XML export.
	/// </summary>
	private readonly BindingList<DiscountsDeclarationRow> _mtList = [];
	/// <summary>
	/// The grid column names "MTCode", "MTName", "Discount", "DateBegin" and "DateEnd" must match
	/// these property names for the binding to work.
	/// </summary>
	private class DiscountsDeclarationRow
	{
		#region Public members
		public string MTCode { get; set; } = "";
		public string MTName { get; set; } = "";
		public string Discount { get; set; } = "";
		public DateOnly DateBegin { get; set; }
		public DateOnly DateEnd { get; set; }
		#endregion Public members
	}

    protected override void DialogValidation(DialogWindowValidationArgs args)
    {
        base.DialogValidation(args);
        // The export runs after base validation on every validation pass. If the user cancels the
        // save dialog, the method returns with no file written.
        ExportDiscountDeclarationXML();
    }

    #endregion Internal
    #region Public members

    private DocumentGridControl _mtListGrid;
	private DevExpress.Xpf.Grid.TableView _mtListView;

    private void ExportDiscountDeclarationXML()
    {
        // An empty or whitespace file name means the user cancelled the save dialog, and in that
        // case nothing is built or written.
        var fileName = CommonCoreHelper.GetFileNameFromExportDialog(".xml", "XML Files (.xml)|*.xml", "DiscountsExport", true);
        if (string.IsNullOrWhiteSpace(fileName))
        {
            return;
        }

        {
            Mouse.OverrideCursor = Cursors.Wait;
            XmlDocument docXMLDoc = new XmlDocument();
            // The tree nests SignedData/Data/Declaration, and Declaration holds Header/Sender/Tin
            // and Body/Table. The root is attached to the document only after all its children are
            // built.
            XmlElement root = docXMLDoc.CreateElement("SignedData");
            root.SetAttribute("Version", "1.0");
            XmlElement el1 = docXMLDoc.CreateElement("Data");
            root.AppendChild(el1);
            XmlElement el2 = docXMLDoc.CreateElement("Declaration");
            el2.SetAttribute("Version", "1.0");
            el2.SetAttribute("Id", "xy");
            el1.AppendChild(el2);
            XmlElement el3 = docXMLDoc.CreateElement("Header");
            el2.AppendChild(el3);
            XmlElement el4 = docXMLDoc.CreateElement("Sender");
            el3.AppendChild(el4);
            XmlElement el5 = docXMLDoc.CreateElement("Tin");
            el5.InnerText = Settings.ParametersService.TaxCode();
            el4.AppendChild(el5);
            XmlElement el6 = docXMLDoc.CreateElement("Body");
            el2.AppendChild(el6);
            XmlElement el7 = docXMLDoc.CreateElement("Table");
            el6.AppendChild(el7);

            // Index is 1-based. For three rows the ReliefRow elements get Index 1, 2 and 3. MTCode
            // is shown in the grid but is not written to the file.
            for (int i = 0; i <= _mtList.Count - 1; i++)
            {
                var el8 = docXMLDoc.CreateElement("ReliefRow");
                el8.SetAttribute("Index", (i + 1).ToString());
                el7.AppendChild(el8);

                var el9 = docXMLDoc.CreateElement("goodName");
                el9.InnerText = _mtList[i].MTName;
                el8.AppendChild(el9);
                el9 = docXMLDoc.CreateElement("reliefDescription");
                el9.InnerText = _mtList[i].Discount;
                el8.AppendChild(el9);
                el9 = docXMLDoc.CreateElement("startDate");
                // Dates are written in the fixed "yyyy-MM-dd" pattern, so the output does not
                // depend on the user's regional date format.
                el9.InnerText = _mtList[i].DateBegin.ToString("yyyy-MM-dd");
                el8.AppendChild(el9);
                el9 = docXMLDoc.CreateElement("endDate");
                el9.InnerText = _mtList[i].DateEnd.ToString("yyyy-MM-dd");
                el8.AppendChild(el9);
            }
            docXMLDoc.AppendChild(root);

            CommonCoreHelper.SaveXMLToFile(docXMLDoc, fileName);
            Mouse.OverrideCursor = null;
        }
    }
		#endregion Public members
}
