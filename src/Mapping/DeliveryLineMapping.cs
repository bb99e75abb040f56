/*
 * AutoMapper profile that turns delivery line entities into view models at three levels of detail,
 * each level built on the one before through IncludeBase.
 */
using AutoMapper;
using calbevel.Models;
using calbevel.ViewModels.DeliveryLines;
using calbevel.ViewModels.Deliveries;
using calbevel.ViewModels.Products;

namespace calbevel.Mapping
{
    public class DeliveryLineMapping : Profile
    {
        /// <summary>
        /// The base map also reverses, so incoming models can map onto entities; the full model
        /// adds no members of its own and inherits the product and delivery mappings.
        /// </summary>
        public DeliveryLineMapping()
        {
            // BaseMapping
            CreateMap<DeliveryLine, DeliveryLineBaseModel>().ReverseMap();

            // SingleMapping
            CreateMap<DeliveryLine, DeliveryLineSingleModel>()
            .ForMember(dest => dest.Product, opt => opt.MapFrom(src => src.Product))
            .ForMember(dest => dest.Delivery, opt => opt.MapFrom(src => src.Delivery))
            .IncludeBase<DeliveryLine, DeliveryLineBaseModel>();

            // FullMapping
            CreateMap<DeliveryLine, DeliveryLineFullModel>()
            .IncludeBase<DeliveryLine, DeliveryLineSingleModel>();
        }
    }
}
