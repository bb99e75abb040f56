/*
 * AutoMapper profile for invoice lines, with base, single and full view models, where the single
 * level adds the related product and invoice.
 */
using AutoMapper;
using calbevel.Models;
using calbevel.ViewModels.InvoiceLines;
using calbevel.ViewModels.Invoices;
using calbevel.ViewModels.Products;

namespace calbevel.Mapping
{
    public class InvoiceLineMapping : Profile
    {
        /// <summary>
        /// The full model reuses the single one through IncludeBase, so it carries the product and
        /// invoice too; only the base model maps back to the entity.
        /// </summary>
        public InvoiceLineMapping()
        {
            // BaseMapping
            CreateMap<InvoiceLine, InvoiceLineBaseModel>().ReverseMap();

            // SingleMapping
            CreateMap<InvoiceLine, InvoiceLineSingleModel>()
            .ForMember(dest => dest.Product, opt => opt.MapFrom(src => src.Product))
            .ForMember(dest => dest.Invoice, opt => opt.MapFrom(src => src.Invoice))
            .IncludeBase<InvoiceLine, InvoiceLineBaseModel>();

            // FullMapping
            CreateMap<InvoiceLine, InvoiceLineFullModel>()
            .IncludeBase<InvoiceLine, InvoiceLineSingleModel>();
        }
    }
}
