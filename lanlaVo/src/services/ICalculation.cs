/*
 * Computes a tip from a subtotal and an int generosity level.
 */
namespace lanlaVo.cs.services
{
    public interface ICalculation
    {
        double TipAmount(double subTotal, int generosity);
    }
}
