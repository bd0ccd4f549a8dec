/*
 * Computes a tip as subtotal × generosity / 100, e.g. 50 × 15 / 100 = 7.5.
 */
namespace lanlaVo.cs.services
{
	public class Calculation : ICalculation
	{
		public Calculation()
		{
		}

		public double TipAmount(double subTotal, int generosity)
		{
			return subTotal * generosity / 100.00;
		}
	}
}
