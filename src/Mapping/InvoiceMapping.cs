/*
 * AutoMapper profile for invoices that covers the display levels, a create model and a summary
 * with totals. The single level adds the partner, the full level adds deliveries and lines, and
 * the create model maps both ways so submitted lines become entity lines.
 */
using System.Linq;
using AutoMapper;
using calbevel.Models;
using calbevel.ViewModels.Deliveries;
using calbevel.ViewModels.InvoiceLines;
using calbevel.ViewModels.Invoices;
using calbevel.ViewModels.Partners;

namespace calbevel.Mapping
{
    public class InvoiceMapping : Profile
    {
        /// <summary>
        /// Totals are sums over whatever lines and payments the invoice carries when it is mapped:
        /// lines totalling 40 and 60 with one payment of 30 give a Total of 100 and a TotalPaid of
        /// 30, and an invoice with no payments gives a TotalPaid of 0.
        /// </summary>
        public InvoiceMapping()
        {
            // BaseMapping
            CreateMap<Invoice, InvoiceBaseModel>().ReverseMap();

            // SingleMapping
            CreateMap<Invoice, InvoiceSingleModel>()
            .ForMember(dest => dest.Partner, opt => opt.MapFrom(src => src.Partner))
            .IncludeBase<Invoice, InvoiceBaseModel>();

            // FullMapping
            CreateMap<Invoice, InvoiceFullModel>()
            .ForMember(dest => dest.Deliveries, opt => opt.MapFrom(src => src.Deliveries))
            .ForMember(dest => dest.InvoiceLines, opt => opt.MapFrom(src => src.InvoiceLines))
            .IncludeBase<Invoice, InvoiceSingleModel>();

            // CreateMapping
            CreateMap<Invoice, InvoiceCreateModel>()
            .ForMember(dest => dest.InvoiceLines, opt => opt.MapFrom(src => src.InvoiceLines))
            .IncludeBase<Invoice, InvoiceBaseModel>()
            .ReverseMap();

            // TotalsMapping
            CreateMap<Invoice, InvoiceWithTotals>()
            .ForMember(dest => dest.Total, opt => opt.MapFrom(src => src.InvoiceLines.Sum((l) => l.Total)))
            .ForMember(dest => dest.TotalPaid, opt => opt.MapFrom(src => src.Payments.Sum((l) => l.Amount)))
            .IncludeBase<Invoice, InvoiceSingleModel>();
        }
    }
}
