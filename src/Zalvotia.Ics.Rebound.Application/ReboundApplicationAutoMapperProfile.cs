/*
 * Declares the AutoMapper maps between Rebound entities and their DTOs: each entity maps to its
 * output DTO, and each create/update DTO maps back to its entity. ReboundApplicationModule
 * registers this profile with validation on, so every map here must pass AutoMapper's
 * configuration check.
 */
using AutoMapper;
using Zalvotia.Ics.Rebound.Bills;
using Zalvotia.Ics.Rebound.Bills.Dtos;
using Zalvotia.Ics.Rebound.Clients;
using Zalvotia.Ics.Rebound.Clients.Dtos;
using Zalvotia.Ics.Rebound.Records;
using Zalvotia.Ics.Rebound.Records.Dtos;

namespace Zalvotia.Ics.Rebound;

public class ReboundApplicationAutoMapperProfile : Profile
{
    public ReboundApplicationAutoMapperProfile()
    {
        CreateMap<ReboundBill, ReboundBillDto>();
        // MemberList.Source makes validation require a target for every DTO member, not that every
        // entity member gets filled.
        CreateMap<CreateUpdateReboundBillDto, ReboundBill>(MemberList.Source);

        CreateMap<ReboundRecord, ReboundRecordDto>();
        // Details and Images are left out of validation because CreateAsync maps them into
        // separate entities; the qualification, closing and SMS members are never taken from
        // input.
        CreateMap<CreateUpdateReboundRecordDto, ReboundRecord>(MemberList.Source)
            .ForSourceMember(x => x.Details, options => options.DoNotValidate())
            .ForSourceMember(x => x.Images, options => options.DoNotValidate())
            .ForMember(x => x.IsQualified, options => options.Ignore())
            .ForMember(x => x.IsClosed, options => options.Ignore())
            .ForMember(x => x.Closer, options => options.Ignore())
            .ForMember(x => x.CloseTime, options => options.Ignore())
            .ForMember(x => x.ClosedContent, options => options.Ignore())
            .ForMember(x => x.SmsSendTime, options => options.Ignore())
            .ForMember(x => x.SmsPhoneNumbers, options => options.Ignore());

        CreateMap<ReboundRecordDetail, ReboundRecordDetailDto>();
        CreateMap<CreateUpdateReboundRecordDetailDto, ReboundRecordDetail>(MemberList.Source);

        CreateMap<ReboundRecordImage, ReboundRecordImageDto>();
        CreateMap<CreateUpdateReboundRecordImageDto, ReboundRecordImage>(MemberList.Source);
        
        CreateMap<ReboundClient, ReboundClientDto>();
        CreateMap<CreateUpdateReboundClientDto, ReboundClient>(MemberList.Source);
    }
}
