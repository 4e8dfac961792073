/*
 * Declares two data holders with no behaviour. CABase extends Application with a customization
 * name, a description and three flags. CAFieldBase describes one field by name, FieldType, label
 * and tooltip, and carries an untyped value.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models
{
	using QuataVik.OnlineBanking.Common.Enums;

	public class CABase : Application
	{
		private string _CustomizationName;
		private string _Description;
		/// <summary>
		/// Every flag starts false, so editing, the details field and the date stay off until a
		/// caller sets them.
		/// </summary>
		private bool _IsEditable;
		private bool _IsDetailsFieldShown;
		private bool _IsDateEnabled;

		public CABase()
		{ 
		}

		public string CustomizationName { get => _CustomizationName; set => _CustomizationName = value; }

		public string Description { get => _Description; set => _Description = value; }

		public bool IsEditable { get => _IsEditable; set => _IsEditable = value; }

		public bool IsDetailsFieldShown { get => _IsDetailsFieldShown; set => _IsDetailsFieldShown = value; }

		public bool IsDateEnabled { get => _IsDateEnabled; set => _IsDateEnabled = value; }
	}

	public class CAFieldBase
    {
        private string _Name;
        private FieldType _Type;
        private string _Label;
        private bool _ShowLabel;
        private string _Tooltip;
        private object _Value;

        public CAFieldBase()
        {
        }

        public string Name { get => _Name; set => _Name = value; }

        public FieldType Type { get => _Type; set => _Type = value; }

        public string Label { get => _Label; set => _Label = value; }

        public bool ShowLabel { get => _ShowLabel; set => _ShowLabel = value; }

        public string Tooltip { get => _Tooltip; set => _Tooltip = value; }

        /// <summary>
        /// Typed as object, so a value of any kind is accepted; nothing here checks it against
        /// Type, and readers must cast it themselves.
        /// </summary>
        public object Value { get => _Value; set => _Value = value; }
    }
}
