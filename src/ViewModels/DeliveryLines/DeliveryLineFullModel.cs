/*
 * Has the same shape as the single delivery line, with its product and delivery.
 */
namespace calbevel.ViewModels.DeliveryLines
{
    public class DeliveryLineFullModel : DeliveryLineSingleModel
    {
    }
}
