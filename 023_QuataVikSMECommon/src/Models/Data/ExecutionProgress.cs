using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using QuataVik.SME.Common.Data;

namespace QuataVik.SME.Common.Models.Data
{
    /// <summary>
    /// Time line of a data view run, as an ordered list of phases.
    /// </summary>
    public class ExecutionProgress
    {
        /// <summary>
        /// The moment when the data view execution started
        /// </summary>
        public DateTime? Start { get; set; }

        /// <summary>
        /// The moment when the progress has ended or the query that calculates the data view
        /// has finished. Is <see langword="null"/> if the data view execution has not been completed yet.
        /// </summary>
        public DateTime? End { get; set; }

        /// <summary>
        /// Phases are added only through Add, which keeps their ids strictly ascending.
        /// </summary>
        public List<Phase> Details { get; private set; } = new List<Phase>();

        /// <summary>
        /// Getter for the latest progress details. Is <see langword="null"/> if no details have been recorded.
        /// </summary>
        [JsonIgnore]
        public Phase CurrentPhase { get; private set; }

        /// <summary>
        /// A new phase progress detail record which is added to the <see cref="Details"/> collection.
        /// </summary>
        /// <param name="id">
        /// The identifier of the progress phase, which the user may specify. The ids must be added in
        /// strictly ascending order.</param>
        /// <param name="name">The name of the progress phase, which will probably be displayed to the
        /// user</param>
        public void Add(int id, string name)
        {
            // Validate the new id being greater than the current detail phase
            // id. all new phases added must have a greater id.
            if (CurrentPhase != null)
            {
                // An equal id is rejected as well, so the ids form a strictly rising sequence, for
                // example 1, 2, 5.
                if (id <= CurrentPhase.Id)
                {
                    throw new ArgumentException($"It is not possible to add the {id} code after "
                        + $"the {CurrentPhase.Id} code, as the progress phase codes must be added in "
                        + "ascending order.");
                }
                // Terminate the previous recorded phase.
                CurrentPhase.EndDate = DateTime.Now;
            }
            // Start and end times use local time from DateTime.Now. The last phase keeps a null
            // EndDate until a later phase is added.
            CurrentPhase = new Phase() { Id = id, Name = name, StartDate = DateTime.Now };
            Details.Add(CurrentPhase);
        }

        public class Phase
        {
            /// <summary>
            /// This value is only used by listeners - the user has no way of setting this value
            /// </summary>
            public int Row { get; set; } = -1;

            /// <summary>
            /// This value is only used by listeners - the user has no way of setting this value
            /// </summary>
            public int Total { get; set; } = -1;

            /// <summary>
            /// The unique identificator for a progress phase
            /// </summary>
            public int Id { get; set; }

            /// <summary>
            /// The title of the progress phase as it should be displayed in the progress 
            /// modal window
            /// </summary>
            public string Name { get; set; }

            /// <summary>
            /// When this progress phase was added
            /// </summary>
            public DateTime? StartDate { get; set; }

            /// <summary>
            /// When this progress phase was superseeded by the next one or the progress of
            /// the data execution completed
            /// </summary>
            public DateTime? EndDate { get; set; }
        }
    }
}
