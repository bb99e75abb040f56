/*
 * AutoMapper profile that maps inventory entities to base, single and full view models; the single
 * level adds the product, and the full level only inherits it.
 */
using AutoMapper;
using calbevel.Models;
using calbevel.ViewModels.Inventories;
using calbevel.ViewModels.Partners;
using calbevel.ViewModels.Products;

namespace calbevel.Mapping
{
    public class InventoryMapping : Profile
    {
        /// <summary>
        /// Reverse mapping exists only for the base model.
        /// </summary>
        public InventoryMapping()
        {
            // BaseMapping
            CreateMap<Inventory, InventoryBaseModel>().ReverseMap();

            // SingleMapping
            CreateMap<Inventory, InventorySingleModel>()
            .ForMember(dest => dest.Product, opt => opt.MapFrom(src => src.Product))
            .IncludeBase<Inventory, InventoryBaseModel>();

            // FullMapping
            CreateMap<Inventory, InventoryFullModel>()
            .IncludeBase<Inventory, InventorySingleModel>();
        }
    }
}
