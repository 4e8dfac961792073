/*
 * Dialog for creating or editing a user string resource: a name plus captions keyed by three
 * culture names. The constructor builds the edit controls and, in edit mode, fills them from the
 * stored resource and locks the name. Invoke shows the dialog and, once it is accepted, either
 * stores a new resource or updates the existing one through the string resource service.
 * DialogValidation rejects a new name that already exists, reports the error and marks the input
 * invalid.
 */
using System;
using System.Collections.Generic;
using QuataVik.SME.Common;
using QuataVik.SME.Common.MetaData;
using DevExpress.Xpf.Editors;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Core.UI.MetaData
{
    internal class UserStringResourceWindow : DialogWindow
    {
        public UserStringResourceWindow(DialogWindowMode mode, string name = "",
            System.Windows.Window owner = null)
            : base(owner)
        {
            Mode = mode;
            Caption = CommonResources.UserResource;

            // The regex mask "UD_.*" makes names begin with UD_, and the box starts out filled
            // with that prefix; Invoke removes trailing spaces from the entered name.
            NameEdit = AddStringControl("Name", CommonResources.CaptionId, 50, true);
            NameEdit.MaskType = MaskType.RegEx;
            NameEdit.Mask = "UD_.*";
            NameEdit.Text = "UD_";
            NameEdit.MaskPlaceHolder = ' ';

            CaptionEdit = AddStringControl("Caption", CommonResources.Name, 500, true);
            EnglishCaptionEdit = AddStringControl("EnglishCaption", CommonResources.NameEn, 500);
            RussianCaptionEdit = AddStringControl("RussianCaption", CommonResources.NameRU, 500);

            // Edit mode with a blank name, or with a name the service cannot load, leaves the
            // fields at their new-mode starting values.
            if (mode == DialogWindowMode.EditMode)
            {
                if (!string.IsNullOrWhiteSpace(name))
                {
                    var res = Settings.StringResourceService.Load(name);
                    if (res != null)
                    {
                        NameEdit.EditValue = res.Name;
                        NameEdit.IsReadOnly = true;

                        string value;
                        // Each editor is filled only if the stored resource has a value for that
                        // culture key; a missing key leaves the editor empty.
                        if (res.Values.TryGetValue("HY-AM", out value))
                        {
                            CaptionEdit.EditValue = value;
                        }

                        if (res.Values.TryGetValue("EN-US", out value))
                        {
                            EnglishCaptionEdit.EditValue = value;
                        }

                        if (res.Values.TryGetValue("RU-RU", out value))
                        {
                            RussianCaptionEdit.EditValue = value;
                        }
                    }
                }
            }
        }

        public bool Invoke()
        {
            if ((bool)ShowDialog())
            {
                string name = NameEdit.EditText.TrimEnd();
                StringResource resource = new StringResource
                {
                    Name = name,
                    System = false,
                    Values = new Dictionary<string, string>()
                };

                // In NewMode a caption is added only when non-blank, so a new resource carries
                // just the cultures the user filled in. In EditMode all three keys are always
                // sent, blank ones as empty strings.
                if (!string.IsNullOrWhiteSpace(CaptionEdit.EditText) || Mode == DialogWindowMode.EditMode)
                {
                    resource.Values.Add("HY-AM", CaptionEdit.EditText.Trim());
                }

                if (!string.IsNullOrWhiteSpace(EnglishCaptionEdit.EditText) || Mode == DialogWindowMode.EditMode)
                {
                    resource.Values.Add("EN-US", EnglishCaptionEdit.EditText.Trim());
                }

                if (!string.IsNullOrWhiteSpace(RussianCaptionEdit.EditText) || Mode == DialogWindowMode.EditMode)
                {
                    resource.Values.Add("RU-RU", RussianCaptionEdit.EditText.Trim());
                }

                // If nothing was added, as with a new resource whose captions are all blank,
                // nothing is stored, yet Invoke still returns true because the dialog was
                // accepted.
                if (resource.Values.Count > 0)
                {
                    if (Mode == DialogWindowMode.NewMode)
                    {
                        Settings.StringResourceService.Store(new List<StringResource> { resource });
                    }
                    else
                    {
                        Settings.StringResourceService.Update(resource);
                    }
                }

                return true;
            }
            return false;
        }

        protected override void DialogValidation(DialogWindowValidationArgs args)
        {
            base.DialogValidation(args);
            try
            {
                // The duplicate check runs only for new resources, since in edit mode the name box
                // is read-only.
                if (Mode == DialogWindowMode.NewMode)
                {
                    if (Settings.StringResourceService.Load(NameEdit.Text) != null)
                    {
                        throw new ASException(string.Format(CommonResources.ElemWithCodeAlreadyExists,
                            NameEdit.Text, CommonResources.UserResource));
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a service error during the lookup, goes to the error
                // handler and marks the input invalid instead of being thrown onward.
                Settings.ErrorHandler(ex, true);
                args.isValid = false;
            }
        }

        /// <summary>
        /// Created in the constructor by AddStringControl, and read back by Invoke and
        /// DialogValidation.
        /// </summary>
        internal readonly QuataVik.SME.Core.UI.Controls.TextEditExt NameEdit;
        internal readonly QuataVik.SME.Core.UI.Controls.TextEditExt CaptionEdit;
        internal readonly QuataVik.SME.Core.UI.Controls.TextEditExt EnglishCaptionEdit;
        internal readonly QuataVik.SME.Core.UI.Controls.TextEditExt RussianCaptionEdit;
    }
}
