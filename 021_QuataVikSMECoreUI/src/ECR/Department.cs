/*
 * Wraps an ECR connector department as an Id, a Name and a numeric Type, and turns the type into a
 * localized label for display.
 */
namespace QuataVik.SME.Core.UI.ECR
{
    public class Department
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int Type { get; set; }

        /// <summary>
        /// Types 1 to 7 map to resource strings. Any other number is shown as is; for example, Type
        /// 9 gives "9".
        /// </summary>
        public string DepartmentType =>
            Type switch
            {
                1 => QuataVik.SME.Common.Resources.ECRDepTypeWithVAT,
                2 => QuataVik.SME.Common.Resources.ECRDepTypeWithOutVAT,
                3 => QuataVik.SME.Common.Resources.ECRDepTypeTurnOver,
                4 => QuataVik.SME.Common.Resources.ECRDepTypePatent,
                5 => QuataVik.SME.Common.Resources.ECRDepTypeFixed,
                6 => QuataVik.SME.Common.Resources.ECRDepTypeFamily,
                7 => QuataVik.SME.Common.Resources.ECRDepTypeMicro,
                _ => Type.ToString()
            };

        /// <summary>
        /// Copies the three fields once, so later changes to d are not reflected here.
        /// </summary>
        public Department(ECRConnector.Utilities.Department d)
        {
            Id = d.id;
            Name = d.name;
            Type = d.type;
        }
    }
}
