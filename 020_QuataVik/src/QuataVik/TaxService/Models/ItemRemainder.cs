/*
 * Pairs a Guid id with two decimal quantities, Quantity and QuantityByFEACN.
 */
using System;

namespace QuataVik.TaxService.Models
{
	public class ItemRemainder
	{
		public Guid Id { get; set; }
		public decimal Quantity { get; set; }
		public decimal QuantityByFEACN { get; set; }
	}
}
