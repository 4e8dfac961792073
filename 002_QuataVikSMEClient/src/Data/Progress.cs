/*
 * Plain models for execution progress. A Progress holds the overall start, end and duration plus a
 * list of phases, and each phase has its own id, name, timing and Row and Total counts.
 */
using System;
using System.Collections.Generic;

namespace QuataVik.SME.Client.Data
{
	public class ProgressPhase
	{
		public Int32 Id { get; set; }
		public String? Name { get; set; }
		public DateTime? StartDate { get; set; }
		public DateTime? EndDate { get; set; }
		public Double? Duration { get; set; }
		public Int32? Row { get; set; }
		public Int32? Total { get; set; }
	}
	public class Progress
	{
		public DateTime? StartDate { get; set; }
		public List<ProgressPhase>? Details { get; set; }
		public DateTime? EndDate { get; set; }
		public Double? Duration { get; set; }
	}
}
