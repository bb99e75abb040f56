/*
 * AutoMapper profile that maps partners to view models; the single level adds nothing beyond the
 * base, while the full level also maps the partner's invoices.
 */
using AutoMapper;
using calbevel.Models;
using calbevel.ViewModels.Invoices;
using calbevel.ViewModels.Partners;

namespace calbevel.Mapping
{
    public class PartnerMapping : Profile
    {
        /// <summary>
        /// Only the base model maps back to a partner entity.
        /// </summary>
        public PartnerMapping()
        {
            // BaseMapping
            CreateMap<Partner, PartnerBaseModel>().ReverseMap();

            // SingleMapping
            CreateMap<Partner, PartnerSingleModel>()
            .IncludeBase<Partner, PartnerBaseModel>();

            // FullMapping
            CreateMap<Partner, PartnerFullModel>()
            .ForMember(dest => dest.Invoices, opt => opt.MapFrom(src => src.Invoices))
            .IncludeBase<Partner, PartnerSingleModel>();
        }
    }
}
