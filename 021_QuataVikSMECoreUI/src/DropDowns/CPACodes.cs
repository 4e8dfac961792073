/*
 * Lists CPA classifier codes sorted by TypeName and then by Code, with Code as the value and
 * Caption as the comment. An optional type string is passed on to the data provider and also picks
 * the caption. Adding and editing depend on the current user's directory permissions. Both go
 * through AddOrEdit, which opens the classifier's directory dialog and, when the user confirms,
 * writes the saved code and name back through the ref parameters.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDownsData;
using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Core.UI.DropDowns
{
    [DropDown(5)]
    public class CPACodes : DropDownView<CPACodeDataProvider.DataRow, CPACodeDataProvider.Param>
    {
        private readonly string _type;

        /// <summary>
        /// A call to new CPACodes() binds to this constructor, not to the one with the optional
        /// parameter. So _type stays null, and the CPAClassifications caption is used.
        /// </summary>
        public CPACodes()
        {
            DataProvider = new CPACodeDataProvider();
            FillColumnsFromDataProvider();
            Columns.AddSorting("TypeName", true);
            Columns.AddSorting("Code", false);
        }

        public CPACodes(string type = "")
        {
            _type = type;
            DataProvider = new CPACodeDataProvider();
            FillColumnsFromDataProvider();
            Columns.AddSorting("TypeName", true);
            Columns.AddSorting("Code", false);
        }

        /// <summary>
        /// Only a type of exactly "1" selects the ADGGAA caption. Null, empty or any other string
        /// gives CPAClassifications.
        /// </summary>
        public override string Caption => _type == ((byte)1).ToString() ? Resources.ADGGAAClassification : Resources.CPAClassifications;

        public override ReloadMode ReloadMode => ReloadMode.Reloadable;

        /// <summary>
        /// The permission is queried again on every read of this property.
        /// </summary>
        public override bool AddNewSupported => Settings.UserAccessService.GetDirectoryPermission(DirectoryTypeSE.CPAClassifier.Value).AllowAdd;

        public override bool EditSupported => Settings.UserAccessService.GetDirectoryPermission(DirectoryTypeSE.CPAClassifier.Value).AllowEdit;

        protected override void ApplyParametersToDataProvider()
        {
            ParametersProvider.Type = _type;
        }

        public override string ValueMember(int index)
        {
            return Data[index].Code;
        }

        public override short ValueMemberLength()
        {
            return 12;
        }

        public override string CommentMember(int index)
        {
            return Data[index].Caption;
        }

        public override bool AddNew(ref string value, ref string comment, System.Windows.Window owner, double top, double left)
        {
            return AddOrEdit(ref value, ref comment, true, owner, top, left);
        }

        public override bool Edit(ref string value, ref string comment, System.Windows.Window owner, double top, double left, object selectedRow)
        {
            return AddOrEdit(ref value, ref comment, false, owner, top, left);
        }

        private bool AddOrEdit(ref string value, ref string comment, bool isNew, System.Windows.Window owner, double top, double left)
        {
            var rv = false;
            // New mode opens an empty dialog. Edit mode first loads the directory record for the
            // current value and opens it for editing.
            var form = isNew ? Settings.DirectoryService.CreateDialogWindow(DirectoryTypeSE.CPAClassifier.Value, DialogWindowMode.NewMode)
                : Settings.DirectoryService.CreateDialogWindow(Settings.DirectoryService.Load(DirectoryTypeSE.CPAClassifier.Value, value, false), DialogWindowMode.EditMode);
        
            // The dialog is cast to Window so it can be owned by the caller's window and placed at
            // the given position. A dialog that is not a Window throws InvalidCastException here.
            var window = (System.Windows.Window)form;
            window.Owner = owner;
            window.Top = top;
            window.Left = left;

            // A false or null dialog result counts as cancel: value and comment stay unchanged and
            // false is returned.
            if (form.ShowDialog().GetValueOrDefault())
            {
                // Cleared after a save, so the data is no longer treated as having been loaded.
                DataLoadedAtLeastOnce = false;
                rv = true;
                // The saved record is read by reflection from a public Directory property of the
                // dialog. If there is no such property, GetProperty returns null and this line
                // throws.
                var directory = (Common.Models.Directories.Directory)form.GetType().GetProperty("Directory").GetValue(form);
                value = directory.Code;
                comment = directory.Name;
            }

            return rv;
        }
    }
}
