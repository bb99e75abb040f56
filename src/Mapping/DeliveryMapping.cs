/*
 * AutoMapper profile for deliveries: the single model adds the related invoice, and the full model
 * adds the delivery lines on top of that, with each level reusing the previous level's
 * configuration.
 */
using AutoMapper;
using calbevel.Models;
using calbevel.ViewModels.DeliveryLines;
using calbevel.ViewModels.Deliveries;
using calbevel.ViewModels.Invoices;
using calbevel.ViewModels.Partners;
using calbevel.ViewModels.Products;

namespace calbevel.Mapping
{
    public class DeliveryMapping : Profile
    {
        /// <summary>
        /// Only the base map reverses, so mapping from a view model to an entity covers the base
        /// fields alone.
        /// </summary>
        public DeliveryMapping()
        {
            // BaseMapping
            CreateMap<Delivery, DeliveryBaseModel>().ReverseMap();

            // SingleMapping
            CreateMap<Delivery, DeliverySingleModel>()
            .ForMember(dest => dest.Invoice, opt => opt.MapFrom(src => src.Invoice))
            .IncludeBase<Delivery, DeliveryBaseModel>();

            // FullMapping
            CreateMap<Delivery, DeliveryFullModel>()
            .ForMember(dest => dest.DeliveryLines, opt => opt.MapFrom(src => src.DeliveryLines))
            .IncludeBase<Delivery, DeliverySingleModel>();
        }
    }
}
