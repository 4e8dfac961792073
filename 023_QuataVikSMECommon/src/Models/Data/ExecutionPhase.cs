/*
 * Pairs an integer phase Id with a display Name.
 */
namespace QuataVik.SME.Common.Models.Data
{
    public class ExecutionPhase
    {
        public int Id { get; set; }

        public string Name { get; set; }
    }
}
