/*
 * A read-only view of an ECR cashier with its id, its name and its department numbers.
 */
using static QuataVik.ECRConnector.Utilities;

namespace QuataVik.SME.Core.UI.ECR
{
    public class Operator
    {
        public int Id { get; }
        public string Name { get; }
        public int[] Deps { get; }

        /// <summary>
        /// Joins the departments with ", ", so {1, 3} gives "1, 3". Null gives an empty string.
        /// </summary>
        public string AvailableDepartments => Deps != null ? string.Join(", ", Deps) : string.Empty;

        public Operator(Cashier c)
        {
            Id = c.id;
            Name = c.name;
            Deps = c.deps;
        }
    }
}
