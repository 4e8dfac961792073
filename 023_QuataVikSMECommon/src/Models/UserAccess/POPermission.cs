/*
 * Holds four flags: add, edit, view and delete. The parameterless constructor sets all four to
 * false explicitly, the same values bool defaults would give, and the other constructor sets them
 * from its arguments.
 */
namespace QuataVik.SME.Common.Models.UserAccess;

public class POPermission
{
    public POPermission() 
    {
        AllowAdd = false;
        
        AllowEdit = false;
        
        AllowView = false;
        
        AllowDelete = false;
    }

    public POPermission(bool allowAdd, bool allowEdit, bool allowView, bool allowDelete)
    {
        AllowAdd = allowAdd;
        
        AllowEdit = allowEdit;
        
        AllowView = allowView;
        
        AllowDelete = allowDelete;
    }

    public bool AllowAdd { get; set; }
    
    public bool AllowEdit { get; set; }
    
    public bool AllowView { get; set; }
    
    public bool AllowDelete { get; set; }
}
