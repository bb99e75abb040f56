/*
 * AutoMapper profile that maps products to base, single and full view models, with the full one
 * also listing the product's delivery lines.
 */
using AutoMapper;
using calbevel.Models;
using calbevel.ViewModels.DeliveryLines;
using calbevel.ViewModels.Products;

namespace calbevel.Mapping
{
    public class ProductMapping : Profile
    {
        /// <summary>
        /// The single and full models inherit the base member configuration through IncludeBase,
        /// and only the base map reverses.
        /// </summary>
        public ProductMapping()
        {
            // BaseMapping
            CreateMap<Product, ProductBaseModel>().ReverseMap();

            // SingleMapping
            CreateMap<Product, ProductSingleModel>()
            .IncludeBase<Product, ProductBaseModel>();

            // FullMapping
            CreateMap<Product, ProductFullModel>()
            .ForMember(src => src.DeliveryLines, opt => opt.MapFrom(src => src.DeliveryLines))
            .IncludeBase<Product, ProductSingleModel>();
        }
    }
}
