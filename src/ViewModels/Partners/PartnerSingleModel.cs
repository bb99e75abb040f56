/*
 * Has the same fields as the base partner and adds no related data.
 */
namespace calbevel.ViewModels.Partners
{
    public class PartnerSingleModel : PartnerBaseModel
    {
    }
}
