/*
 * Saves and reads dialog values by name and manages value templates per group: listing them for
 * all users or the current one, storing one and getting its int id, updating, copying one to named
 * users with the new ids returned, and deleting.
 */
using System.Collections.Generic;
using QuataVik.SME.Common.Models.Dialog;

namespace QuataVik.SME.Core.UI.Services
{
    public interface IDialogService
    {
        void StoreValues(string name, DialogValues values);
        DialogValues GetValues(string name);
        List<DialogValuesTemplate> GetTemplates(string group, bool forCurrentUser);
        int StoreTemplate(string group, DialogValuesTemplate template);
        void UpdateTemplates(string group, List<DialogValuesTemplate> templates);
        List<int> CopyTemplate(int id, IEnumerable<string> userNames);
        void DeleteTemplate(int id);
        void DeleteTemplates(IEnumerable<int> ids);
        
    }
}
